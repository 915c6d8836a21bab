/*
 * A burning hazard that loops a fire sound and fire particles until a character hits it. mDefaults
 * clears the hit and near-miss flags, restarts the looping sound after stopping any previous one
 * by its ID, and switches extinguished particles back to burning. mCharacterImpact stops the
 * sound, swaps to extinguish particles, and records a hit unless the character is immune; an
 * immune hit plays the put-out sound instead. mEventTriggerMission flags an airborne pass, and
 * Update reports it to the mission system once the runner is a unit past. Update also stops the
 * sound five units past.
 */
using UnityEngine;

public class clHazard_056 : clHazard
{
	// Members
	private enum enParState { Null = 0, Burn, Extinguish };
	private float cSOUND_FORWARD_DISTANCE;
	private float cSOUND_BACKWARD_DISTANCE;
	private clSoundManager.stVolume2D pVolume2D;
	public struct stSound
	{
		public bool pEnabled;
		public int pID;
	}
	private stSound pSound;
	private enParState pParState;
	private bool pHitImpact;
	private bool pNearMiss;

	// Main
	public clHazard_056()
	{}

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		mKillAllParticles(true);

		// An immune hit leaves pHitImpact false, so a near miss flagged earlier can still be
		// reported by Update.
		pHitImpact = (!aImmunity) ? true : false;
		if (aImmunity)
		{
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_FIRE_PUT_OUT);
		}

		pSound.pEnabled = false;
		clGameRefs.pSoundManager.mStopSound(75, pSound.pID);

		mStartParticles(enParState.Extinguish);
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		// Set the defaults values
		pType = aType;
		pID = aID;
		pBehavior = 0;
		pHUE = aHUE;

		pHitImpact = false;
		pNearMiss = false;

		mSetShader();
		mSetSound();
		mSetParticles();
	}

	private void mSetSound()
	{
		// Type
		clGameRefs.pSoundManager.mStopSound(75, pSound.pID);

		pVolume2D = new clSoundManager.stVolume2D(true, cSOUND_BACKWARD_DISTANCE, cSOUND_FORWARD_DISTANCE, pTransform);
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_FIRE, true, pVolume2D, ref pSound.pID);
		pSound.pEnabled = true;
	}

	private void mSetParticles()
	{
		// Only an extinguished hazard is switched back; a freshly awoken one is already burning
		// from Awake.
		if (pParState == enParState.Extinguish)
		{
			mKillAllParticles(true);
			mStartParticles(enParState.Burn);
		}
	}

	private void mStartParticles(enParState aParState)
	{
		// Stored before spawning so mSetParticles can tell which set was last started.
		pParState = aParState;

		// Particles
		const float cZ_0 = -0.9f;
		const float cZ_1 = -1.0f;
		switch (aParState)
		{
			case enParState.Burn:
				mFireParticle("FireSmokeSmall", new Vector3(0.24806210f, 0.2f, cZ_0), true, true);
				mFireParticle("FireSmall", new Vector3(0.2480621f, 0.2f, cZ_1), true);

				mFireParticle("FireSmokeMedium", new Vector3(-0.30551910f, -0.09447563f, cZ_0), true, true);
				mFireParticle("FireMedium", new Vector3(-0.3055191f, -0.09447563f, cZ_1), true);
				break;

			case enParState.Extinguish:
				mFireParticle("FireExtinguishSmall", new Vector3(0.2480621f, 0.2f, cZ_0), true);
				mFireParticle("FireExtinguishMedium", new Vector3(-0.30551910f, -0.09447563f, cZ_0), true);
				break;
		}
	}

	public override void mEventTriggerMission(Collider aCollider)
	{
		switch (aCollider.tag)
		{
			case "Runner":
				// Only an airborne pass before any hit counts; a grounded pass, or one after a
				// hit, leaves the flag unchanged.
				if (!clGameData.pRunner.pIsGrounded && !pHitImpact)
				{
					pNearMiss = true;
				}
			break;
		}
	}

	// Monobehaviours
	public override void Awake()
	{
		base.Awake();
		mStartParticles(enParState.Burn);
	}

	private void Update()
	{
		// Sound
		if (pSound.pEnabled)
		{
			// Turn off far away sounds
			if (clGameData.pRunner.pPosition.x > pTransform.position.x + 5.0f)
			{
				pSound.pEnabled = false;
				clGameRefs.pSoundManager.mStopSound(75, pSound.pID);
			}
		}

		// Near miss
		if (pNearMiss && !pHitImpact)
		{
			if (clGameData.pRunner.pPosition.x > pTransform.position.x + 1.0f)
			{
				// Cleared first so the mission event is sent once per flagged pass.
				pNearMiss = false;

				// Mission check
				int lMissionStatus = clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_NEAR_MISS_HAZARD, pID, null);
				// The near-miss sound and particle play only when the mission system returns 0.
				if (lMissionStatus == 0)
				{
					clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_NEAR_MISS);
					mFireParticle("NearMiss", clGameData.pRunner.pPosition);
				}
			}
		}
	}

	private void OnDisable()
	{
		// Stops the looping fire sound whenever the object is disabled, so it does not keep
		// playing while inactive.
		clGameRefs.pSoundManager.mStopSound(75, pSound.pID);
		pSound.pEnabled = false;
	}
}
