/*
 * Flies an enemy along a fixed sixteen-node waypoint path that starts at its spawn position. It
 * lifts the "Runner" object off the playfield partway along and sets it down again later. Update
 * calls mAbduction on every unpaused frame, and mAbduction always calls mMove first. When mMove
 * reaches certain waypoints it changes the action and sub-states, and mAbduction then carries them
 * out: beam on, reparent the cargo, beam off. Between pickup and drop, mDistanceCount writes a
 * capped head-start distance into shared game data and the GUI meter. Passing the last node raises
 * a mission event and deactivates the object.
 */
using UnityEngine;

public class clEnemy_H : clEnemy
{
	/// <summary>
	/// These values index cDISTANCE_FACTOR. mSetDistance chooses one of them from the game's
	/// head-start ID.
	/// </summary>
	private const int cDISTANCE_A						= 0;
	private const int cDISTANCE_B						= 1;
	private const int cDISTANCE_C						= 2;
	private const int cDISTANCE_D						= 3;

	/// <summary>
	/// These are the waypoint indices at which mMove switches particles, sound and states.
	/// GETCARGO_GETCARGO (7) and DROPCARGO_DROPCARGO (15) also bound the range of target nodes for
	/// which mDistanceCount runs: 7 inclusive to 15 exclusive.
	/// </summary>
	private const int cWAYPOINT_INDEX_GETCARGO_LIGHTBEAM_ON			= 5;
	private const int cWAYPOINT_INDEX_GETCARGO_GETCARGO			= 7;
	private const int cWAYPOINT_INDEX_DROPCARGO_LIGHTBEAM_ON		= 14;
	private const int cWAYPOINT_INDEX_DROPCARGO_DROPCARGO			= 15;

	/// <summary>
	/// mLightBeam switches on the literals 2 and 3, which equal cLIGHTBEAM_ON and cLIGHTBEAM_OFF.
	/// </summary>
	private const int cLIGHTBEAM_RESET					= 1;
	private const int cLIGHTBEAM_ON						= 2;
	private const int cLIGHTBEAM_OFF					= 3;

	/// <summary>
	/// A node counts as reached once the ship is within 0.1 units of it. This works because
	/// MoveTowards never overshoots its target.
	/// </summary>
	private const float cDISTANCE_TO_NEXT_NODE				= 0.1f;
	private const float cDEFAULT_NODE_SPEED					= 15.0f;

	private enPrgCtrl pPrgCtrl;
	private enActionCtrl pActionCtrl;
	private enGetCargoCtrl pGetCargoCtrl;
	private enDropCargoCtrl pDropCargoCtrl;

	/// <summary>
	/// These are the distance units added per second while counting, indexed by pDistance.pIndex.
	/// For example, factor 42 at 60 frames per second adds 0.7 per frame.
	/// </summary>
	private readonly float[] cDISTANCE_FACTOR =
	{
		42.0f,
		83.0f,
		166.0f,
		249.0f,
	};

	/// <summary>
	/// A path node holds a target position, a move speed in units per second for MoveTowards, and
	/// pLookSpeed. pLookSpeed is passed straight to RotateTowards as the maximum degrees per frame,
	/// not per second.
	/// </summary>
	public struct stPathNode
	{
		public Vector3 pPosition;
		public float pSpeed;
		public float pLookSpeed;

		public stPathNode (float aSpeed, float aLookSpeed, Vector3 aPosition)
		{
			pSpeed 		= aSpeed;
			pPosition 	= aPosition;
			pLookSpeed 	= aLookSpeed;
		}
	}

	private enum enPrgCtrl
	{
		Null		= 0,
		Abduction	= 1,
	}

	private enum enActionCtrl
	{
		Null		= 0,
		MoveIn		= 1,
		GetCargo	= 2,
		TransCargo	= 3,
		DropCargo	= 4,
		MoveOut		= 5,
	}

	private enum enGetCargoCtrl
	{
		Null			= 0,
		LightBeamOn		= 2,
		GetCargo		= 3,
		LightBeamOff		= 4,
	}

	private enum enDropCargoCtrl
	{
		Null			= 0,
		LightBeamOn		= 2,
		DropCargo		= 3,
		LightBeamOff		= 4,
	}

