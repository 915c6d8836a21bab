using UnityEngine;

/// <summary>
/// Eyes of the robot head (clEnemy_N): the eyes animation drives these two values, which
/// clEnemy_N reads each frame while its lasers are on.
/// </summary>
public class clEnemy_N_Eyes : MonoBehaviour
{
	/// <summary>
	/// Laser flicker, 0 to 1; sets the laser colours' alphas and widths.
	/// </summary>
	public float pLaserFxValue;
	/// <summary>
	/// Laser sweep, 0 to 1, from the start x to the end x of the scan.
	/// </summary>
	public float pLaserInterpolationValueX;
}
