using UnityEngine;

/// <summary>
/// Damped spring in 2D: the current point p1 is pulled toward the target p0 with the force
/// stiffness * (p0 - p1) and slowed by damping * velocity. Stiffness, damping and velocity are per
/// frame at 60 fps; Process scales them by Time.deltaTime (a fixed 60 fps step while timeScale is 0). The spring comes to rest (p1 set on p0)
/// once p1 is inside the near radius and moves less than the near radius per frame.
/// </summary>
public class clSpring2D : MonoBehaviour
{
	#region Members
	public Vector2 p0; // The target point
	public Vector2 p1; // The current point
	public Vector2 pVelocity;
	public float pStiffness = 0.1f;
	public float pDamping = 0.4f;
	public float pNearRadius = 0.01f;
	private bool pIdle = true;
	#endregion

	#region Methods
	public void SetParams(Vector2 aP0, Vector2 aP1, Vector2 aVelocity, float aStiffness, float aDamping, float aNearRadius)
	{
		p0 = aP0;
		p1 = aP1;
		pVelocity = aVelocity;
		pStiffness = aStiffness;
		pDamping = aDamping;
		pNearRadius = aNearRadius;
		pIdle = false;
	}

	public void SetP0(Vector2 aP0)
	{
		p0 = aP0;
		pIdle = false;
	}

	/// <summary>
	/// Places the current point and stops it, so SetP0 and SetP1 with one point make the spring
	/// rest there.
	/// </summary>
	public void SetP1(Vector2 aP1)
	{
		p1 = aP1;
		pVelocity = Vector2.zero;
		pIdle = false;
	}

	public void Process()
	{
		if (pIdle) return;

		// A fixed step keeps it moving while timeScale is 0, as clInterpolator does.
		float nFrames = (Time.timeScale == 0f ? 0.016f : Time.deltaTime) * 60f;

		// The damping is taken implicitly, so a strong damping slows the point without overshooting.
		pVelocity = (pVelocity + (p0 - p1) * (pStiffness * nFrames)) * (1f / (1f + pDamping * nFrames));
		p1 += pVelocity * nFrames;

		if (IsInsideNearRadius() && pVelocity.magnitude <= pNearRadius)
		{
			p1 = p0;
			pVelocity = Vector2.zero;
			pIdle = true;
		}
	}

	public bool IsIdle()
	{
		return pIdle;
	}

	public bool IsInsideNearRadius()
	{
		return (p0 - p1).magnitude <= pNearRadius;
	}
	#endregion
} // clSpring2D
