/*
 * Runs the car: mDefaults loads health and part parameters from the definition table, and
 * mStartEngine puts the parts in their first state and starts manual cruising. Each unpaused
 * frame, Update either checks for road ahead and flags EndOfRoad, or, after mAutoCruise, moves the
 * car along an eased fall until mAutoDestruct hides it after three seconds. Projectile triggers
 * call mDamage, which lowers energy, flashes a hit material and steps the condition through
 * Medium, Low and Wreck, shedding wheels and changing sounds at each stage. mReset and
 * mAutoDestruct both return the parts to the meshes child and deactivate the object so it can be
 * set up again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class clVehicleCar : clVehicle {

    /// <summary>
    /// The track-ahead probe starts 6 units ahead and 1.5 units up, then casts 10 units down. mMove
    /// also reuses the 0.5 drop offset as the time in seconds for the tilt to reach -90 degrees,
    /// and passes the 0.4 value to the sound fader.
    /// </summary>
    private const float cRAYCAST_DISTANCE_DIRECTION_GROUND = 10.0f;
    private const float cRAYCAST_OFFSET_X_TRACK_AHEAD = 6.0f;
    private const float cRAYCAST_OFFSET_Y_TRACK_AHEAD = 1.5f;
    private const float cTIME_TO_AUTO_DESTRUCT = 3.0f;
    private const float cRAYCAST_OFFSET_X_DROP_VEHICLE = 0.4f;
    private const float cRAYCAST_OFFSET_Y_DROP_VEHICLE = 0.5f;

    private enum enWheel {
        Null = 0,
        FrontLeft,
        FrontRight,
        RearLeft,
        RearRight
    }

    public struct stRayGround {
        public bool pHit;
        public float pDistance;
        public Vector3 pPoint;
        public Transform pTransform;
        public float pAngle;
        public Vector3 pNormal;
    }

    [System.Serializable]
    public class clMaterials {
        public Material pNormal;
        public Material pHit;
    }

    [System.Serializable]
    public class stVehicleWheelsAxis {
        public clVehiclePart pRight;
        public clVehiclePart pLeft;
    }

    [System.Serializable]
    public class stVehicleWheels {
        public clVehicleCar.stVehicleWheelsAxis pFront;
        public clVehicleCar.stVehicleWheelsAxis pRear;
    }

    [System.Serializable]
    public class stVehicleHolder {
        public clVehiclePart pBody;
        public clVehicleCar.stVehicleWheels pWheels;
        public clVehicleWeapon pWeapon;
    }

    private BoxCollider pCollider;

    private float pTime;
    private bool pSoundCliffDive;
    /// <summary>
    /// During the fall, mMove uses pAngle here as the target roll in degrees.
    /// </summary>
    private stRayGround pRayGround = new stRayGround();

    /// <summary>
    /// Only renderers under Meshes/Body/Body are swapped during the hit flash, so the wheels and
    /// weapon keep their materials.
    /// </summary>
    private Component[] pRenderers;

    public clMaterials pMaterials;
    public stVehicleHolder pVehicle;

    private static Dictionary<string, int> kw;

    private void mFireParticle(string aParticle, Vector3 aOffset) {

        // The prefab comes from the Resources folder by name, so "VehicleCarHit" loads
        // Particles/PAR_VehicleCarHit.
        string pAssetName = "Particles/PAR_" + aParticle;

        GameObject particle = Instantiate(Resources.Load(pAssetName)) as GameObject;

        // A null result from the cast skips placement, leaving nothing to position.
        if(particle != null) {
            particle.name = aParticle;

            Vector3 aPosition = pTransform.position;
            aPosition += aOffset;

            // The particle is reparented to the playfield's particle folder before it is
            // positioned, so it stays in place rather than following the car.
            particle.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PARTICLE);
            particle.transform.position = aPosition;
        }
    }

    // Commands
    public override void mStartEngine() {

        // Sound
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_VEHICLE_A, true);

        // Change to A_High
        pVehicle.pWeapon.mSetState(1);
        // State 1 on every part is paired with the looping engine sound and the High condition;
        // mDamage later moves parts to states 2 and 3.
        pVehicle.pBody.mSetState(1);
        pVehicle.pWheels.pFront.pLeft.mSetState(1);
        pVehicle.pWheels.pFront.pRight.mSetState(1);
        pVehicle.pWheels.pRear.pLeft.mSetState(1);
        pVehicle.pWheels.pRear.pRight.mSetState(1);

        // Status
        pStatus = clVehicle.enStatus.Normal;

        // Condition
        pCondition = clVehicle.enCondition.High;

        // Programming control
        pPrgCtrl = clVehicle.enPrgCtrl.ManualCruise;
    }

    public override void mStopEngine() {
    }

    public override void mFireWeapon() {
        pVehicle.pWeapon.mFire();
    }

    public override void mPrepareFall() {

        // Disable
        pCollider.enabled = false;

        // Checking ground
        pVehicle.pBody.mCheckGround(true);
        pVehicle.pWheels.pFront.pLeft.mCheckGround(true);
        pVehicle.pWheels.pFront.pRight.mCheckGround(true);
        pVehicle.pWheels.pRear.pLeft.mCheckGround(true);
        pVehicle.pWheels.pRear.pRight.mCheckGround(true);
    }

    public override void mAutoCruise() {

        // Fades whichever engine loop matches the current damage stage; with the Wreck or Null
        // condition no sound is faded.
        switch(pCondition) {
            case enCondition.High:
                clGameRefs.pSoundManager.mSoundFader(clGameDefs.cSOUND_VEHICLE_A, 0.2f, 0.2f);
                break;
            case enCondition.Medium:
                clGameRefs.pSoundManager.mSoundFader(clGameDefs.cSOUND_VEHICLE_A_DAMAGE_LV1, 0.2f, 0.2f);
                break;
            case enCondition.Low:
                clGameRefs.pSoundManager.mSoundFader(clGameDefs.cSOUND_VEHICLE_A_DAMAGE_LV2, 0.2f, 0.2f);
                break;
        }

        // pTime restarts because mMove and mAutoDestruct both measure the fall from this moment.
        pTime = 0.0f;
        pPrgCtrl = enPrgCtrl.AutoCruise;
    }

    // Engines status
    public override clVehicle.enStatus mCheckVehicleStatus()  { return pStatus; }

    // Checking ground
    public override bool mCheckRoadAhead() {
        // Returns false once the ground ends 6 units ahead, which Update turns into the EndOfRoad
        // status.
        return(mCheckRoadAhead(cRAYCAST_OFFSET_X_TRACK_AHEAD, cRAYCAST_OFFSET_Y_TRACK_AHEAD, cRAYCAST_DISTANCE_DIRECTION_GROUND));
    }

    // Damage
    private void mReleaseWheel(enWheel aWheel) {

        // A released wheel is moved under the car's original parent, so it stops following the car
        // and is handled by its state 2; enWheel.Null does nothing.
        switch(aWheel) {
            case enWheel.RearLeft:
                pVehicle.pWheels.pRear.pLeft.mSetParent(pParent);
                pVehicle.pWheels.pRear.pLeft.mSetState(2);
                break;
            case enWheel.RearRight:
                pVehicle.pWheels.pRear.pRight.mSetParent(pParent);
                pVehicle.pWheels.pRear.pRight.mSetState(2);
                break;
            case enWheel.FrontLeft:
                pVehicle.pWheels.pFront.pLeft.mSetParent(pParent);
                pVehicle.pWheels.pFront.pLeft.mSetState(2);
                break;
            case enWheel.FrontRight:
                pVehicle.pWheels.pFront.pRight.mSetParent(pParent);
                pVehicle.pWheels.pFront.pRight.mSetState(2);
                break;
        }
    }

    private void mRaycastGround() {

        Ray aRay = new Ray(new Vector3(pTransform.position.x, pTransform.position.y + cRAYCAST_OFFSET_Y_DROP_VEHICLE, pTransform.position.z), -Vector3.up);
        RaycastHit aHit = new RaycastHit();

        Debug.DrawRay(aRay.origin, aRay.direction * (cRAYCAST_OFFSET_Y_DROP_VEHICLE * 10.0f), Color.magenta);

        if(Physics.Raycast(aRay, out aHit, cRAYCAST_OFFSET_Y_DROP_VEHICLE * 10.0f, pLayerMask.pGround)) {
            if(pRayGround.pNormal != aHit.normal) {
                float aAngle = Vector3.Angle(aRay.direction, aHit.normal);
                float aAngleR = 180.0f - aAngle;
                pRayGround.pAngle = (aHit.normal.x > 0.0f) ? -aAngleR : aAngleR;
            }

            pRayGround.pHit = true;
            pRayGround.pDistance = aHit.distance;
            pRayGround.pPoint = aHit.point;
            pRayGround.pTransform = aHit.transform;
            pRayGround.pNormal = aHit.normal;
        }
        else {
            pRayGround.pHit = false;
            pRayGround.pTransform = null;
        }
    }

    private void mMove() {

        // Apply gravity
        pTime += pDeltaTime;
        // Each divisor is the time in seconds for an eased value to finish, because
        // Mathf.SmoothStep clamps its step to 0..1: forward speed drops over 1.2 s, the fall
        // reaches full speed over 1 s and the roll finishes over 0.5 s.
        float aStepX = pTime / 1.2f;
        float aStepY = pTime / 1.0f;
        float aStepR = pTime / cRAYCAST_OFFSET_Y_DROP_VEHICLE;

        // The car's local +X in world space is its forward heading.
        pMoveDirection = new Vector3(1.0f, 0.0f, 0.0f);
        pMoveDirection = base.transform.TransformDirection(pMoveDirection);

        // At pTime 0.6 the forward factor is SmoothStep(8, 0, 0.5) = 4, and the vertical speed is
        // SmoothStep(0, -12, 0.6) = -12 * 0.648 = -7.776 units per second, which replaces the Y of
        // the heading.
        pMoveDirection *= Mathf.SmoothStep(pMoveSpeed, 0.0f, aStepX);
        pMoveDirection.y = Mathf.SmoothStep(0.0f, -12.0f, aStepY);

        pTransform.position += pMoveDirection * pDeltaTime;

        // Rotation
        pRayGround.pAngle = Mathf.SmoothStep(0.0f, -90.0f, aStepR);
        // The roll target is set directly, and the Slerp at twice the frame time makes the actual
        // rotation lag behind it.
        Quaternion aRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, pRayGround.pAngle));
        pTransform.rotation = Quaternion.Slerp(pTransform.rotation, aRotation, pDeltaTime * 2.0f);

        // Sound fx
        if(!pSoundCliffDive && pRayGround.pAngle > -45.0f) {
            // Because the target roll starts near 0, which is above -45, the dive sound fires on
            // the first falling frame, and the flag, cleared only in mDefaults, keeps it to a
            // single play.
            pSoundCliffDive = true;
            clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_VEHICLE_A_CLIFF_DIVE);
            clGameRefs.pSoundManager.mSoundFader(clGameDefs.cSOUND_VEHICLE_A_CLIFF_DIVE, cRAYCAST_OFFSET_X_DROP_VEHICLE, 0.1f);
        }
    }

    private IEnumerator mDelay(float aTime) {
        // Ends the hit flash by restoring the normal material after aTime seconds.
        yield return new WaitForSeconds(aTime);
        mApplyMaterial(ref pMaterials.pNormal);
    }

    private void mApplyMaterial(ref Material aMaterial) {

        // Assigning Renderer.material gives each renderer its own material instance.
        foreach(Renderer aRenderer in pRenderers) {
            aRenderer.material = aMaterial;
        }
    }

    // Damage
    public override void mDamage() {

        int aDamage;

        // SoundFX
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_VEHICLE_A_HIT);

        // Each hit costs the definition's hit damage minus the upgrade strength: with 25 and
        // strengths 0 to 20, that is 25 down to 5 per hit.
        aDamage = pDef.pHealth.pDamageHit - pHealth.pStrength;
        // Energy is floored at 0 and copied to the runner data after every hit.
        pHealth.pEnergy = ((pHealth.pEnergy - aDamage) >= 0) ? pHealth.pEnergy - aDamage : 0;
        clGameData.pRunner.pEnergy = pHealth.pEnergy;

        // The hit material flashes for 0.1 s, then the mDelay coroutine puts back the normal one.
        mApplyMaterial(ref pMaterials.pHit);

        StartCoroutine(mDelay(0.1f));

        mFireParticle("VehicleCarHit", new Vector3(0.0f, 0.0f, 0.0f));

        // The switch runs once per hit, so one hit advances at most one stage. With 25 damage,
        // energy goes 100, 75 (Medium), 50 (Low), 25 (Wreck); with 10 damage, Medium comes at 70.
        switch(pCondition) {

            case enCondition.High:
                // Swaps the engine loop for the first damage loop and drops the rear-right wheel.
                if(pHealth.pEnergy <= 75) {
                    clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_VEHICLE_A);
                    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_VEHICLE_A_DAMAGE_LV1, true);
                    mReleaseWheel(enWheel.RearRight);
                    pCondition = enCondition.Medium;
                }
                break;

            case enCondition.Medium:
                // Drops the rear-left wheel and moves the body and weapon to state 2, and the
                // status becomes Bumpy.
                if(pHealth.pEnergy <= 50) {
                    clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_VEHICLE_A_DAMAGE_LV1);
                    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_VEHICLE_A_DAMAGE_LV2, true);

                    mReleaseWheel(enWheel.RearLeft);
                    pVehicle.pWeapon.mSetState(2);
                    pVehicle.pBody.mSetState(2);

                    pCondition = enCondition.Low;
                    pStatus = enStatus.Bumpy;
                }
                break;

            case enCondition.Low:
                // Drops both front wheels and moves the body and weapon to state 3. The collider
                // is switched off so no further hits register, and Wreck control stops all
                // per-frame work.
                if(pHealth.pEnergy <= 25) {
                    clGameRefs.pSoundManager.mStopSound(clGameDefs.cSOUND_VEHICLE_A_DAMAGE_LV2);
                    clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_VEHICLE_A_BREAKS);

                    mReleaseWheel(enWheel.FrontLeft);
                    mReleaseWheel(enWheel.FrontRight);

                    pVehicle.pWeapon.mSetState(3);
                    pVehicle.pBody.mSetState(3);

                    pCondition = enCondition.Wreck;
                    pStatus = enStatus.Wreckage;

                    pCollider.enabled = false;
                    pTime = 0.0f;
                    pPrgCtrl = enPrgCtrl.Wreck;
                }
                break;
        }
    }

    private void mResetParts() {
        // Each part is handed the meshes child as the place to return to, which brings back wheels
        // released by mReleaseWheel.
        pVehicle.pWeapon.mReset(pMeshes);
        pVehicle.pBody.mReset(pMeshes);
        pVehicle.pWheels.pRear.pLeft.mReset(pMeshes);
        pVehicle.pWheels.pRear.pRight.mReset(pMeshes);
        pVehicle.pWheels.pFront.pLeft.mReset(pMeshes);
        pVehicle.pWheels.pFront.pRight.mReset(pMeshes);
    }

    private void mAutoDestruct() {

        // The car hides only after more than 3 s of the fall started by mAutoCruise.
        if(pTime > cTIME_TO_AUTO_DESTRUCT) {

            // Restore default
            mResetParts();

            // The car goes back to the origin with no rotation and is deactivated, so the next
            // setup begins from a neutral transform.
            pTransform.position = new Vector3(0.0f, 0.0f, 0.0f);
            pTransform.rotation = Quaternion.identity;

            pEnabled = false;
            gameObject.SetActive(false);
        }
    }

    // Reset
    public override void mReset() {

        // Does nothing on an inactive object, so a car already hidden by mAutoDestruct is not
        // reset twice.
        if(gameObject.activeSelf) {

            // Parent
            mSetParent();

            // Restore default
            mResetParts();

            pTransform.position = new Vector3(0.0f, 0.0f, 0.0f);
            pTransform.rotation = Quaternion.identity;

            pEnabled = false;
            gameObject.SetActive(false);
        }
    }

    // Defaults. It should be called one time
    public override void mDefaults(int aType, int aID, int aBehavior, int aHUE) {

        pType = aType;
        pID = aID;
        // The vehicle ID picks both the definition and the column in
        // clVehicleDefs.cTRACK_POSITION_Y, so it has to be a valid index into cVEHICLE_DEFS.
        pDef = clVehicleDefs.cVEHICLE_DEFS[pID];

        pVehicle.pBody.mSetParameters(pDef.pBody);
        pVehicle.pWeapon.mSetParameters(pDef.pWeapon);

        pVehicle.pWheels.pFront.pLeft.mSetParameters(pDef.pWheels.pFront.pLeft);
        pVehicle.pWheels.pFront.pRight.mSetParameters(pDef.pWheels.pFront.pRight);
        pVehicle.pWheels.pRear.pLeft.mSetParameters(pDef.pWheels.pRear.pLeft);
        pVehicle.pWheels.pRear.pRight.mSetParameters(pDef.pWheels.pRear.pRight);

        // pCollider is found in Start, so it can still be null if this runs before Start.
        if(pCollider != null) {
            pCollider.enabled = true;
        }

        pHealth.pEnergy = pDef.pHealth.pEnergy;
        // The upgrade level indexes the strength array, so it has to be within its five entries;
        // level 3, for example, gives 15.
        pHealth.pStrength = pDef.pHealth.pStrength[clGameData.pRunner.pUpgrades.pHealthStrength];

        pTime = 0.0f;
        pSoundCliffDive = false;
        pMoveDirection = Vector3.zero;
        pMoveSpeed = 8.0f;

        // Setup leaves the car Idle, with no status or condition, until mStartEngine sets Normal,
        // High and ManualCruise.
        pCondition = enCondition.Null;
        pStatus = enStatus.Null;
        pPrgCtrl = enPrgCtrl.Idle;

        pEnabled = true;
    }

    // Use this for initialization
    private void Start() {

        // Caches the parent the car had at load time; mSetParent and released wheels use it later.
        pParent = pTransform.parent;

        pCollider = pTransform.GetComponent<BoxCollider>();
        pColliders = pTransform.FindChild("Colliders");
        pMeshes = pTransform.FindChild("Meshes");

        // This needs children named Colliders and Meshes, and a Meshes/Body/Body path; if one is
        // missing, the chained lookup has nothing to continue from.
        pRenderers = pMeshes.FindChild("Body").FindChild("Body").GetComponentsInChildren<Renderer>();
    }

    // Update is called once per frame
    private void Update() {

        // Frame time is cached so that mMove uses the same value for every calculation within one
        // frame.
        if(pEnabled && !clGameData.pPaused) {
            pDeltaTime = Time.deltaTime;

            switch(pPrgCtrl) {
                case enPrgCtrl.Idle:
                    break;

                case enPrgCtrl.ManualCruise:
                    // The status is set to EndOfRoad but the control mode stays ManualCruise, so
                    // the probe keeps running each frame.
                    if(!mCheckRoadAhead()) {
                        pStatus = enStatus.EndOfRoad;
                    }
                    break;

                case enPrgCtrl.AutoCruise:
                    // The move runs before the timeout check, so the frame that passes 3 s still
                    // moves the car before it hides.
                    mMove();
                    mAutoDestruct();
                    break;

                case enPrgCtrl.Wreck:
                    break;
            }
        }
    }

    // Something enter into the range
    private void OnTriggerEnter(Collider aOther) {

        // Only colliders tagged HProjectile have any effect.
        switch(aOther.tag) {
            case "HProjectile":
                // The projectile's collider is disabled first, so it cannot trigger another hit on
                // a later frame.
                aOther.enabled = false;

                // HunterProjectile
                clHunterProjectile aProjectile = aOther.GetComponent<clHunterProjectile>();
                aProjectile.mHitTarget();

                // Receive Damage
                if(!clGameData.pSpecials.pIndestructibleCar) {
                    mDamage();
                    clGameRefs.pGameManager.mEventRunnerHitByProjectile();
                }
                break;
        }
    }
}
