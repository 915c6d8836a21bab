/*
 * Dart that moves left at a constant speed each unpaused frame. It is destroyed once it is more
 * than pViewSize.pMax.pWidth left of the camera. Its mesh starts at zero x scale with colliders
 * off and grows to full scale, spawning a local trail effect once past 0.3. A runner entering the
 * trigger raises a near-miss event at most once. A character impact clears effects, raises a shot
 * event, hides colliders and shadow, and stops further movement.
 */
using UnityEngine;

public class clProjectile_B : clProjectile
{
   private const float cMOVE_SPEED = 6F;

   private readonly Vector3 cPARTICLE_OFFSET_TRAIL = new Vector3(0.0F, 0.0F, 0.0F);

   private Vector3 pPosition;

   /// <summary>
   /// Latches on the first runner contact so the near-miss event is sent only once.
   /// </summary>
   private bool pTrigger;

   private float pScaleTime;

   private float pScaleX;

   public Transform pMesh;

   public GameObject pShadow;

   public GameObject pColliders;

   private bool pHasFiredParticles;

   public clProjectile_B()
      : base()
   {
   }

   public override void mCharacterImpact()
   {
      mKillAllParticles(true);

      clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DART_SHOT);

      pColliders.SetActive(false);

      pShadow.SetActive(false);

      // Stops Update from moving or rescaling; the object itself is not destroyed here.
      pEnabled = false;
   }

   public override void mEventTriggerMission(Collider aCollider)
   {
      switch (aCollider.tag)
      {
         case "Runner":
            {
               if (pTrigger == false)
               {
                  pTrigger = true;
                  clMissionSystem.NotifyMissionEvent(clMissionDefs.MISSION_EVENT_DART_NEAR_MISS);
               }

               break;
            }
      }
   }

   private void mMove()
   {
      pPosition = pTransform.position;
      pPosition.x -= cMOVE_SPEED * pDeltaTime;

      pTransform.position = pPosition;

      // Limit is the camera x minus the view width pMax.pWidth.
      if (pPosition.x <
          clGameRefs.pCamera.pTransform.position.x - clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth)
      {
         Destroy(gameObject);
      }

      if (pMesh.localScale.x < 1.0F)
      {
         pScaleTime += Time.deltaTime;
         // The t value grows by frame time and Lerp clamps it to 1, so scale becomes exactly 1
         // after about a second; e.g. at 60 fps the first frame gives about 0.017.
         pScaleX = Mathf.Lerp(pScaleX, 1.0F, pScaleTime);

         pMesh.localScale = new Vector3(pScaleX, pMesh.localScale.y, pMesh.localScale.z);

         // Colliders turn on only at full scale, after which the outer check fails and this block
         // stops running.
         if (pMesh.localScale.x == 1.0F)
         {
            pColliders.SetActive(true);
         }
         else
         {
            if (pHasFiredParticles == false)
            {
               if (pMesh.localScale.x > 0.3F)
               {
                  // Offset is zero, so the trail sits at pParticles' origin.
                  mFireParticle("DartSpeed", cPARTICLE_OFFSET_TRAIL, true);
                  pHasFiredParticles = true;
               }
            }
         }
      }
   }

   private void Start()
   {
      pTrigger = false;

      pColliders.SetActive(false);

      pMesh.localScale = new Vector3(0.0F, 1.0F, 1.0F);

      pHasFiredParticles = false;

      pEnabled = true;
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
