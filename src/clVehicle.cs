/*
 * Base behaviour for vehicles. It holds the program-control, status and condition state, the
 * cached child transforms and the definition, and declares empty virtual commands for subclasses
 * to override. A shared downward raycast against the ground layer tells whether road exists under
 * a point offset from the vehicle. Track changes move only the meshes child vertically and snap to
 * a table height when done.
 */
using UnityEngine;

public class clVehicle : clMonoBase {

    protected enum enCondition {
        Null = 0,
        High,
        Medium,
        Low,
        Wreck
    }

    protected enum enPrgCtrl {
        Null = 0,
        Idle,
        ManualCruise,
        AutoCruise,
        Wreck
    }

    public enum enStatus {
        Null = 0,
        Normal,
        Bumpy,
        Wreckage,
        EndOfRoad
    }

    public struct stHealth {
        public int pEnergy;
        public int pStrength;
    }

    public struct stUComponents {
        public Transform pTransform;
        public Animation pAnimation;

        public stUComponents(ref Transform aTransform) {
            pTransform = aTransform;
            pAnimation = aTransform.GetComponent<Animation>();
        }
    }

    /// <summary>
    /// These are three separate state machines: pPrgCtrl picks the per-frame work in subclasses,
    /// pStatus is what clVehicleCar reports through mCheckVehicleStatus, and pCondition is the
    /// damage stage.
    /// </summary>
    protected enPrgCtrl pPrgCtrl;
    protected enStatus pStatus;
    protected enCondition pCondition;
    protected stHealth pHealth;
    protected Transform pColliders;
    protected Transform pMeshes;
    protected Transform pParent;
    protected Vector3 pMoveDirection = Vector3.zero;
    protected float pMoveSpeed = 8.0f;
    protected clVehicleDefs.stVehicleDef pDef;

    // Initialization
    public virtual void mSetPartsInfo(clVehicleDefs.stVehicleDef aVehicleDef) {}

    // Commands
    public virtual void mStartEngine() {}
    public virtual void mStopEngine() {}
    public virtual void mFireWeapon() {}
    public virtual bool mCheckRoadAhead() { return false; }
    public virtual void mPrepareFall() {}
    public virtual void mAutoCruise() {}
    public virtual void mDamage() {}

    // Engines status
    public virtual clVehicle.enStatus mCheckVehicleStatus() { return clVehicle.enStatus.Null; }

    // Raycasting
    private bool mRayCast(float aDistanceX, float aDistanceY, float aDistanceDirection, Vector3 aDirection) {
        // Only X and Y are offset, so a positive X probes a point ahead along world X; the hit
        // test uses only the ground layer mask and the aDistanceDirection length.
        Vector3 aStartPoint = new Vector3(pTransform.position.x + aDistanceX, pTransform.position.y + aDistanceY, pTransform.position.z);
        Ray aRay = new Ray(aStartPoint, aDirection);

        if(Physics.Raycast(aRay, aDistanceDirection, pLayerMask.pGround)) {
            return true;
        }

        return false;
    }

    protected bool mCheckRoadAhead(float aDistanceX, float aDistanceY, float aDistanceDirection) {
        // The ray points straight down, so the result says whether ground lies under the offset
        // point, not how far away it is.
        return(mRayCast(aDistanceX, aDistanceY, aDistanceDirection, -Vector3.up));
    }

    protected bool mCheckDistanceToExit(float aDistanceX, float aDistanceY, float aDistanceDirection) {
        return(mRayCast(aDistanceX, aDistanceY, aDistanceDirection, -Vector3.up));
    }

    // Changing track
    public void mMoveToAnotherTrack(int aTrackNum, float aSpeed, float aDeltaTime, bool aDone) {
        bool reset = true;
        float posY;

        // While aDone is false this runs once per frame: track 0 lowers and track 1 raises the
        // meshes child by aSpeed * aDeltaTime, for example 2 * 0.016 = 0.032 units, and any other
        // track number leaves it where it is.
        posY = pMeshes.localPosition.y;

        if(!aDone) {
            switch(aTrackNum) {
                case 0:
                    posY -= aSpeed * aDeltaTime;
                    break;
                case 1:
                    posY += aSpeed * aDeltaTime;
                    break;
            }
        }
        else if(aDone == reset) {
            // The finishing call snaps the height to the table entry for this track and vehicle
            // ID, which removes drift from the stepped motion; for ID 0 that is -0.6 on track 0
            // and 0.34 on track 1.
            posY = clVehicleDefs.cTRACK_POSITION_Y[aTrackNum][pID];
        }

        // Only the local Y of the meshes child changes, so the root transform keeps its position.
        pMeshes.localPosition = new Vector3(pMeshes.localPosition.x, posY, pMeshes.localPosition.z);
    }

    // Parenting
    public void mSetParent() {
        // Restores pParent, the parent that clVehicleCar captures in Start.
        pTransform.parent = pParent;
    }

    public void mSetParent(Transform aParent) {
        pTransform.parent = aParent;
    }
}