	/// <summary>
	/// pIndex is the node currently being approached. pPosition and pSpeed are copied from that
	/// node whenever the index changes.
	/// </summary>
	public struct stPath
	{
		public int pIndex;
		public Vector3 pPosition;
		public float pSpeed;
		public stPathNode[] pNodes;
	}

	/// <summary>
	/// pIndex is -1 until mSetDistance picks a factor. pCurrent accumulates fractional distance,
	/// and pValue is the cap reported to game data.
	/// </summary>
	public struct stDistance
	{
		public bool pEnabled;
		public int pIndex;
		public float pCurrent;
		public int pValue;
	}

	public struct stSound
	{
		public bool pLightBeam;
	}

	public Transform pLightBeam;
	public Transform pLightGround;
	public SpriteRenderer pEngine;

	/// <summary>
	/// This is the Runner's world position at pickup. mDropCargo restores its y and z from it.
	/// </summary>
	private Vector3 pCargoPos;

	private stDistance pDistance;
	private stPath pPath;
	private stSound pSound;

	public clEnemy_H ()
	{
	}

	/// <summary>
	/// mReset has to run before mInitialize. mReset rebuilds the path from the current position and
	/// clears the distance state, and mSetDistance then fills that state in.
	/// </summary>
	public override void mDefaults (int aType, int aID, int aBehavior, int aHUE)
	{
		pType						= aType;
		pID						= aID;
		pBehavior					= clEnemyDefs.cBEHAVIOUR_DEF[pID][aBehavior].pID;
		pHUE						= clEnemyDefs.cSHADER_DEF[aHUE].pID;

		mReset ();
		mKillAllParticles (true);

		mInitialize ();
		pEnabled = true;
	}

	public override void mReset ()
	{
		base.mReset ();

		// mSetPath takes the current transform position as node 0, so it has to run before
		// anything moves the ship.
		mSetPath ();
		mLightBeam (cLIGHTBEAM_OFF);

		pDistance.pEnabled	= false;
		pDistance.pIndex	= -1;
		pDistance.pCurrent	= 0.0f;

		pCargoPos = Vector3.zero;
	}

	private void mInitialize ()
	{
		switch (pBehavior)
		{
			// Only behavior ID 8 starts the abduction sequence. For any other behavior the control
			// states are left untouched.
			case 8:
				mSetDistance ();

				clGameRefs.pSoundManager.mPlaySound (105, true);
				mFireParticle ("UfoHeadStartNormalLights", Vector3.zero, true);

				pActionCtrl = enActionCtrl.MoveIn;
				pPrgCtrl = enPrgCtrl.Abduction;
			break;
		}
	}

