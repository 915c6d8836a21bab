using UnityEngine;

/// <summary>
/// Same forwarding as clHazardTriggerMission, for an enemy: passes each trigger entry on its collider to
/// the enemy's mission handler.
/// </summary>
public class clEnemyTriggerMission : MonoBehaviour
{
    // ================================================================
    // Inspector Public
    // ================================================================

    public clEnemy pParent;

    // ================================================================
    // On Trigger Enter
    // ================================================================

    private void OnTriggerEnter(Collider aOther)
    {
        // Run Code
        pParent.mEventTriggerMission(aOther);
    }
}
