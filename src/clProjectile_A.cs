/*
 * Projectile thrown once by an impulse, spun about z in step with its horizontal speed, and
 * destroyed after three seconds of unpaused time.
 */
using UnityEngine;

public class clProjectile_A : clProjectile
{
   private const float cROTATION_SPEED = 36F;

   private const float cTIME_AUTO_DESTRUCT = 3F;

   private const float cFORCE = 10F;

   private float pAngle;

   private float pTime;

   private Rigidbody pRigidbody;

   public Transform pMesh;

   public clProjectile_A()
      : base()
   {
   }

   private void Start()
   {
      pRigidbody = GetComponent<Rigidbody>();
      // An impulse of (-10, 3, 0) sends it left and upward.
      pRigidbody.AddForce(-cFORCE, 3F, 0.0F, ForceMode.Impulse);

      pEnabled = true;
   }

   private void Update()
   {
      if ((pEnabled == true) &&
          (clGameData.pPaused == false))
      {
         pTime += Time.deltaTime;
         // Leftward motion spins positively; e.g. a velocity x of -10 gives 360 degrees per
         // second.
         pAngle += -pRigidbody.velocity.x * cROTATION_SPEED * Time.deltaTime;

         pMesh.rotation = Quaternion.Euler(
            new Vector3(0.0F, 0.0F, pAngle));

         if (pTime > cTIME_AUTO_DESTRUCT)
         {
            Destroy(gameObject);
         }
      }
   }
}
