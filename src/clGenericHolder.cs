/*
 * Wraps one scene GameObject with its common components and its script of type T, so callers fetch
 * them once through mAssign.
 */
using UnityEngine;

public class clGenericHolder<T> where T : MonoBehaviour   
{
    /**
     * Object holders
     **/
    public GameObject     pObject;
    public Transform      pTransform;
    public MeshRenderer   pMeshRender;
    public Animation      pAnimation;

    /**
     * Object Controllers
     **/
    public T              pScript;

    /**
     * Methods
     **/
    public void mAssign(ref GameObject aGameObject)
    {
        this.pObject = aGameObject;
        this.pTransform = aGameObject.transform;
        // GetComponent yields null for a missing component, so pMeshRender, pAnimation or pScript
        // may be null afterwards.
        this.pMeshRender = aGameObject.GetComponent<MeshRenderer>();
        this.pAnimation = aGameObject.GetComponent<Animation>();
        this.pScript = aGameObject.GetComponent<T>();
    }
}
