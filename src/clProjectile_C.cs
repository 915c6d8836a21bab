/*
 * Dart that plays a shoot sound and a local effect on Start, then moves left at a constant speed
 * each unpaused frame. It is destroyed when it passes the camera's left limit or hits a character.
 */
using UnityEngine;

public class clProjectile_C : clProjectile
{
   private const float cMOVE_SPEED = 6F;

   private readonly Vector3 cPARTICLE_OFFSET_TRAIL = new Vector3(0.0F, 0.0F, 0.0F);

   private Vector3 pPosition;

   public GameObject pShadow;

   public GameObject pColliders;

   public clProjectile_C()
      : base()
   {
   }

   public override void mCharacterImpact()
   {
      // Clears the effects under pParticles before the dart object is destroyed.
      mKillAllParticles(true);

      Destroy(gameObject);
   }

   private void mMove()
   {
      pPosition = pTransform.position;
      pPosition.x -= cMOVE_SPEED * pDeltaTime;

      pTransform.position = pPosition;

      // Same limit as the other dart: camera x minus the view width pMax.pWidth.
      if (pPosition.x <
          clGameRefs.pCamera.pTransform.position.x - clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth)
      {
         Destroy(gameObject);
      }
   }

   private void Start()
   {
      // Below z 2.5 the colliders keep their height; at 2.5 or more they drop by 0.99 units.
      float vColliderOffsetY = ((pTransform.position.z < 2.5F) ? 0.0F : -0.99F);

      pColliders.transform.position += new Vector3(0.0F, vColliderOffsetY, 0.0F);

      pEnabled = true;

      clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_SHOOT_DART);

      mFireParticle("Projectile_C", Vector3.zero, true);
   }

   private void Update()
   {
      if ((pEnabled == true) &&
          (clGameData.pPaused == false))
      {
         pDeltaTime = Time.deltaTime;

         mMove();
      }
   }
}