	private void mSetPath ()
	{
		pPath.pNodes	= new stPathNode[16];
		int aIndex	= 0;

		// The first two legs get a speed proportional to the start's distance from x = 0. For
		// example, x = -18 gives 18 * 15 / 9 = 30.
		float aBestSpeed	= -pTransform.position.x * cDEFAULT_NODE_SPEED / 9.0f;

		// The trailing numbers are the node indices. Nodes 5, 7, 14 and 15 match the waypoint
		// constants that trigger state changes in mMove.
		pPath.pNodes[aIndex++] = new stPathNode (aBestSpeed, 12.0f, pTransform.position);	//	0
		pPath.pNodes[aIndex++] = new stPathNode (aBestSpeed, 12.0f, new Vector3 ( 0.0f, 7.5f, 2.5f));	//	1
		pPath.pNodes[aIndex++] = new stPathNode (14.0f, 12.0f, new Vector3 ( 6.0f, 7.0f, 2.5f));	//	2
		pPath.pNodes[aIndex++] = new stPathNode (12.0f, 12.0f, new Vector3 (17.4f, 6.5f, 2.5f));	//	3
		pPath.pNodes[aIndex++] = new stPathNode ( 8.0f,  3.0f, new Vector3 (20.0f, 6.6f, 2.5f));	//	4
		pPath.pNodes[aIndex++] = new stPathNode ( 8.0f,  1.0f, new Vector3 (23.5f, 6.5f, 2.5f));	//	5	-+--------------------
		pPath.pNodes[aIndex++] = new stPathNode ( 8.0f,  6.0f, new Vector3 (27.4f, 6.6f, 2.5f));	//	6
		pPath.pNodes[aIndex++] = new stPathNode (18.0f, 22.0f, new Vector3 (37.0f, 15.2f, 2.5f));	//	7
		pPath.pNodes[aIndex++] = new stPathNode (18.0f, 32.0f, new Vector3 (47.0f, 15.1f, 2.5f));	//	8
		pPath.pNodes[aIndex++] = new stPathNode (18.0f,  6.0f, new Vector3 (58.0f, 15.2f, 2.5f));	//	9
		pPath.pNodes[aIndex++] = new stPathNode (18.0f,  6.0f, new Vector3 (70.0f, 15.1f, 2.5f));	//	10
		pPath.pNodes[aIndex++] = new stPathNode (18.0f,  6.0f, new Vector3 (81.0f, 15.2f, 2.5f));	//	11
		pPath.pNodes[aIndex++] = new stPathNode (10.0f, 12.0f, new Vector3 (91.0f, 6.5f, 2.5f));	//	12
		pPath.pNodes[aIndex++] = new stPathNode (10.0f, 12.0f, new Vector3 (96.4f, 6.5f, 2.5f));	//	13
		pPath.pNodes[aIndex++] = new stPathNode (10.0f, 12.0f, new Vector3 (106.4f, 6.5f, 2.5f));	//	14	-+-------------------
		pPath.pNodes[aIndex++] = new stPathNode (14.0f, 12.0f, new Vector3 (121.0f,   15.0f, 2.5f));	//	15

		// Node 0 is the current position, so the first mMove is already within range and advances
		// straight to node 1.
		pPath.pIndex	= 0;
		pPath.pPosition	= pPath.pNodes[pPath.pIndex].pPosition;
		pPath.pSpeed	= pPath.pNodes[pPath.pIndex].pSpeed;

		pTransform.position = pPath.pPosition;
	}

	/// <summary>
	/// 2 shows both the ground light and the beam, 3 hides both, and any other value changes
	/// nothing.
	/// </summary>
	private void mLightBeam (int aCtrl)
	{
		switch (aCtrl)
		{
			case 2:
				pLightGround.gameObject.SetActive (true);
				pLightBeam.gameObject.SetActive (true);
			break;

			case 3:
				pLightGround.gameObject.SetActive (false);
				pLightBeam.gameObject.SetActive (false);
			break;
		}
	}

	private void mGetCargo ()
	{
		// Takes the Runner from folder 5, stores its world position, then parents it to the ship
		// at local z 100 so it travels along with the ship.
		GameObject aGameObject		= clGameRefs.pPlayfield.pScript.mGetGameObjectFromFolder (5, "Runner");

		pCargoPos		= aGameObject.transform.position;
		aGameObject.transform.parent	= pTransform;
		aGameObject.transform.localPosition = new Vector3 (0, 0, 100.0f);

		clGameRefs.pGameManager.mEventRunnerAbductionStart ();
	}

	private void mDropCargo ()
	{
		// Finds the Runner attached by mGetCargo and returns it to folder 5. It keeps the x it has
		// reached and restores its original y and z.
		GameObject aGameObject		= pTransform.FindChild ("Runner").gameObject;
		aGameObject.transform.parent	= clGameRefs.pPlayfield.pScript.mGetParentFolder (5);
		aGameObject.transform.position	= new Vector3 (aGameObject.transform.position.x, pCargoPos.y, pCargoPos.z);
		aGameObject.transform.rotation	= Quaternion.identity;

		clGameRefs.pGameManager.mEventRunnerAbductionEnd ();
	}

	private void mSetDistance ()
	{
		// Head-start IDs 3, 2, 1 and 0 map to decreasing factors and caps of 1500, 1000, 500 and
		// 250. Any other ID leaves pIndex at -1 from mReset, so no distance is counted.
		switch (clGameData.pGame.pHeadStart.pID)
		{
			case 3:
				pDistance.pIndex	= cDISTANCE_D;
				pDistance.pValue	= 1500;
			break;

			case 2:
				pDistance.pIndex	= cDISTANCE_C;
				pDistance.pValue	= 1000;
			break;

			case 1:
				pDistance.pIndex	= cDISTANCE_B;
				pDistance.pValue	= 500;
			break;

			case 0:
				pDistance.pIndex	= cDISTANCE_A;
				pDistance.pValue	= 250;
			break;
		}

		pDistance.pCurrent	= 0.0f;
		pDistance.pEnabled	= true;
	}

