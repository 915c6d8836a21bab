/*
 * Makes a falling object that stays still until the runner is within pDistanceAction on x, then
 * plays a one-off fall sound and moves left and down each frame at fixed speeds. A downward ground
 * probe each frame drives both a growing shadow and the landing test. The object lands when the
 * hit distance drops to the track threshold, or when the probe stops finding ground after having
 * found it. On landing it shakes the camera, plays the crash sound, spawns a particle and a crater
 * asset on the ground, and deactivates itself. mDefaults must run first, since it resets state and
 * sets the Fall state and the pEnabled flag that Update checks.
 */
using UnityEngine;

public class clHazard_036 : clHazard
{
    private enum enPrgCtrl
    {
        Null = 0,
        Fall = 1,
    }
    private const float cGRAVITY = 16f;
    private const float cSPEED_ROTATE = 90f;

    private const float cDISTANCE_TRACK_TOP = 1.2f;
    private const float cDISTANCE_TRACK_BOTTOM = 0.3f;
    private const float cDISTANCE_ACTION_MIN = 12f;
    private const float cDISTANCE_ACTION_MAX = 22f;

    private enPrgCtrl pPrgCtrl;
    /// <summary>
    /// Landing threshold on the ray distance, picked by depth in mReset.
    /// </summary>
    private float pDistanceTrack;
    /// <summary>
    /// How far ahead of the runner on x the object may be before it starts falling.
    /// </summary>
    private float pDistanceAction;
    /// <summary>
    /// Set once the probe has hit, so a later frame where it finds no ground still counts as a
    /// landing.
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
    private float cMOVE_SPEED = 4.0f;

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
        // Depth below z 2.5 uses the bottom-track threshold 0.3; any other depth uses 1.2.
        pDistanceTrack = pTransform.position.z < 2.5f ? cDISTANCE_TRACK_BOTTOM : cDISTANCE_TRACK_TOP;
        pDistanceAction = 14f;
        pShakeValue = Random.Range(0.2f, 0.3f);
        pShadow.gameObject.SetActive(true);
        pShadow.position = pTransform.position;
        // The shadow starts at zero scale and is grown by mShadow as the ground gets closer.
        pShadow.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        pSound.pEnabled = true;
        // Even chance of either fall sound ID; pSound.pEnabled makes mFall play it only once.
        pSound.pID = Random.Range(0, 100) < 50 ? 78 : 79;
        pRayGroundHit = false;
    }
    private void mCreateCrater()
    {
        float aHeight = 0.0f;
        Vector3 aPosition = Vector3.zero;
        Vector3 aScale = new Vector3(1f, 1f, 1f);
        if (pTransform.position.z > 2.5f)
        {
            aHeight = clHazardDefs.cTRACK_POSITION_Y[1][38];
            aPosition = new Vector3(pTransform.position.x, pRayGround.pPoint.y + aHeight, pTransform.position.z);
        }
        if (pTransform.position.z < 2.5f)
        {
            aHeight = clHazardDefs.cTRACK_POSITION_Y[0][38];
            aPosition = new Vector3(pTransform.position.x, pRayGround.pPoint.y + aHeight, pTransform.position.z);
        }
        // The crash particle sits 0.35 above the crater height and 3 units lower on z than the
        // object.
        mFireParticle("MeteorCrash", new Vector3(pTransform.position.x, pRayGround.pPoint.y + aHeight + 0.35f, pTransform.position.z - 3.0f), false, false);
        // Creates the crater asset, then sets its position and unit scale, its colliders and its
        // defaults, all through the same index pair.
        clGameRefs.pAssetManager.pScript.mCreateAsset(1, 38);
        clGameRefs.pAssetManager.pScript.mSetAssetProperties(1, 38, aPosition, aScale, 0f);
        clGameRefs.pAssetManager.pScript.mSetAssetColliders(1, 38, true, true);
        clGameRefs.pAssetManager.pScript.mSetAssetDefaults(1, 38, 0, 0);
    }
    private void mGroundImpact()
    {
        clGameRefs.pCamera.pScript.mSetShake(1, pShakeValue, 0.01f, 0f);
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_METEOR_CRASH);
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
        // Constant frame-scaled speeds rather than an accumulating acceleration; with deltaTime
        // 0.02 the object moves 0.08 left and 0.32 down.
        float aMoveX = cMOVE_SPEED * pDeltaTime;
        float aGravity = cGRAVITY * pDeltaTime;
        pTransform.position = new Vector3(pTransform.position.x - aMoveX, pTransform.position.y - aGravity, pTransform.position.z);
        // Fills pRayGround, which both the landing test and mShadow read in the same frame.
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
        // The shadow only updates while the probe hits within 10 units.
        if (!pRayGround.pHit) { return; }
        if (pRayGround.pDistance >= 10f) { return; }
        Vector3 aPosition = pTransform.position;
        // The shadow sits on the hit point, 0.4 below it for depth under 2.5 and 0.5 above it
        // otherwise.
        aPosition.y = pRayGround.pPoint.y + (pTransform.position.z < 2.5f ? -0.4f : 0.5f);
        pShadow.position = aPosition;
        // Grows as the ground nears: distance 10 gives scale 0, distance 2 gives 0.008.
        float aScale = (10f - pRayGround.pDistance) * 0.001f;
        pShadow.localScale = new Vector3(aScale, aScale, aScale);
    }
    private void Start()
    {
        mFireParticle("MeteorLoop", new Vector3(0f,0f,-1f), true, false);                                      // Meteor_Loop-Particle
    }
    private void Update()
    {
        // Inactive until mDefaults sets pEnabled; a paused game freezes the fall.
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
