/*
 * Plays wood impact effects when hit and, while the object is in view, now and then plays a bird
 * sound. mDefaults builds the volume setup that follows this transform, sets pSound.pID to one of
 * two values and resets the timer. Update adds frame time, and each time it passes
 * cSOUND_FREQUENCY, gives a 50 percent chance of the sound when the object is right of the
 * camera's left view edge, then resets the timer.
 */
using UnityEngine;

public class clHazard_045 : clHazard
{
    public struct stSound
    {
        public bool pEnabled;
        public int pID;
        public float pTime;
    }

    private float cSOUND_FORWARD_DISTANCE;
    private float cSOUND_BACKWARD_DISTANCE;
    private float cSOUND_FREQUENCY = 1f;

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
        pVolume2D = new clSoundManager.stVolume2D(true, cSOUND_BACKWARD_DISTANCE, cSOUND_FORWARD_DISTANCE, pTransform);
        pSound.pID = Random.Range(0, 100) < 50 ? 81 : 82;
        pSound.pTime = 0f;
        pSound.pEnabled = true;
    }
    private void Update()
    {
        pSound.pTime = pSound.pTime + Time.deltaTime;
        if (pSound.pTime > cSOUND_FREQUENCY)
        {
            // Camera x 20 with current width 16 gives a left edge of 12; an object at x 12 or less
            // stays silent.
            if (pTransform.position.x > clGameRefs.pCamera.pTransform.position.x - clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2f)
            {
                int aResult = Random.Range(0, 100);
                if (aResult < 50) { clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_NEST_BIRD_1, false, pVolume2D, ref pSound.pID); }
            }
            // The timer resets whether or not a sound played, so with frequency 1 a roll happens
            // about once per second.
            pSound.pTime = 0f;
        }    
    }
}
