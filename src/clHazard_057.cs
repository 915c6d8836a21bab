/*
 * A beehive hazard. On impact it always bursts the hive with a particle and plant sound. For a
 * non-immune character it adds the bee attack and a bee-stung mission event, then deactivates
 * itself. mDefaults calls mReset, which caches whether bee immunity is active, before enabling.
 * Update waits until the hive is one unit inside the right edge of the minimum-width view, then
 * plays an idle effect once: repel effects and a mission event if immune, otherwise the hive loop.
 */
using UnityEngine;

public class clHazard_057 : clHazard
{
	// Members
	private bool hasFiredIdleParticles = false;
	private bool pImmunity;

	// Main
	public clHazard_057()
	{}

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		mFireParticle("HiveExplode", pTransform.position);
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_IMPACT_PLANTS);

		if(!aImmunity)
		{
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_BEE_ATTACK);
			mFireParticle("BeesAttack", pTransform.position);

			clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_BEE_STUNG, 1);
		}

		gameObject.SetActive(false);
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		// Set the defaults values
		pType = aType;
		pID = aID;
		pBehavior = 0;
		pHUE = aHUE;

		mReset();
		mSetShader();

		pEnabled = true;
	}

	public override void mReset()
	{
		base.mReset();

		hasFiredIdleParticles = false;
		pImmunity = clGameData.pImmunity.pBees || clGameRefs.pRunner.pScript.mIsImmuneBees();
	}

	private void Update()
	{
		if (pEnabled && !clGameData.pPaused)
		{
			pDeltaTime = Time.deltaTime;
			
			if (!hasFiredIdleParticles)
			{
				if(pTransform.position.x < (clGameRefs.pCamera.pTransform.position.x + (clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth / 2.0f) - 1.0f) && (clGameRefs.pRunner != null))
				{
					if(pImmunity)
					{
						clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_BEE_ATTACK);
						mFireParticle("BeesAttack", pTransform.position);

						clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_HIVE_REPPEL, 1);
					}
					else
					{
						clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_BEE_HIVE_LOOP);
						mFireParticle("BeesHive", pTransform.position);
					}

					// Set after either branch, so the idle effect plays only once until mReset
					// clears it.
					hasFiredIdleParticles = true;
				}
			}
		}
	}
}
