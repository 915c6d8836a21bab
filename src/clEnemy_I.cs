/*
 * A ground enemy waits until it is near the right edge of the camera's maximum view, then starts a
 * looping smoke particle and moves left at a constant speed. While moving, it snaps its height and
 * tilt to the ground found by mCheckGround on each frame. Update also turns off the solid collider
 * once the game's death-over flag is set, and plays the boar sound the first time the enemy enters
 * the current view. A character impact turns off the collider, plays a sound and raises mission
 * event 40.
 */
using UnityEngine;

public class clEnemy_I : clEnemy
{
	private const float cSPEED_MOVE				= 4.0f;
	private const float cRAYCAST_OFFSET_Y		= 1.0f;
	private const float cENEMY_WIDTH_SIZE		= 3.5f;

	private enPrgCtrl pPrgCtrl;

	private float pMoveSpeed;
	private Vector3 pPosition;
	private Vector3 pOffset;
	private Vector3 pRotation;

	private int pTrackNum;

	private bool hasPlayedSound;

	public BoxCollider pSolidColl;

	public clEnemy_I ()
	{
	}

	public override void mCharacterImpact ()
	{
		pSolidColl.enabled = false;
		clGameRefs.pSoundManager.mPlaySound (44);
		clMissionSystem.NotifyMissionEvent (40, 1, null);
	}

	public override void mDefaults (int aType, int aID, int aBehavior, int aHUE)
	{
		pType						= aType;
		pID						= aID;
		pBehavior					= clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE						= clEnemyDefs.cSHADER_DEF[aHUE].pID;

		mReset ();

		pPrgCtrl = enPrgCtrl.Idle;
		pEnabled = true;
	}

	public override void mReset ()
	{
		base.mReset ();
		pMoveSpeed			= cSPEED_MOVE;

		pOffset				= new Vector3 (0.0f, cRAYCAST_OFFSET_Y, 0.0f);
		pRotation			= new Vector3 (0.0f, 0.0f, 0.0f);

		// Track 0 is chosen when z is below 2.5, otherwise track 1. The track selects the height
		// offset used in mMove.
		pTrackNum			= (pTransform.position.z < 2.5f ? 0 : 1);
		pSolidColl.enabled	= true;
		hasPlayedSound 		= false;

		mKillAllParticles (true);
	}

	private void mIdle ()
	{
		// Triggers when x falls below the camera x plus half the maximum view width plus 3.5. For
		// example, camera x 100 and width 40 give x < 123.5.
		if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + clGameRefs.pCamera.pScript.pViewSize.pMax.pWidth / 2.0f + cENEMY_WIDTH_SIZE)
		{
			mFireParticle ("WildBoarSmokeLoop", Vector3.zero, true);

			pPrgCtrl = enPrgCtrl.Move;
		}
	}

	private void mAlignWithGround ()
	{
		if (pRayGround.pHit == true)
		{
			pRotation.z		= pRayGround.pAngle.pDeg;
			pTransform.rotation	= Quaternion.Euler (pRotation);
		}
	}

	private void mMove ()
	{
		// Steps left by 4 units per second and keeps the current y unless ground is hit.
		pPosition	= new Vector3 (pTransform.position.x - (pMoveSpeed * pDeltaTime), pTransform.position.y, pTransform.position.z);

		mCheckGround (pOffset, 5.0f, false);

		if (pRayGround.pHit == true)
		{
			mAlignWithGround ();
			// Height is the hit point's y plus a per-track, per-ID offset. The tilt follows the
			// ground angle in degrees about z.
			pPosition.y	= pRayGround.pPoint.y + clEnemyDefs.cTRACK_POSITION_Y[pTrackNum][pID];
		}
		pTransform.position	= pPosition;
	}

	private void Update ()
	{
		if (pEnabled == true && clGameData.pPaused == false)
		{
			pDeltaTime = Time.deltaTime;

			switch (pPrgCtrl)
			{
				case enPrgCtrl.Idle:

					mIdle ();

				break;

			case enPrgCtrl.Move:

				mMove ();

				if (clGameData.pGame.pDeathOver == true)
				{
					pSolidColl.enabled = false;
				}
				
				if (!hasPlayedSound)
				{
					// The camera x plus half the current view width is the view's right edge, so
					// the sound plays once, on entry.
					if (pTransform.position.x < clGameRefs.pCamera.pTransform.position.x + (clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2.0f))
					{
						hasPlayedSound = true;
						clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_WILDBOAR);
					}
				}

			break;
			}
		}
	}

	void OnDisable ()
	{
		mKillAllParticles (true);
	}

	private enum enPrgCtrl
	{
		Null	= 0,
		Idle	= 1,
		Move	= 2,
	}
}
