/*
 * Randomizes the look of a static hazard each time it is reset: show the full model only, the half
 * model only, or both, each possibly mirrored. mDefaults calls mReset, which calls mSetCoconut.
 * The first call stores the authored x positions and collider width, and every call restores them
 * before rolling two numbers from 0 to 99. Impacts play sound 41, and with immunity they also
 * spawn NoTrip at the hazard.
 */
using UnityEngine;

public class clHazard_030 : clHazard
{
  [System.Serializable] public class clCoconut
  {
    public Transform            pFull;
    public Transform            pHalf;
    public BoxCollider          pCollider;
  }
  
  public struct stCoconut
  {
    public float                pFullPosX;
    public float                pHalfPosX;
    public float                pCollSizeX;
  }
  
  // probability_factor => same model / mirror shader 
  private int
    cPROBABILITY_FACTOR_COCONUT_DEFAULT = 100,
    cPROBABILITY_FACTOR_COCONUT_FULL  = 50,
    cPROBABILITY_FACTOR_COCONUT_HALF  = 25;
  
  /// <summary>
  /// Collider width used when only one model remains and is moved to the center.
  /// </summary>
  private float
    cCOCONUT_CENTER_COLLIDER_SIZE=0.8f;
    
  public clCoconut              pCoconut;
  public stCoconut              pArrange;
  
  /// <summary>
  /// Guards the one-time capture, so later resets restore the authored layout rather than a
  /// previous random one.
  /// </summary>
  private bool                  pStart;

  public clHazard_030 ()
  {
  }
  
  public override void mCharacterImpact (Vector3 aPosition, bool aImmunity)
  {
    if (aImmunity)
    {
      mFireParticle ( "NoTrip", pTransform.position, false, false );
    }

    mPlaySound (41);
  }
  
  public override void mDefaults (int aType, int aID, int aBehavior, int aHUE)
  {
    pType                       = aType;
    pID                         = aID;
    pBehavior                   = 0;
    pHUE                        = aHUE;
    
    mReset ();
    mSetShader ();
  }
  
  public override void mReset ()
  {
    base.mReset ();
    mSetCoconut ();
  }

  private void mSetCoconut ()
  {
    if (!pStart)
    {
      pArrange.pFullPosX        = pCoconut.pFull.localPosition.x;
      pArrange.pHalfPosX        = pCoconut.pHalf.localPosition.x;
      pArrange.pCollSizeX       = pCoconut.pCollider.size.x;
      
      pStart                    = true;
    }
    
    // reset children
    pCoconut.pFull.gameObject.SetActive (true);
    pCoconut.pHalf.gameObject.SetActive (true);
    // Abs removes a mirror left over from the previous roll before a new one is chosen.
    pCoconut.pHalf.localScale = new Vector3 ( Mathf.Abs (pCoconut.pHalf.localScale.x), pCoconut.pHalf.localScale.y, pCoconut.pHalf.localScale.z);
    pCoconut.pFull.localScale = new Vector3 ( Mathf.Abs (pCoconut.pFull.localScale.x), pCoconut.pFull.localScale.y, pCoconut.pFull.localScale.z);
    pCoconut.pFull.localPosition = new Vector3 (pArrange.pFullPosX, pCoconut.pFull.localPosition.y, pCoconut.pFull.localPosition.z);
    pCoconut.pHalf.localPosition = new Vector3 (pArrange.pHalfPosX, pCoconut.pHalf.localPosition.y, pCoconut.pHalf.localPosition.z);
    pCoconut.pCollider.size   = new Vector3 (pArrange.pCollSizeX, pCoconut.pCollider.size.y, pCoconut.pCollider.size.z);
    
    // Range with ints excludes 100. The cutoffs are cumulative: 0–24 keeps half only, 25–49 keeps
    // full only, and 50–99 keeps both; each case mirrors when _flip is below 50. Example: 30 and
    // 70 give full only, centered and not mirrored.
    int _probability            = UnityEngine.Random.Range (0, 100);
    int _flip                   = UnityEngine.Random.Range (0, 100);

    // half
    if (_probability < cPROBABILITY_FACTOR_COCONUT_HALF)
    {
      pCoconut.pFull.gameObject.SetActive (false);
      // The remaining model moves to x 0 and the collider narrows to fit it.
      pCoconut.pHalf.localPosition = new Vector3 (0f, pCoconut.pHalf.localPosition.y, pCoconut.pHalf.localPosition.z);
      pCoconut.pCollider.size = new Vector3 (cCOCONUT_CENTER_COLLIDER_SIZE, pCoconut.pCollider.size.y, pCoconut.pCollider.size.z);

      if (_flip < 50)
        pCoconut.pHalf.localScale = new Vector3 ( -pCoconut.pHalf.localScale.x, pCoconut.pHalf.localScale.y, pCoconut.pHalf.localScale.z );
      return;
    }
    
    // full
    if (_probability < cPROBABILITY_FACTOR_COCONUT_FULL)
    {
      pCoconut.pHalf.gameObject.SetActive (false);
      pCoconut.pFull.localPosition = new Vector3 (0f, pCoconut.pFull.localPosition.y, pCoconut.pFull.localPosition.z);
      pCoconut.pCollider.size   = new Vector3 (cCOCONUT_CENTER_COLLIDER_SIZE, pCoconut.pCollider.size.y, pCoconut.pCollider.size.z);

      if (_flip < 50)
        pCoconut.pFull.localScale = new Vector3 ( -pCoconut.pFull.localScale.x, pCoconut.pFull.localScale.y, pCoconut.pFull.localScale.z );
      return;
    }

    // mirrored
    if (_probability < cPROBABILITY_FACTOR_COCONUT_DEFAULT)
    {
      // Both models flip together while keeping their authored positions; the outer test holds for
      // every value Range returns.
      if (_flip < 50)
      {
        pCoconut.pFull.localScale = new Vector3 ( -pCoconut.pFull.localScale.x, pCoconut.pFull.localScale.y, pCoconut.pFull.localScale.z );
        pCoconut.pHalf.localScale = new Vector3 ( -pCoconut.pHalf.localScale.x, pCoconut.pHalf.localScale.y, pCoconut.pHalf.localScale.z );
      }
      return;
    }
  }
}
