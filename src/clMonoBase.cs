/*
 * Base component for game objects: it caches its transform and layer bit masks in Awake and gives
 * subclasses virtual mDefaults and mReset hooks, which do nothing here.
 */
using UnityEngine;

public class clMonoBase : MonoBehaviour
{
    #region Structures

    public struct stLayerMask
    {
        public int pGround;
        public int pTrack;
        public int pItem;
    }

    #endregion

    #region Public Members

    [HideInInspector]
    public int pID;
    [HideInInspector]
    public int pType;

    #endregion

    #region Private Members

    protected int pBehavior;
    protected int pHUE;
    protected bool pEnabled;
    protected Transform pTransform;
    protected float pDeltaTime;
    protected stLayerMask pLayerMask;

    #endregion

    #region Public - Implementable Methods

    public virtual void mDefaults(int aType, int aID, int aBehavior, int aHUE)
    {
    }

    public virtual void mReset()
    {
    }

    #endregion

    #region Built-In Methods

    public virtual void Awake()
    {
        // Subclasses that override Awake must call this version, or pTransform and pLayerMask stay
        // unset. Each mask is 1 shifted by the layer index, so layer 8 gives 256.
        pLayerMask.pGround = 1 << LayerMask.NameToLayer("Ground");
        pLayerMask.pTrack = 1 << LayerMask.NameToLayer("Track");
        pLayerMask.pItem = 1 << LayerMask.NameToLayer(clGameDefs.cLAYERMASK_ITEM);
        pTransform = transform;
    }
    #endregion

    #region Public Methods

    public void mEnabled(bool aEnabled)
    {
        pEnabled = aEnabled;
    }
    #endregion
}
