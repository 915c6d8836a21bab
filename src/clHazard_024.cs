/*
 * Runs a hazard that either stays inert or carries pAlienGun and fires one projectile when the
 * hazard comes into view. mDefaults looks up the behavior, shows or hides pAlienGun, and sets
 * pPrgCtrl. It then calls mReset, which clears the attack sub-state. While enabled and not paused,
 * Update runs mIdle until the trigger distance is reached, then mAttack steps Start, Fire and End
 * in step with the Attack animation. Impacts choose between two sound and particle sets by height,
 * and OnDisable restores the gun's local transform as captured in Start.
 */
using UnityEngine;

public class clHazard_024 : clHazard
{
  public enum enAttackCtrl { Null, Start, Fire, End }

  private enum enPrgCtrl { Null, Idle, Attack }

  /// <summary>
  /// Height above the hazard's own origin that splits mCharacterImpact into a low-hit branch and a
  /// high-hit branch.
  /// </summary>
  private const float
    cLIMIT_POSITION_MAX_Y = 4.0f;

  /// <summary>
  /// Hashes of full state paths, so mAttack compares them with nameHash rather than shortNameHash.
  /// </summary>
  private readonly int
    cANIM_STATE_IDLE           = Animator.StringToHash("Base Layer.Hazard_024_Idle"),
    cANIM_STATE_ATTACK         = Animator.StringToHash("Base Layer.Hazard_024_Attack");

  private readonly Vector3
    cPARTICLE_OFFSET_POSITION  = new Vector3 (0.6f, 0.8f, 0.0f),
    cPARTICLE_LEAF_OFFSET_POSITION = new Vector3 (0.1f, 5.2f, -1.5f),
    cPARTICLE_LEAF_LOOP_OFFSET = new Vector3 (0.0f, 0.0f, 0.0f),
    cPROJECTILE_OFFSET_POSITION= new Vector3 (-1.1418f, 0.284f, 0.1f);

  private enPrgCtrl               pPrgCtrl;
  private stAttack                pAttack;

  private stAlienGun              pDefault;

  public GameObject               pAlienGun;

  public struct stAttack
  {
    public enAttackCtrl           pCtrl;
    public float                  pTime;
  }
  
  public struct stAlienGun
  {
    public Vector3                pPosition;
    public Quaternion             pRotation;
    public Vector3                pScale;
  }

  public clHazard_024()
  {
  }
  
  public override void mCharacterImpact (Vector3 aPosition, bool aImmunity)
  {
    if (aImmunity) {}

    aPosition += cPARTICLE_OFFSET_POSITION;

    // Example: hazard at y 0 and impact at y 3.5 gives 3.5 + 0.8 = 4.3, which is not below 0 + 4,
    // so the else branch plays sound 47 and spawns a single LeafSlam at the impact point.
    if (aPosition.y < transform.position.y + cLIMIT_POSITION_MAX_Y)
    {
      mPlaySound (46);

      mFireParticle ( "WoodSlam", aPosition, transform.rotation, false, false );
      
      // This second particle is placed relative to the hazard, not to the impact point.
      Vector3 _position = transform.position + cPARTICLE_LEAF_OFFSET_POSITION;
      mFireParticle ( "LeafSlam", _position, transform.rotation, false, false );
    }
    else
    {
      mPlaySound (47);

      mFireParticle ( "LeafSlam", aPosition, transform.rotation, false, false );
    }
  }
  
  public override void mDefaults (int aType, int aID, int aBehavior, int aHUE)
  {
    pType                       = aType;
    pID                         = aID;
    // aBehavior is an index into this hazard's row of cBEHAVIOUR_DEF; the stored pBehavior is the
    // id found there.
    pBehavior                   = clHazardDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
    pHUE                        = clHazardDefs.cSHADER_DEF[aHUE].pID;
    
    // Behavior ids other than 0 and 4 leave pAlienGun and pPrgCtrl as they were before this call.
    switch (pBehavior)
    {
      case 0: // none
        
        pAlienGun.SetActive (false);
        pPrgCtrl                = enPrgCtrl.Null;
      break;

      case 4:

        pAlienGun.SetActive (true);
        pAnimator.SetBool ("Attack", false);
        pAnimator.Play (cANIM_STATE_IDLE);
        pPrgCtrl                = enPrgCtrl.Idle;
      break;
    }

    // Runs after the switch, so pAttack is cleared whichever behavior was chosen.
    mReset ();
    mSetShader ();

    pEnabled                    = true;
  }
  
