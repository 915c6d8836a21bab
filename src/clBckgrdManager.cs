using UnityEngine;

/// <summary>
/// The level background: its layers (the children of the prefab) stay behind the camera, moving
/// along x with it while enabled.
/// </summary>
public class clBckgrdManager : clMonoBase
{
	#region Built-In Methods

	public override void Awake()
	{
		base.Awake();
		pEnabled = true;
	}

	private void LateUpdate()
	{
		if (pEnabled && clGameRefs.pCamera != null)
		{
			Vector3 lPosition = pTransform.position;
			lPosition.x = clGameRefs.pCamera.pTransform.position.x;
			pTransform.position = lPosition;
		}
	}

	#endregion
}
