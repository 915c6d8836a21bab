/*
 * Drives a larger falling object with the same fall and landing flow: it waits until the runner is
 * within 17 units on x, then plays one fall sound and moves left and down each frame. A downward
 * ground probe feeds both the shadow and the landing test, which fires when the hit distance is
 * within the track threshold or when the probe loses ground after having hit. Landing shakes the
 * camera harder, plays two sounds, spawns a large crash particle and a crater asset, and
 * deactivates the object. mDefaults must run first to reset state, enter Fall and set pEnabled.
 */
using UnityEngine;

public class clHazard_037 : clHazard
{
    private enum enPrgCtrl
    {
        Null = 0,
        Fall = 1,
    }
    private const float cGRAVITY = 18f;
    private const float cSPEED_ROTATE = 90f;

    private const float cDISTANCE_TRACK_TOP = 1.2f;
    private const float cDISTANCE_TRACK_BOTTOM = 0.3f;
    private const float cDISTANCE_ACTION_MIN = 12f;
    private const float cDISTANCE_ACTION_MAX = 22f;

    private enPrgCtrl pPrgCtrl;
    /// <summary>
    /// Landing threshold on the ray distance: 0.3 for depth under z 2.5, 1.2 otherwise.
    /// </summary>
    private float pDistanceTrack;
    private float pDistanceAction;
    /// <summary>
    /// Set once the probe has hit, so a later frame without ground still ends the fall.
    /// </summary>
    private bool pRayGroundHit;
    private float pShakeValue;

    public struct stFallSound
    {
        public bool pEnabled;
        public int pID;
    }
    private stFallSound pSound;
    public Transform pShadow;
    private float cMOVE_SPEED = 3f;

    public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
    {
        pType = aType;
        pID = aID;
        pBehavior = clHazardDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
        pHUE = clHazardDefs.cSHADER_DEF[aHUE].pID;
        mReset();
        mSetShader();
        pPrgCtrl = enPrgCtrl.Fall;
        pEnabled = true;
    }
    public override void mReset()
    {
        base.mReset();
        pDistanceTrack = pTransform.position.z < 2.5f ? cDISTANCE_TRACK_BOTTOM : cDISTANCE_TRACK_TOP;
        pDistanceAction = 17f;
        // Random shake strength between 0.5 and 0.6, passed to the camera on landing.
        pShakeValue = Random.Range(0.5f, 0.6f);
        pShadow.gameObject.SetActive(true);
        pShadow.position = pTransform.position;
        pShadow.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        pSound.pEnabled = true;
        // Even chance of either fall sound ID; played once by mFall.
        pSound.pID = Random.Range(0, 100) < 50 ? 78 : 79;
        pRayGroundHit = false;
    }
    private void mCreateCrater()
    {
        float aHeight = 0.0f;
        Vector3 aPosition = Vector3.zero;
        Vector3 aScale = new Vector3(1f, 1f, 1f);
        // Always uses the second row of the height table and puts the crater at z 5, whatever this
        // object's depth.
        aHeight = clHazardDefs.cTRACK_POSITION_Y[1][39];
        aPosition = new Vector3(pTransform.position.x, pRayGround.pPoint.y + aHeight, 5.0f);
        // The large crash particle sits 0.6 above the crater height and 3 units lower on z than
        // the object.
        mFireParticle("MeteorCrashLarge", new Vector3(pTransform.position.x, pRayGround.pPoint.y + aHeight + 0.6f, pTransform.position.z - 3.0f), false, false);
        // Creates the crater asset, then sets its placement, colliders and defaults through the
        // same index pair.
        clGameRefs.pAssetManager.pScript.mCreateAsset(1, 39);
        clGameRefs.pAssetManager.pScript.mSetAssetProperties(1, 39, aPosition, aScale, 0f);
        clGameRefs.pAssetManager.pScript.mSetAssetColliders(1, 39, true, true);
        clGameRefs.pAssetManager.pScript.mSetAssetDefaults(1, 39, 0, 0);
    }
    private void mGroundImpact()
    {
        clGameRefs.pCamera.pScript.mSetShake(1, pShakeValue, 0.01f, 0f);
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_METEOR_CRASH);
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_MEGABOULDER_LAND);
        mCreateCrater();
        // Clearing the state and deactivating the object stop further steps, so the landing runs
        // once.
        pPrgCtrl = enPrgCtrl.Null;
        gameObject.SetActive(false);
    }
    private void mFall()
    {
        // Camera-Action-Distance-Check
        if (clGameData.pRunner.pPosition.x <= pTransform.position.x - pDistanceAction) { return; }
        // Planetoid-Fall-Sound-Effect
        if (pSound.pEnabled)
        {
            clGameRefs.pSoundManager.mPlaySound(pSound.pID);
            pSound.pEnabled = false;
        }
        // Constant frame-scaled speeds; with deltaTime 0.02 the object moves 0.06 left and 0.36
        // down.
        float aMoveX = cMOVE_SPEED * pDeltaTime;
        float aGravity = cGRAVITY * pDeltaTime;
        pTransform.position = new Vector3(pTransform.position.x - aMoveX, pTransform.position.y - aGravity, pTransform.position.z);
        // Fills pRayGround, which the landing test and mShadow both read this frame.
        mCheckGround(0.0f, 0.0f, 10f, true);
        if (pRayGround.pHit)
        {
            pRayGroundHit = true;
            if (pRayGround.pDistance <= pDistanceTrack)
            {
                pShadow.gameObject.SetActive(false);
                mGroundImpact();
            }
        }
        else if (pRayGroundHit)
        {
            pShadow.gameObject.SetActive(false);
            mGroundImpact();
        }
    }
    private void mShadow()
    {
        if (!pRayGround.pHit) { return; }
        if (pRayGround.pDistance >= 10f) { return; }
        Vector3 aPosition = pTransform.position;
        // The shadow sits 0.3 below the hit point for every depth.
        aPosition.y = pRayGround.pPoint.y + -0.3f;
        pShadow.position = aPosition;
        // Distance 10 gives 0 and distance 5 gives 0.01; y is always 0.002 larger than x and z.
        float aScale = (10f - pRayGround.pDistance) * 0.002f;
        pShadow.localScale = new Vector3(aScale, aScale + 0.002f, aScale);
    }
    private void Start()
    {
        mFireParticle("MeteorLoop", new Vector3(0f,0f,-1f), true, false);                                      // Meteor_Loop-Particle
    }
    private void Update()
    {
        // Inactive until mDefaults sets pEnabled; pausing freezes the fall.
        if (!pEnabled) { return; }
        if (clGameData.pPaused) { return; }
        pDeltaTime = Time.deltaTime;
        switch (pPrgCtrl)
        {
            case enPrgCtrl.Fall:
                mFall();
                mShadow();
                break;
        }
    }
}
