/*
 * Runs a larger burning trap with a looping medium-fire sound and large burn particles. A
 * character hit kills the burn particles, stops the loop and starts a large extinguish effect;
 * with immunity a put-out sound also plays and the hit is not counted. An airborne runner in the
 * mission trigger flags a near miss, which Update reports to the mission system once the runner is
 * more than 1 unit past on x, playing the near-miss sound and particle when the result is 0.
 * mDefaults clears both flags, restarts the sound and relights an extinguished trap.
 */
using UnityEngine;

public class clHazard_044 : clHazard
{
    public struct stSound
    {
        public bool pEnabled;
        public int pID;
    }
    private enum enParState
    {
        Null = 0,
        Burn,
        Extinguish,
    }

    private float cSOUND_FORWARD_DISTANCE;
    private float cSOUND_BACKWARD_DISTANCE;

    private clSoundManager.stVolume2D pVolume2D;
    private stSound pSound;
    /// <summary>
    /// The running particle set; mSetParticles relights only when it is Extinguish.
    /// </summary>
    private enParState pParState;
    /// <summary>
    /// True after a hit without immunity; stops near misses from being flagged or reported.
    /// </summary>
    private bool pHitImpact;
    /// <summary>
    /// Raised by the trigger and cleared on report, giving at most one report per flag.
    /// </summary>
    private bool pNearMiss;

    public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
    {
        // Burn particles go first so they never run together with the extinguish effect.
        mKillAllParticles(true);
        // An immune hit keeps pHitImpact false, so a near miss can still be counted afterwards.
        pHitImpact = !aImmunity;
        if (aImmunity) { clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_FIRE_PUT_OUT); }                                          // Extinguish-Burning-Trap-Sound-Effect
        pSound.pEnabled = false;
        clGameRefs.pSoundManager.mStopSound(76, pSound.pID);
        mStartParticles(enParState.Extinguish);
    }
    public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
    {
        pType = aType;
        pID = aID;
        pBehavior = aBehavior;
        pHUE = aHUE;
        pHitImpact = false;
        pNearMiss = false;
        mSetShader();
        mSetSound();
        mSetParticles();
    }
    private void mSetSound()
    {
        clGameRefs.pSoundManager.mStopSound(76, pSound.pID);
        pVolume2D = new clSoundManager.stVolume2D(true, cSOUND_BACKWARD_DISTANCE, cSOUND_FORWARD_DISTANCE, pTransform);
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_FIRE_MEDIUM, true, pVolume2D, ref pSound.pID);
        pSound.pEnabled = true;
    }
    private void mSetParticles()
    {
        // A trap that is still burning is left alone, so mDefaults does not start a second burn
        // set.
        switch (pParState)
        {
            case enParState.Extinguish:
                mKillAllParticles(true);
                mStartParticles(enParState.Burn);
                break;
        }
    }
    private void mStartParticles(enParState aParState)
    {
        pParState = aParState;
        switch (aParState)
        {
            case enParState.Burn:
                mFireParticle("FireSmokeLarge", new Vector3(0f, 0f, -0.9f), true, true);                       // FireSmokeLarge-Particle
                mFireParticle("FireLarge", new Vector3(0f, 0f, -1f), true, false);                             // FireLarge-Particle
                break;
            case enParState.Extinguish:
                mFireParticle("FireExtinguishLarge", new Vector3(0f, 0f, -0.9f), true, false);                 // FireExtinguishLarge-Particle
                break;
        }
    }
    public override void mEventTriggerMission(Collider aCollider)
    {
        switch (aCollider.tag)
        {
            case "Runner":
                // A grounded runner in the trigger does not count; only airborne passes do.
                if (clGameData.pRunner.pIsGrounded == true) { return; }
                if (pHitImpact) { return; }
                pNearMiss = true;
                break;
        }
    }
    public override void Awake()
    {
        base.Awake();
        // Awake starts the burn particles, so pParState is Burn before the first mDefaults.
        mStartParticles(enParState.Burn);
    }
    private void Update()
    {
        if (pSound.pEnabled)
        {
            if (clGameData.pRunner.pPosition.x > pTransform.position.x + 5f)
            {
                pSound.pEnabled = false;
                clGameRefs.pSoundManager.mStopSound(76, pSound.pID);
            }
        }
        if (pNearMiss && !pHitImpact)
        {
            // The report waits until the runner is more than 1 unit past on x, so a hit up to then
            // still cancels it.
            if (clGameData.pRunner.pPosition.x > pTransform.position.x + 1f)
            {
                pNearMiss = false;
                int aResult = clMissionSystem.NotifyMissionEvent(11, pID, null);
                // Effects play only for result 0 from the mission system.
                switch (aResult)
                {
                    case 0:
                        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_NEAR_MISS);                                                // NearMiss-Sound-Effect-Index-99
                        mFireParticle("NearMiss", clGameData.pRunner.pPosition, false, false);                  // Nearmiss-ASCII-Effekt-Particle
                        break;
                }
            }
        }
    }
    private void OnDisable()
    {
        clGameRefs.pSoundManager.mStopSound(76, pSound.pID);
        pSound.pEnabled = false;
    }
}