	private void mDistanceCount ()
	{
		// pPath.pIndex is the target node, so counting runs while the ship heads for nodes 7 to
		// 14: from the pickup approach until the drop node becomes the target.
		if (pDistance.pIndex > -1 && pPath.pIndex >= cWAYPOINT_INDEX_GETCARGO_GETCARGO && pPath.pIndex < cWAYPOINT_INDEX_DROPCARGO_DROPCARGO)
		{
			pDistance.pCurrent 			+= cDISTANCE_FACTOR[pDistance.pIndex] * pDeltaTime;

			int aDistance				= (int) pDistance.pCurrent;

			// The reported value is clamped to the cap. For example, with factor 83 and cap 500,
			// about 6.02 seconds reach 500, and the value stays at 500 from then on.
			clGameData.pDistance.pHeadStart		= (aDistance > pDistance.pValue ? pDistance.pValue : aDistance);
			clGameData.pDistance.pCurrent 		= clGameData.pDistance.pHeadStart;

			clGameRefs.pGameGUI.pScript.SetMeters (clGameData.pDistance.pCurrent);
		}
	}

	public void mMove ()
	{
		float aDistanceToTarget = Vector3.Distance (transform.position, pPath.pPosition);
		// When the target is reached, the index advances, and the switch runs that node's
		// particle, sound and state changes before the new target is loaded.
		if (aDistanceToTarget < cDISTANCE_TO_NEXT_NODE)
		{
			pPath.pIndex++;
			switch (pPath.pIndex)
			{
				case cWAYPOINT_INDEX_GETCARGO_LIGHTBEAM_ON:

					mKillAllParticles (true);
					mFireParticle ("UfoHeadStartAbductLights", Vector3.zero, true);
					mFireParticle ("UfoHeadStartBeam", Vector3.zero, true);
					clGameRefs.pSoundManager.mPlaySound (107, true);
					pActionCtrl		= enActionCtrl.GetCargo;
					pGetCargoCtrl 		= enGetCargoCtrl.LightBeamOn;

				break;

				case cWAYPOINT_INDEX_GETCARGO_GETCARGO:

					mKillAllParticles (true);
					mFireParticle ("UfoHeadStartNormalLights", Vector3.zero, true);
					mFireParticle ("UfoHeadStartBang", transform.position, false);
					clGameRefs.pSoundManager.mStopSound (107);
					pActionCtrl		= enActionCtrl.GetCargo;
					pGetCargoCtrl 		= enGetCargoCtrl.GetCargo;

				break;

				case cWAYPOINT_INDEX_DROPCARGO_LIGHTBEAM_ON:

					mKillAllParticles (true);
					mFireParticle ("UfoHeadStartAbductLights", Vector3.zero, true);
					mFireParticle ("UfoHeadStartBeam", Vector3.zero, true);
					clGameRefs.pSoundManager.mPlaySound (107, true);
					pActionCtrl		= enActionCtrl.DropCargo;
					pDropCargoCtrl		= enDropCargoCtrl.LightBeamOn;

				break;

				case cWAYPOINT_INDEX_DROPCARGO_DROPCARGO:

					mKillAllParticles (true);
					mFireParticle ("UfoHeadStartNormalLights", Vector3.zero, true);
					mFireParticle ("UfoHeadStartBang", transform.position, false);
					clGameRefs.pSoundManager.mStopSound (107);
					pActionCtrl		= enActionCtrl.DropCargo;
					pDropCargoCtrl		= enDropCargoCtrl.DropCargo;

				break;
			}

			// After node 15, the index is 16, which equals the array length. The method stops loop
			// sound 105 (started in mInitialize), raises mission event 38 and deactivates the
			// ship. The return avoids reading pNodes[16].
			if (pPath.pIndex >= pPath.pNodes.Length)
			{
				clMissionSystem.NotifyMissionEvent (38, 1, null);

				clGameRefs.pSoundManager.mStopSound (105);

				mKillAllParticles (true);
				pEnabled	= false;
				gameObject.SetActive (false);
				return;
			}

			pPath.pPosition	= pPath.pNodes[pPath.pIndex].pPosition;
			pPath.pSpeed	= pPath.pNodes[pPath.pIndex].pSpeed;
		}

		// Moves at most pSpeed * pDeltaTime toward the target.
		pTransform.position	= Vector3.MoveTowards (pTransform.position, pPath.pPosition, pPath.pSpeed * pDeltaTime);

		Vector3 aTowards	= pPath.pPosition - pTransform.position;
		if (aTowards != Vector3.zero)
		{
			// Only the z and w components of the look rotation are kept before turning at most
			// pLookSpeed degrees. The block is skipped at the target because LookRotation needs a
			// non-zero direction.
			Quaternion aRotation	= Quaternion.LookRotation (aTowards);
			aRotation.x		= 0.0f;
			aRotation.y		= 0.0f;

			pTransform.rotation	= Quaternion.RotateTowards (pTransform.rotation, aRotation, pPath.pNodes[pPath.pIndex].pLookSpeed);
		}
	}

