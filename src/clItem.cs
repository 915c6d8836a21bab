/*
 * Base for collectible items: virtual impact and attraction hooks for subclasses, and a sound
 * helper that does nothing when no sound manager exists.
 */
using UnityEngine;

public class clItem : clMonoBase
{
	// Members
	protected Animation pAnimation;

	// Main
	public clItem()
	{}
	public virtual void mCharacterImpact()
	{}
	public virtual void mAttracted()
	{}

	// Private
	protected void mPlaySound(int aSound)
	{
		if (clGameRefs.pSoundManager != null)
		{
			clGameRefs.pSoundManager.mPlaySound(aSound);
		}
	}
}
