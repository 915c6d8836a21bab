/*
 * Two bones spin in opposite directions at 120 degrees per second, each turning a mesh and a
 * collider and casting a shadow. mDefaults resolves the behavior and shader IDs through tables,
 * then calls mReset. mReset picks start angles by behavior and offsets both by the hazard's x
 * distance from the runner. Each unpaused frame, Update advances the angles, wraps them with
 * mMaryGoAround and calls mRotate. mRotate applies the rotations, plays a whoosh sound and fires a
 * grass particle when a bone passes set angles, and places and fades each shadow from its angle.
 * Character impacts only play a crackle sound.
 */
using UnityEngine;

public class clHazard_059 : clHazard
{
	// Members
	private const float cROTATION_SPEED = 120.0f;
	/// <summary>
	/// The runner-to-hazard x distance that mReset maps to a full 360-degree phase shift.
	/// </summary>
	private const float cONE_LAP_DISTANCE = 19.46474f;
	private int pCtrlType;

	public struct stAngle
	{
		public float pStart;
		public float pCurrent;
		/// <summary>
		/// pSound and pDustPar are latches: set when the angle passes its threshold and cleared
		/// once it falls back, so each crossing fires once.
		/// </summary>
		public bool pSound;
		public bool pDustPar;
	}
	private stAngle pFront;
	private stAngle pBack;

	[System.Serializable]
	public class clBone
	{
		public Transform pMesh;
		public Transform pCollider;
		public Transform pShadow;
		public SpriteRenderer pRender;
	}
	[System.Serializable]
	public class clBones
	{
		public clBone pBack;
		public clBone pFront;
	}
	public clBones pBones;