	/// <summary>
	/// The outer switch is chosen before mMove runs. A state that mMove sets while in MoveIn (node
	/// 5) takes effect on the next frame. Inside GetCargo or DropCargo, a sub-state set by mMove is
	/// handled in the same frame. Each pickup and drop happens once, because the sub-state moves on
	/// immediately to LightBeamOff and then to Null.
	/// </summary>
	private void mAbduction ()
	{
		switch (pActionCtrl)
		{
			case enActionCtrl.MoveIn:

				mMove ();

			break;

			case enActionCtrl.GetCargo:

				mMove ();

				switch (pGetCargoCtrl)
				{
					case enGetCargoCtrl.LightBeamOn:

						mLightBeam (cLIGHTBEAM_ON);

					break;

					case enGetCargoCtrl.GetCargo:

						mGetCargo ();

						pGetCargoCtrl	= enGetCargoCtrl.LightBeamOff;

					break;

					case enGetCargoCtrl.LightBeamOff:

						mLightBeam (cLIGHTBEAM_OFF);

						pGetCargoCtrl	= enGetCargoCtrl.Null;
						pActionCtrl	= enActionCtrl.TransCargo;

					break;
				}
			break;

			case enActionCtrl.TransCargo:

				mMove ();

			break;

			case enActionCtrl.DropCargo:

				mMove ();

				switch (pDropCargoCtrl)
				{
					case enDropCargoCtrl.LightBeamOn:

						mLightBeam (cLIGHTBEAM_ON);

					break;

					case enDropCargoCtrl.DropCargo:

						mDropCargo ();
						pDropCargoCtrl	= enDropCargoCtrl.LightBeamOff;

					break;

					case enDropCargoCtrl.LightBeamOff:

						mLightBeam (cLIGHTBEAM_OFF);

						pDropCargoCtrl	= enDropCargoCtrl.Null;
						pActionCtrl	= enActionCtrl.MoveOut;

					break;
				}
			break;

			case enActionCtrl.MoveOut:

				mMove ();

			break;
		}

		// Distance counting runs after movement on every frame, in every action state.
		mDistanceCount ();
	}

	void Update ()
	{
		if (pEnabled == true && clGameData.pPaused == false)
		{
			// The frame delta is stored for mMove and mDistanceCount.
			pDeltaTime = Time.deltaTime;

			switch (pPrgCtrl)
			{
				case enPrgCtrl.Abduction:

					mAbduction();

				break;
			}
		}
	}

	private void OnDisable ()
	{
		// pEnabled is still true only when the object is deactivated before the path ends, because
		// the normal end clears it first. In that case the method clears particles and destroys a
		// Runner still attached to the ship.
		if (pEnabled)
		{
			mKillAllParticles (true);

			Transform aRunner	= pTransform.FindChild ("Runner");
			if (aRunner != null)
			{
				Destroy (aRunner.gameObject);
			}
		}
	}
}
