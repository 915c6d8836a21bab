/*
 * A hazard that shoots darts and blinks its eyes. Each unpaused frame, Update stores the frame
 * time and runs mAttack, then mEyes, which reads the attack timer mAttack just updated. Outside
 * the death-over state, mAttack advances the timer only while the hazard is inside the right edge
 * of the camera view and ahead of the runner, and fires a projectile each time a random 1.5–3
 * second gate passes. mEyes then hides the eyes from 0.2 to 1.2 seconds after a shot. In the
 * death-over state, the eyes instead toggle at random 0.5–3 second intervals.
 */
using UnityEngine;

public class clHazard_058 : clHazard
{
	// Members
	private float pAttackTime;
	private float pAttackGate;
	private Vector3 pAttackPos;
	private float pEyesTime;
	private float pEyesGate;
	public GameObject pEyes;

	// Main
	public clHazard_058()
	{}

	public override void mCharacterImpact(Vector3 aPosition, bool aImmunity)
	{
	}

	public override void mDefaults(int aType, int aID, int aBehavior, int aHUE)
	{
		// Set the defaults values
		pType = aType;
		pID = aID;
		pBehavior = 0;
		pHUE = aHUE;

		mReset();
		mSetShader();

		pEnabled = true;
	}

	public override void mReset()
	{
		base.mReset();

		pAttackTime = 0.0f;
		// With the gate at 0, the first shot fires on the first frame the attack conditions hold.
		pAttackGate = 0.0f;
		// The spawn point is fixed at reset, 0.1 right of and 0.18 below the hazard.
		pAttackPos = new Vector3(pTransform.position.x + 0.1f, pTransform.position.y - 0.18f, pTransform.position.z);

		pEyesTime = 0.0f;
		pEyesGate = 0.0f;
	}

	private void mFireProjectile(Vector3 aWorldPos)
	{
		GameObject lProjectile = Instantiate(
			Resources.Load("Projectiles/Projectile_B"), 
			aWorldPos, 
			Quaternion.identity) as GameObject;
		// Parents the new projectile under the playfield's projectile folder.
		lProjectile.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(clGameElementDefs.cGAME_ELEMENT_PROJECTILE);
	}

	private void mEyes()
	{
		if (clGameData.pGame.pDeathOver == false)
		{
			if (pAttackTime >= 1.2f)
			{
				pEyes.SetActive(true);
			}

			if ((pAttackTime > 0.2f) && (pAttackTime < 1.2f))
			{
				pEyes.SetActive(false);
			}
		}
		else
		{
			pEyesTime += pDeltaTime;
			if (pEyesTime > pEyesGate)
			{
				pEyesTime = 0.0f;
				pEyesGate = Random.Range(0.5f, 3.0f);

				pEyes.SetActive(!pEyes.activeSelf);
			}
		}
	}

	private void mAttack()
	{
		if (clGameData.pGame.pDeathOver == false)
		{
			if (pTransform.position.x < (clGameRefs.pCamera.pTransform.position.x + (clGameRefs.pCamera.pScript.pViewSize.pCurrent.pWidth / 2.0f)))
			{
				if (pTransform.position.x > clGameData.pRunner.pPosition.x)
				{
					pAttackTime += pDeltaTime;
					if (pAttackTime >= pAttackGate)
					{
						clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_SHOOT_DART);
						pAttackTime = 0.0f;
						pAttackGate = Random.Range(1.5f, 3.0f);

						mFireProjectile(pAttackPos);
					}
				}
			}
		}
	}

	private void Update()
	{
		if (pEnabled && !clGameData.pPaused)
		{
			pDeltaTime = Time.deltaTime;

			// Attack
			mAttack();

			// Eyes
			mEyes();
		}
	}
}
