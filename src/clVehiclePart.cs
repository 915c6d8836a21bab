/*
 * Base for car parts such as the body, wheels and weapon: empty virtual state, parameter and reset
 * methods for subclasses to override. It also provides a downward ground raycast that keeps the
 * last hit and surface angle in pRayGround, plus null-tolerant helpers for animation and
 * activation. clVehicleCar turns on ground checking through mCheckGround(true) when a fall is
 * prepared.
 */
using UnityEngine;

public class clVehiclePart : clMonoBase {

    [System.Serializable]
    public class clUComponents {
        public Transform pTransform;
        public Animation pAnimation;
    }

    public enum enComponentHierachy {
        Null = 0,
        Root,
        Child
    }

    public struct stRayGround {
        public bool pHit;
        public float pDistance;
        public Vector3 pPoint;
        public Transform pTransform;
        public float pAngle;
        public Vector3 pNormal;
    }

    /// <summary>
    /// Set only through mCheckGround(bool); clVehicleCar enables it for every part in mPrepareFall.
    /// </summary>
    protected bool pCheckGround;
    protected float pTrackOffsetY;
    protected Vector3 pMoveDirection = Vector3.zero;
    protected float pMoveSpeed = 8.0f;
    protected stRayGround pRayGround = new stRayGround();

    // Change to another state (Normal, Bumpy ...)
    public virtual void mSetState(int aState) {}

    // Setting parameters
    public virtual void mSetParameters(clVehicleDefs.stVehicleWheelInfo aParam) {}
    public virtual void mSetParameters(clVehicleDefs.stVehicleBody aParam) {}
    public virtual void mReset(Transform aParent) {}

    // Computes the angle of the ground based on its position
    private bool mRayCast(float aDistanceX, float aDistanceY, float aDistanceDirection, Vector3 aDirection) {

        // The hit test uses only the ground layer, and the result is written into pRayGround as
        // well as returned.
        Vector3 aStartPoint = new Vector3(pTransform.position.x + aDistanceX, pTransform.position.y + aDistanceY, pTransform.position.z);
        Ray aRay = new Ray(aStartPoint, aDirection);
        RaycastHit aHit = new RaycastHit();

        if(Physics.Raycast(aRay, out aHit, aDistanceDirection, pLayerMask.pGround)) {
            // The angle is recomputed only when the surface normal changes. A flat normal gives
            // 180 - 180 = 0; a normal tilted 30 degrees toward +X gives 180 - 150 = 30, which
            // becomes -30 because the normal's X is positive.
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
            // On a miss the distance, point, normal and angle keep their last values, so callers
            // should check pHit first.
            pRayGround.pHit = false;
            pRayGround.pTransform = null;
        }

        return pRayGround.pHit;
    }

    // Raycasting
    protected bool mCheckGround(float aDistanceX, float aDistanceY, float aDistanceDirection) {
        return(mRayCast(aDistanceX, aDistanceY, aDistanceDirection, -Vector3.up));
    }

    // Play/Stop animations
    protected void mPlayAnim(ref clUComponents aComponent, string aAnimName) {
        // Crossfades over 0.2 s and does nothing on a part without an Animation component.
        if(aComponent.pAnimation != null) {
            aComponent.pAnimation.CrossFade(aAnimName, 0.2f);
        }
    }

    protected void mStopAnim(ref clUComponents aComponent, string aAnimName) {

        if(aComponent.pAnimation != null) {
            aComponent.pAnimation.Stop(aAnimName);
        }
    }

    protected void mStopAnim(ref clUComponents aComponent) {

        if(aComponent.pAnimation != null) {
            aComponent.pAnimation.Stop();
        }
    }

    protected void mSetActiveComponent(ref clUComponents aComponent, bool aActive) {

        // A part without a transform is skipped rather than toggled.
        if(aComponent.pTransform != null) {
            aComponent.pTransform.gameObject.SetActive(aActive);
        }
    }

    // Checking ground
    public void mCheckGround(bool aEnabled) {
        // This only sets the flag; the ray itself is cast by the protected overload.
        pCheckGround = aEnabled;
    }

    // Parenting
    public void mSetParent(Transform aParent) {
        pTransform.parent = aParent;
    }
}