	// Main
	public clHazard_059()
	{}

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_IMPACT_BONECRACKLE);
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		// Set the defaults values
		pType = aType;
		pID = aID;
		pBehavior = clHazardDefs.cBEHAVIOUR_DEF[aID][aBehavior].pID;
		pHUE = clHazardDefs.cSHADER_DEF[aHUE].pID;

		mReset();
		pEnabled = true;
	}

	public override void mReset()
	{
		base.mReset();

		// Other behaviors keep the previous start angles, which are 0 on first use.
		switch (pBehavior)
		{
			case 5:
				pBack.pStart = 360.0f;
				pFront.pStart = 180.0f;
			break;
			case 6:
				pBack.pStart = 180.0f;
				pFront.pStart = 0.0f;
			break;
		}
		
		// Calculate angle difference
		float lDif = pTransform.position.x - clGameRefs.pRunner.pTransform.position.x;
		float lTemp = lDif / cONE_LAP_DISTANCE;
		// Example: lDif = 9.73 gives lTemp 0.5 and lDistAngle 180, so behavior 6 starts back at 0
		// and front at 180; lDif = 0 gives 360.
		float lDistAngle = -((lTemp * 360.0f) - 360.0f);
		pBack.pCurrent = pBack.pStart - lDistAngle;
		pBack.pSound = false;
		// One wrap step brings values inside (-720, 720) into [-360, 360]; for example, 700
		// becomes 340.
		mMaryGoAround(ref pBack.pCurrent);

		pFront.pCurrent = pFront.pStart + lDistAngle;
		pFront.pSound = false;
		mMaryGoAround(ref pFront.pCurrent);

		mRotate();
	}

	private void mBoneParticles(ref stAngle aAngle)
	{
		const float cDUST_ANGLE = 160.0f;
		// The sign picks the threshold: at or above 0 the particle fires once the angle rises past
		// 160, and below 0 once it falls past -160.
		if (aAngle.pCurrent >= 0.0f)
		{
			if ((aAngle.pCurrent < cDUST_ANGLE) && (aAngle.pDustPar))
			{
				aAngle.pDustPar = false;
			}

			if ((aAngle.pCurrent > cDUST_ANGLE) && (!aAngle.pDustPar))
			{
				aAngle.pDustPar = true;
				mFireParticle("HunterGrass", new Vector3(pTransform.position.x + 1.0f, pTransform.position.y + 1.0f, pBones.pFront.pMesh.position.z), false, true);
			}
		}
		else
		{
			if ((aAngle.pCurrent > -cDUST_ANGLE) && (aAngle.pDustPar))
			{
				aAngle.pDustPar = false;
			}

			if ((aAngle.pCurrent < -cDUST_ANGLE) && (!aAngle.pDustPar))
			{
				aAngle.pDustPar = true;
				mFireParticle("HunterGrass", new Vector3(pTransform.position.x + 0.2f, pTransform.position.y + 2.0f, pBones.pBack.pMesh.position.z), false, true);
			}
		}
	}

	private void mBoneSound(ref stAngle aAngle)
	{
		// In the death-over state, no whoosh plays and the latches stay as they are.
		if(clGameData.pGame.pDeathOver == false)
		{
			const float cMARROW_SOUND_ANGLE = 100.0f;
			if (aAngle.pCurrent >= 0.0f)
			{
				if ((aAngle.pCurrent < cMARROW_SOUND_ANGLE) && (aAngle.pSound))
				{
					aAngle.pSound = false;
				}
				if ((aAngle.pCurrent > cMARROW_SOUND_ANGLE) && (!aAngle.pSound))
				{
					aAngle.pSound = true;

					// Play
					clSoundManager.stVolume2D lVolume2D = new clSoundManager.stVolume2D(true, 0.5f, 0.5f, pTransform);
					clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_IN, false, lVolume2D, 0.5f);
				}
			}
			else
			{
				if ((aAngle.pCurrent > -cMARROW_SOUND_ANGLE) && (aAngle.pSound))
				{
					aAngle.pSound = false;
				}
				if ((aAngle.pCurrent < -cMARROW_SOUND_ANGLE) && (!aAngle.pSound))
				{
					aAngle.pSound = true;

					// Play
					clSoundManager.stVolume2D lVolume2D = new clSoundManager.stVolume2D(true, 0.5f, 0.5f, pTransform);
					clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WHOOSH_IN, false, lVolume2D, 0.5f);
				}
			}
		}
	}

	private void mShadowAlpha(ref clBone aBone, float aAngle)
	{
		const float cSHADOW_HIDE_ANGLE = 90.0f;
		float lAngle = aAngle;
		Color lColor = aBone.pRender.color;

		// Normalise value before comparison
		if (lAngle < 0.0f)
		{
			lAngle += 360.0f;
		}

		// Up
		if ((lAngle < cSHADOW_HIDE_ANGLE) || (lAngle > (cSHADOW_HIDE_ANGLE * 3.0f)))
		{
			lColor.a = 0.0f;
		}

		// Middle to Top
		if ((lAngle >= cSHADOW_HIDE_ANGLE) && (lAngle <= (cSHADOW_HIDE_ANGLE * 2.0f)))
		{
			lAngle = lAngle - cSHADOW_HIDE_ANGLE;
			
			float lScale = lAngle * 0.2f / (cSHADOW_HIDE_ANGLE * 1.0f);
			lScale += 0.4f;
			aBone.pShadow.localScale = new Vector3(lScale, 1, 1);

			lColor.a = lAngle * (1.0f - 0.1f) / cSHADOW_HIDE_ANGLE;
		}

		// Middle to Bottom
		if ((lAngle >= (cSHADOW_HIDE_ANGLE * 2.0f)) && (lAngle <= (cSHADOW_HIDE_ANGLE * 3.0f)))
		{
			lAngle = cSHADOW_HIDE_ANGLE - (lAngle - (cSHADOW_HIDE_ANGLE * 2.0f));
			
			float lScale = lAngle * 0.2f / (cSHADOW_HIDE_ANGLE * 1.0f);
			lScale += 0.4f;
			aBone.pShadow.localScale = new Vector3(lScale, 1, 1);

			lColor.a = lAngle * (1.0f - 0.1f) / cSHADOW_HIDE_ANGLE;
		}

		aBone.pRender.color = lColor;
	}

	private void mShadowPosX(ref clBone aBone, float aAngle, float aDefault)
	{
		const float cSHADOW_POS_X_OFFSET_CLOCK = 3.87311f;
		const float cSHADOW_POS_X_OFFSET_ANTI = 3.85028f;
		float lAngle = aAngle;
		float lCalc = aDefault;

		// Normalise value before comparison
		if (lAngle < 0.0f)
		{
			lAngle += 360.0f;
		}

		// Angle
		if (lAngle <= 180.0f)
		{
			// Calculate quarters
			if ((lAngle > 90.0f) && (lAngle <= 180.0f))
			{
				lAngle = 90.0f + (90.0f - lAngle);
			}

			if ((lAngle >= 0.0f) && (lAngle <= 90.0f))
			{
				float lClock = lAngle  * cSHADOW_POS_X_OFFSET_CLOCK / 90.0f;
				lCalc -= lClock;
			}
		}
		else
		if ((lAngle > 180.0f) && (lAngle <= 360.0f))
		{
			// Calculate quarters
			lAngle = 180.0f  + (180.0f - lAngle);
			if ((lAngle > 90.0f) && (lAngle <= 180.0f))
			{
				lAngle = 90.0f + (90.0f - lAngle);
			}
			
			if ((lAngle >= 0.0f) && (lAngle <= 90.0f))
			{
				float lClock = lAngle * cSHADOW_POS_X_OFFSET_ANTI / 90.0f;
				lCalc += lClock;
			}
		}

		// Apply to shadow
		aBone.pShadow.localPosition = new Vector3(lCalc, aBone.pShadow.localPosition.y, aBone.pShadow.localPosition.z);
	}

	private void mRotate()
	{
		// Back
		pBones.pBack.pMesh.rotation = Quaternion.identity;
		pBones.pBack.pMesh.localRotation = Quaternion.Euler(0.0f, 0.0f, pBack.pCurrent);
		
		pBones.pBack.pCollider.rotation = Quaternion.identity;
		pBones.pBack.pCollider.localRotation = Quaternion.Euler(0.0f, 0.0f, pBack.pCurrent);

		mBoneSound(ref pBack);
		mBoneParticles(ref pBack);

		// Front
		pBones.pFront.pMesh.rotation = Quaternion.identity;
		pBones.pFront.pMesh.localRotation = Quaternion.Euler(0.0f, 0.0f, pFront.pCurrent);

		pBones.pFront.pCollider.rotation = Quaternion.identity;
		pBones.pFront.pCollider.localRotation = Quaternion.Euler(0.0f, 0.0f, pFront.pCurrent);

		mBoneSound(ref pFront);
		mBoneParticles(ref pFront);

		// Shadows
		const float cSHADOW_POSX_M_DEFAULT = -0.2900171f;
		const float cSHADOW_POSX_R_DEFAULT = 1.34871f;

		// Each shadow starts from its own resting x before being shifted and then faded from the
		// same angle.
		mShadowPosX(ref pBones.pBack, pBack.pCurrent, cSHADOW_POSX_M_DEFAULT);
		mShadowAlpha(ref pBones.pBack, pBack.pCurrent);

		mShadowPosX(ref pBones.pFront, pFront.pCurrent, cSHADOW_POSX_R_DEFAULT);
		mShadowAlpha(ref pBones.pFront, pFront.pCurrent);
	}

	private void mMaryGoAround(ref float aCurrent)
	{
		if (aCurrent > 360.0f)
		{
			aCurrent -= 360.0f;
		}
		if (aCurrent < -360.0f)
		{
			aCurrent += 360.0f;
		}
	}

	private void Update()
	{
		if (pEnabled && !clGameData.pPaused)
		{
			pDeltaTime = Time.deltaTime;

			// Back
			pBack.pCurrent -= cROTATION_SPEED * pDeltaTime;
			mMaryGoAround(ref pBack.pCurrent);

			// Front
			pFront.pCurrent += cROTATION_SPEED * pDeltaTime;
			mMaryGoAround(ref pFront.pCurrent);

			mRotate();
		}
	}
}
