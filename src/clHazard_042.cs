/*
 * Keeps a looping large-fire sound and two fire particles on a burning object, and plays the wood
 * impact sound with a WoodSlam particle when hit. mDefaults stops any earlier loop before starting
 * a new one whose volume follows this transform, with its handle kept in pSound.pID. Update stops
 * the loop once the runner is over 5 units past it on x, and OnDisable stops it as well.
 */
using UnityEngine;

public class clHazard_042 : clHazard
{
    private float cSOUND_FORWARD_DISTANCE;
    private float cSOUND_BACKWARD_DISTANCE;

    public struct stSound
    {
        public bool pEnabled;
        public int pID;
    }

    private clSoundManager.stVolume2D pVolume2D;
    private stSound pSound;
    private readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.6f, 0.8f, 0f);

    public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
    {
        aPosition += cPARTICLE_OFFSET_POSITION;
        mPlaySound(clGameDefs.cSOUND_IMPACT_WOOD);
        mFireParticle("WoodSlam", aPosition, transform.rotation, false, false);
    }
    public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
    {
        pType = aType;
        pID = aID;
        pBehavior = aBehavior;
        pHUE = aHUE;
        mSetShader();
        mSetSound();
    }
    private void mSetSound()
    {
        // Stopping first keeps repeated mDefaults calls from stacking loops; pSound.pID names the
        // loop to stop.
        clGameRefs.pSoundManager.mStopSound(77, pSound.pID);
        pVolume2D = new clSoundManager.stVolume2D(true, cSOUND_BACKWARD_DISTANCE, cSOUND_FORWARD_DISTANCE, pTransform);
        // pSound.pID is filled by ref so later stop calls can target this loop.
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_FIRE_LARGE, true, pVolume2D, ref pSound.pID);
        pSound.pEnabled = true;
    }
    public override void Awake()
    {
        base.Awake();
        // The particles are started once in Awake and are not restarted by mDefaults.
        mFireParticle("FireMedium", new Vector3(0.2482376f, 0.04654503f, -1f), true, false);                   // FireMedium-Particle
        mFireParticle("FireSmall", new Vector3(-0.7292023f, 0.2327251f, -0.2f), true, false);                  // FireSmall-Particle
    }
    private void Update()
    {
        if (pSound.pEnabled)
        {
            if (clGameRefs.pRunner.pTransform.position.x > pTransform.position.x + 5f)
            {
                pSound.pEnabled = false;
                clGameRefs.pSoundManager.mStopSound(77, pSound.pID);
            }
        }
    }
    private void OnDisable()
    {
        clGameRefs.pSoundManager.mStopSound(77, pSound.pID);
        pSound.pEnabled = false;
    }
}