  public override void mReset ()
  {
    base.mReset ();

    pAttack.pCtrl               = enAttackCtrl.Null;
    pAttack.pTime               = 0.0f;
  }

  private void mFireProjectile ()
  {
    Vector3 _position           = pTransform.position + cPROJECTILE_OFFSET_POSITION;
    GameObject _projectile      = Instantiate (Resources.Load ("Projectiles/" + "Projectile_C"), _position, Quaternion.identity) as GameObject;
    // Parents the projectile under playfield folder 104, not under this hazard, so it does not
    // move with the hazard.
    _projectile.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder (104); // 104 = "enemy projectile"
  }
  
  private void mIdle ()
  {
    // When the runner id is 12, the hazard stays idle and never attacks.
    if (clGameData.pRunner.pID != 12) // 012 = virtual runner dummy
    {
      // Example: camera at x 10 with a view width of 16 triggers once the hazard's x drops below
      // 10 + 8 + 1 = 19.
      if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth/2 + 1.0f)
      {
        pAttack.pCtrl           = enAttackCtrl.Start;
        pPrgCtrl                = enPrgCtrl.Attack;
      }
    }
  }
  
  private void mAttack ()
  {
    // Read every frame before the switch, because Fire and End both test it.
    pAnimLayerState             = pAnimator.GetCurrentAnimatorStateInfo(0);

    switch (pAttack.pCtrl)
    {
      case enAttackCtrl.Start:

        // Start lasts a single frame; Fire then waits for the animator to actually be in the
        // attack state, since the bool only causes a later transition.
        pAnimator.SetBool ("Attack", true);
        pAttack.pCtrl           = enAttackCtrl.Fire;
      break;

      case enAttackCtrl.Fire:

        // Fires exactly once, after 40% of the attack clip has played, and then moves on to End.
        if (pAnimLayerState.nameHash == cANIM_STATE_ATTACK && pAnimLayerState.normalizedTime > 0.4f)
        {
          mFireProjectile ();
          pAttack.pCtrl         = enAttackCtrl.End;
        }
      break;

      case enAttackCtrl.End:

        // Tests only normalizedTime. Setting pPrgCtrl to Null ends the attack for good until
        // mDefaults runs again.
        if (pAnimLayerState.normalizedTime > 0.9f)
        {
          pAnimator.SetBool ("Attack", false);
          pPrgCtrl              = enPrgCtrl.Null;
        }
      break;
    }
  }
  
  /// <summary>
  /// Captures pAlienGun's authored local transform once; OnDisable writes it back so a reused
  /// hazard starts from the same pose.
  /// </summary>
  private void Start ()
  {
    pDefault.pPosition          = pAlienGun.transform.localPosition;
    pDefault.pRotation          = pAlienGun.transform.localRotation;
    pDefault.pScale             = pAlienGun.transform.localScale;

    mFireParticle ( "TreeLeafsLoop", cPARTICLE_LEAF_LOOP_OFFSET, Quaternion.identity, true, true );
  }
  
  private void Update ()
  {
    if (pEnabled && !clGameData.pPaused)
    {
      pDeltaTime                    = Time.deltaTime;

      switch (pPrgCtrl)
      {
        case enPrgCtrl.Idle:    mIdle();    break;
        case enPrgCtrl.Attack:  mAttack();  break;
      }
    }
  }

  private void OnDisable ()
  {
    // Only behavior 4 activates the gun, so only that case needs stopping and restoring.
    if (pBehavior == 4)
    {
      pAnimator.StopPlayback ();
      pAlienGun.transform.localPosition = pDefault.pPosition;
      pAlienGun.transform.localRotation = pDefault.pRotation;
      pAlienGun.transform.localScale = pDefault.pScale;

      pAlienGun.SetActive (false);
    }
  }
}
