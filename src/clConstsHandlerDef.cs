using UnityEngine;

/// <summary>
/// Menu timing constants read by the missions screen.
/// </summary>
public class clConstsHandlerDef
{
	#region Constants
	// Spring delay of a quick menu move: no wait, as the other callers pass.
	public const float FAST_SPRING = 0.0f;
	#endregion
}
