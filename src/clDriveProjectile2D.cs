using UnityEngine;

/// <summary>
/// Flight of an item along a parabola in screen space, from the origin to the destination in the
/// time given. The path leaves the origin at the given angle to the straight line between the two
/// points, bowing to the right of the direction of flight (to the left when flipped), and lands on
/// the destination when the time is up.
/// </summary>
public class clDriveProjectile2D : MonoBehaviour
{
	#region Members
	public Vector2 position; // The current position
	private Vector2 pOrigin;
	private Vector2 pDestination;
	private Vector2 pArc; // Height of the arc at half way (perpendicular to the line)
	private float pTime;
	private float pElapsed;
	#endregion

	#region Methods
	public void Initialize(Vector2 aOrigin, Vector2 aDestination, float aAngle, float aTime, bool aFlip)
	{
		pOrigin = aOrigin;
		pDestination = aDestination;
		pTime = aTime;
		pElapsed = 0f;
		position = aOrigin;

		// A parabola of height h over a line of length L starts at atan(4h / L) to the line.
		Vector2 vLine = aDestination - aOrigin;
		Vector2 vRight = new Vector2(vLine.y, -vLine.x); // Line turned 90 degrees clockwise, same length
		pArc = vRight * ((float)System.Math.Tan(aAngle * Mathf.PI / 180f) / 4f * (aFlip ? -1f : 1f));
	}

	public void Process()
	{
		pElapsed += Time.deltaTime;

		if (HasLanded())
		{
			position = pDestination;
			return;
		}

		float nT = pElapsed / pTime;
		position = pOrigin + (pDestination - pOrigin) * nT + pArc * (4f * nT * (1f - nT));
	}

	public bool HasLanded()
	{
		return pElapsed >= pTime;
	}
	#endregion
} // clDriveProjectile2D
