/*
 * Base component for projectiles: when awakened it caches its transform and a ground layer mask,
 * and it gives subclasses helpers to spawn and remove particle effects. Effects are loaded from
 * Resources by name under the "Particles/PAR_" prefix. Each effect is placed either in world space
 * under the playfield's particle folder or in local space under pParticles. Removal finds
 * pParticles children by the bare name given at spawn. The two virtual hooks are empty here, and
 * pEnabled and pDeltaTime are never set by this class, only by subclasses.
 */
using UnityEngine;

public class clProjectile : MonoBehaviour
{
   /// <summary>
   /// Set by subclasses in Start and checked in their Update before any per-frame work.
   /// </summary>
   protected bool pEnabled;

   protected Transform pTransform;

   /// <summary>
   /// Written by subclasses each unpaused frame just before their movement step reads it.
   /// </summary>
   protected float pDeltaTime;

   protected int pLayerMask_Ground;

   /// <summary>
   /// Parent for local-space effects; both kill methods look only at its direct children.
   /// </summary>
   public Transform pParticles;

   public clProjectile()
      : base()
   {
   }

   /// <summary>
   /// Empty by default, so a subclass overrides only the hooks it needs.
   /// </summary>
   public virtual void mCharacterImpact()
   {
   }

   /// <summary>
   /// Called by clProjectileTriggerMission when its trigger collider is entered.
   /// </summary>
   public virtual void mEventTriggerMission(Collider aCollider)
   {
   }

   private void Awake()
   {
      // Shifting 1 by the layer index gives a single-bit mask, e.g. layer 8 gives 256.
      pLayerMask_Ground = 1 << LayerMask.NameToLayer("Ground");

      pTransform = base.transform;
   }

   /// <summary>
   /// An empty name spawns nothing. The instance is renamed to the bare name so mKillParticle can
   /// match it later. If aLocal is true but pParticles is null, the instance is still created but
   /// left unparented where it was instantiated.
   /// </summary>
   protected void mFireParticle(string aParticle, Vector3 aPosition,
                                Quaternion aRotation, bool aLocal)
   {
      if (aParticle.Length > 0)
      {
         string vParticlePath = "Particles/PAR_" + aParticle;

         // The "as" cast yields null when the loaded asset is not a GameObject, which the next
         // check handles.
         GameObject vParticle = Instantiate(Resources.Load(vParticlePath)) as GameObject;

         if (vParticle != null)
         {
            vParticle.name = aParticle;

            if (aLocal == false)
            {
               // World-space mode parents the effect to the playfield folder, so it stays put
               // instead of following the projectile.
               vParticle.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(
                  clGameElementDefs.cGAME_ELEMENT_PARTICLE);
               vParticle.transform.position = aPosition;
               vParticle.transform.rotation = aRotation;
            }
            else if (aLocal == true)
            {
               if (pParticles != null)
               {
                  // Local mode makes position and rotation relative to pParticles, so the effect
                  // travels with the projectile.
                  vParticle.transform.parent = pParticles;
                  vParticle.transform.localPosition = aPosition;
                  vParticle.transform.localRotation = aRotation;
               }
            }
         }
      }
   }

   /// <summary>
   /// Same as the overload above, but the rotation is left as instantiated.
   /// </summary>
   protected void mFireParticle(string aParticle, Vector3 aPosition, bool aLocal)
   {
      if (aParticle.Length > 0)
      {
         string vParticlePath = "Particles/PAR_" + aParticle;

         GameObject vParticle = Instantiate(Resources.Load(vParticlePath)) as GameObject;

         if (vParticle != null)
         {
            vParticle.name = aParticle;

            if (aLocal == false)
            {
               vParticle.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(
                  clGameElementDefs.cGAME_ELEMENT_PARTICLE);
               vParticle.transform.position = aPosition;
            }
            else if (aLocal == true)
            {
               if (pParticles != null)
               {
                  vParticle.transform.parent = pParticles;
                  vParticle.transform.localPosition = aPosition;
               }
            }
         }
      }
   }

   /// <summary>
   /// Matches names exactly with an ordinal comparison. Immediate mode destroys every match;
   /// otherwise a match with clAutoDestructParticleSystem gets KillLoop, and one without it is
   /// destroyed.
   /// </summary>
   protected void mKillParticle(string aParticle, bool aImmediately)
   {
      foreach (Transform vChild in pParticles)
      {
         if (string.CompareOrdinal(vChild.name, aParticle) == 0)
         {
            if (aImmediately == true)
            {
               // Destroy takes effect after the current update, so the children being enumerated
               // stay in place during the loop.
               Destroy(vChild.gameObject);
            }
            else
            {
               clAutoDestructParticleSystem vAutoDestruct = vChild.GetComponent<clAutoDestructParticleSystem>();
               if (vAutoDestruct != null)
               {
                  vAutoDestruct.KillLoop();
               }
               else
               {
                  Destroy(vChild.gameObject);
               }
            }
         }
      }
   }

   /// <summary>
   /// Same per-child handling as mKillParticle, but for every child; nothing happens when
   /// pParticles is null.
   /// </summary>
   protected void mKillAllParticles(bool aImmediately)
   {
      if (pParticles != null)
      {
         int vLastIndex = pParticles.childCount - 1;

         // Walks from the last child down to index 0, e.g. three children are visited at 2, 1, 0.
         for (int vIndex = vLastIndex; vIndex >= 0; vIndex--)
         {
            Transform vChild = pParticles.GetChild(vIndex);

            if (aImmediately == true)
            {
               Destroy(vChild.gameObject);
            }
            else
            {
               clAutoDestructParticleSystem vAutoDestruct = vChild.GetComponent<clAutoDestructParticleSystem>();
               if (vAutoDestruct != null)
               {
                  vAutoDestruct.KillLoop();
               }
               else
               {
                  Destroy(vChild.gameObject);
               }
            }
         }
      }
   }
}
