using UnityEngine;

/// <summary>
/// Base of the effects (clEffect_B); an effect needs nothing beyond clMonoBase.
/// </summary>
public class clEffect : clMonoBase
{
}
