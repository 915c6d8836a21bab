/*
 * Drives a hazard that, with behavior 4, waits hidden, plays a show animation once the camera's
 * right view edge nears it, then plays an attack animation, spawns one projectile partway through
 * and plays the hide animation. Update runs one step per frame from pPrgCtrl (Idle, Show, Attack,
 * Hide), and the attack step keeps its own sub-state in pAttack. Behavior 0 deactivates the gun
 * object and leaves the state at Null, so no step runs. OnDisable puts back the gun's local
 * transform captured in Start, so the next activation begins from that pose.
 */
using UnityEngine;

public class clHazard_035 : clHazard
{
    public enum enAttackCtrl
    {
        Null = 0,
        Start,
        Fire,
        End
    }
    private enum enPrgCtrl
    {
        Null = 0,
        Show,
        Idle,
        Attack,
        Hide,
    }
    public struct stAlienGun
    {
        public Vector3 pPosition;
        public Quaternion pRotation;
        public Vector3 pScale;
    }
    public struct stAttack
    {
        public enAttackCtrl pCtrl;
        public float pTime;
    }
    private enPrgCtrl pPrgCtrl;
    private stAttack pAttack;
    /// <summary>
    /// Local position, rotation and scale of pAlienGun as set up in the scene; read in Start and
    /// written back in OnDisable.
    /// </summary>
    private stAlienGun pDefault;
    public GameObject pAlienGun;
    /// <summary>
    /// Full-path state hashes compared with GetCurrentAnimatorStateInfo(0).nameHash; if they do not
    /// match the controller's layer and state names, the Show and Fire checks never pass.
    /// </summary>
    private readonly int cANIM_STATE_SHOW = Animator.StringToHash("Base Layer.Hazard_035_Show");
    private readonly int cANIM_STATE_IDLE = Animator.StringToHash("Base Layer.Hazard_035_Idle");
    private readonly int cANIM_STATE_ATTACK = Animator.StringToHash("Base Layer.Hazard_035_Attack");
    private readonly int cANIM_STATE_HIDE = Animator.StringToHash("Base Layer.Hazard_035_Hide");
    private readonly Vector3 cPARTICLE_OFFSET_POSITION = new Vector3(0.7f, 0.6f, -1f);
    private readonly Vector3 cPROJECTILE_OFFSET_POSITION = new Vector3(-2.18f, 0.274f, 0.1f);

    public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
    {
        aPosition += cPARTICLE_OFFSET_POSITION;
        mPlaySound(clGameDefs.cSOUND_IMPACT_PLANTS);
        mFireParticle("LeafSlam", aPosition, transform.rotation, false, false);
    }
    public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
    {
        pType = aType;
        pID = aID;
        // The requested behavior index is mapped through the per-ID table; only results 0 and 4
        // change the gun and the state below.
        pBehavior = clHazardDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
        pHUE = clHazardDefs.cSHADER_DEF[aHUE].pID;
        switch (pBehavior)
        {
            case 0: pAlienGun.SetActive(false); pPrgCtrl = enPrgCtrl.Null; break;
            // Starting the hide clip at time 0 keeps the gun tucked away while the state waits in
            // Idle.
            case 4: pAlienGun.SetActive(true); pAnimator.Play(cANIM_STATE_HIDE, -1, 0.0f); pPrgCtrl = enPrgCtrl.Idle; break;
        }
        mReset();
        mSetShader();
        pEnabled = true;
    }
    public override void mReset()
    {
        base.mReset();
        pAttack.pCtrl = enAttackCtrl.Null;
        pAttack.pTime = 0.0f;
    }
    private void mFireProjectile()
    {
        Vector3 aPosition = pTransform.position + cPROJECTILE_OFFSET_POSITION;
        // The projectile spawns at a fixed offset from the hazard with identity rotation and is
        // reparented under a playfield folder.
        GameObject aGameObject = Instantiate(Resources.Load("Projectiles/Projectile_C"), aPosition, Quaternion.identity) as GameObject;
        aGameObject.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(104);
    }
    private void mIdle()
    {
        if (clGameData.pRunner.pID != 12)
        {
            // Shows once the hazard's x is inside the right view edge plus one unit; camera x 10
            // with min width 16 gives a threshold of 10 + 8 + 1 = 19.
            if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth / 2f + 1.0f)
            {
                pAnimator.Play(cANIM_STATE_SHOW);
                pPrgCtrl = enPrgCtrl.Show;
            }
        }
    }
    private void mShow()
    {
        pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);
        // Animator.Play takes effect on a later update, so the state info can still report the
        // previous clip; returning until the show hash is current avoids reading that clip's time.
        if (pAnimLayerState.nameHash != cANIM_STATE_SHOW) { return; }
        // The attack begins once 8% of the show clip has played.
        if (pAnimLayerState.normalizedTime >= 0.08f)
        {
            pAttack.pCtrl = enAttackCtrl.Start;
            pPrgCtrl = enPrgCtrl.Attack;
        }
    }
    private void mHide()
    {
        // Hide plays the clip and sets Null, so nothing more happens until mDefaults sets Idle
        // again.
        pAnimator.Play(cANIM_STATE_HIDE);
        pPrgCtrl = enPrgCtrl.Null;
    }
    private void mAttack()
    {
        pAnimLayerState = pAnimator.GetCurrentAnimatorStateInfo(0);
        switch (pAttack.pCtrl)
        {
            case enAttackCtrl.Start:
                pAnimator.Play(cANIM_STATE_ATTACK);
                pAttack.pCtrl = enAttackCtrl.Fire;
                break;
            case enAttackCtrl.Fire:
                // The same one-frame guard as in mShow: the fire time is only read after the
                // attack clip is current.
                if (pAnimLayerState.nameHash != cANIM_STATE_ATTACK) { return; }
                // Exactly one projectile is fired, at 30% of the attack clip, because the
                // sub-state moves to End right after.
                if (pAnimLayerState.normalizedTime > 0.3f)
                {
                    mFireProjectile();
                    pAttack.pCtrl = enAttackCtrl.End;
                }
                break;
            case enAttackCtrl.End:
                // End does not recheck the hash; the hazard hides once the current clip passes
                // 90%.
                if (pAnimLayerState.normalizedTime > 0.9f)
                {
                    pPrgCtrl = enPrgCtrl.Hide;
                }
                break;
        }
    }
    private void Start()
    {
        pDefault.pPosition = pAlienGun.transform.localPosition;
        pDefault.pRotation = pAlienGun.transform.localRotation;
        pDefault.pScale = pAlienGun.transform.localScale;
    }
    private void Update()
    {
        // Nothing advances until mDefaults sets pEnabled, or while the game is paused.
        if (!pEnabled) { return; }
        if (clGameData.pPaused) { return; }
        pDeltaTime = Time.deltaTime;
        switch (pPrgCtrl)
        {
            case enPrgCtrl.Idle: mIdle(); break;
            case enPrgCtrl.Show: mShow(); break;
            case enPrgCtrl.Attack: mAttack(); break;
            case enPrgCtrl.Hide: mHide(); break;
        }
    }
    private void OnDisable()
    {
        // Only behavior 4 activates the gun, so only then is its transform restored and the object
        // deactivated.
        if (pBehavior == 4)
        {
            pAnimator.StopPlayback();
            pAlienGun.transform.localPosition = pDefault.pPosition;
            pAlienGun.transform.localRotation = pDefault.pRotation;
            pAlienGun.transform.localScale = pDefault.pScale;
            pAlienGun.SetActive(false);
        }
    }
}
