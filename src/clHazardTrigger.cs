/*
 * Forwards each trigger entry on this collider to the linked clHazard's mEventTrigger.
 */
using UnityEngine;

/// <summary>
/// pParent must be assigned in the Inspector; if it is null, each trigger entry throws.
/// </summary>
public class clHazardTrigger : MonoBehaviour
{
    // ================================================================
    // Inspector Public
    // ================================================================

    public clHazard pParent;

    // ================================================================
    // On Trigger Enter
    // ================================================================

    private void OnTriggerEnter(Collider aOther)
    {
        // Run Code
        pParent.mEventTrigger(aOther);
    }
}
