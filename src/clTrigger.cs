/*
 * Adds no members; trigger components rely entirely on inherited clMonoBase behavior.
 */
using UnityEngine;

public class clTrigger : clMonoBase {
}
