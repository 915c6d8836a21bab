/*
 * Groups serializable holders that bundle a transform with its animation, and optionally its mesh
 * renderer, so Unity can show and save them as one inspector field.
 */
using UnityEngine;

public class clHoldersField
{
    /////////////////////////////////////////////////
    // Base classes:
    /////////////////////////////////////////////////

    #region Classes
    [System.Serializable]
    public class clTMA
    {
        public Transform    pTransform;
        public MeshRenderer pMeshRender;
        public Animation    pAnimation;
    }

    [System.Serializable]
    public class clTA
    {
        public Transform pTransform;
        public Animation pAnimation;
    }
    #endregion
}
