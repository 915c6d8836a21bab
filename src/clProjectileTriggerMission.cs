/*
 * Forwards each trigger entry on this object to the parent projectile's mission hook.
 */
using UnityEngine;

public class clProjectileTriggerMission : MonoBehaviour
{
   public clProjectile pParent;

   public clProjectileTriggerMission()
      : base()
   {
   }

   private void OnTriggerEnter(Collider aOther)
   {
      pParent.mEventTriggerMission(aOther);
   }
}
