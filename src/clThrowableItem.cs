/*
 * Drives a thrown item through three timed phases measured from Start: pinned to a track height
 * under its spawning parent, flying forward on its own, then waiting before it destroys itself.
 * The timer keeps running across phases, so Move lasts 0.5 s and Destroy waits a further 1 s.
 */
using UnityEngine;

public class clThrowableItem : MonoBehaviour {
	
	#region Vars
	
	private enum enPrgCtrl{
		Null,
		RemoveParent,
		Move,
		Destroy,
	}
	
	private const float	cTIME_TO_REMOVE_PARENT = 0.5f;
	private const float	cTIME_TO_REST = 1f;
	private const float	cTIME_TO_DESTROY = 2f;

	private const float	cMOVE_SPEED = 8f;

	private const float cSTEP_POSITION_Y = 0.215f;
	/// <summary>
	/// Indexed by clGameData.pHunter.pStepNum, which must be 0, 1 or 2; the value adds to
	/// cMOVE_SPEED, giving 8, 9 or 10 units per second.
	/// </summary>
	private readonly float[] cMOVE_SPEED_HUNTER_STEP = new float[]{
		0f, 		//LOCK INDEX	
		1f,			//STEP 1
		2f,			//STEP 2
	};
	private const float cTRACK_POSITION_Y = -0.86f;

	private bool						pEnabled;
	private Transform					pTransform;
	private float						pDeltaTime;
	private enPrgCtrl 					pPrgCtrl;
	private bool						pPaused;

	private float						pTimeCount;
	
	private Transform					pParent;
	private float						pAdjustY;
	
	private float						pSpeed;
	
	#endregion
	
	// Use this for initialization
	void Awake () {
		pTransform	= transform;
	}
	
	// Use this for initialization
	void Start () {
		pParent = pTransform.parent;
		pSpeed = cMOVE_SPEED_HUNTER_STEP[clGameData.pHunter.pStepNum];

		pPrgCtrl = enPrgCtrl.RemoveParent;
		pEnabled  = true;
	}
	
	void Update(){
		if(pEnabled && !clGameData.pPaused){
			pDeltaTime = Time.deltaTime;
			
			pTimeCount += pDeltaTime;

			switch(pPrgCtrl){
				case enPrgCtrl.RemoveParent:
					// Height follows the parent's z; for example a parent z of 2 gives -0.86 +
					// 0.43 = -0.43.
					float DefaultY = cTRACK_POSITION_Y + pParent.position.z * cSTEP_POSITION_Y;
					pTransform.localPosition = new Vector3(pTransform.localPosition.x,
															DefaultY,
															pTransform.localPosition.z);
						
					if(pTimeCount >= cTIME_TO_REMOVE_PARENT){
						Vector3 Position  = transform.parent.position;
						
						Position += pTransform.localPosition;
						// Stores the offset from track height as the y target that the Move phase
						// eases toward.
						pAdjustY  = Position.y - DefaultY;
							
						pTransform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(2);
						pTransform.position = Position;
						
						pPrgCtrl = enPrgCtrl.Move;
					}
				break;
					
				case enPrgCtrl.Move:
					float MoveXOption = pTransform.position.x + (cMOVE_SPEED + pSpeed) * pDeltaTime;
					// Each unpaused frame closes 20 percent of the gap to pAdjustY, and of the z
					// gap to the hunter when one exists.
					float MoveYOption = Mathf.Lerp(pTransform.position.y, pAdjustY, 0.2f);
					float MoveZOption = pTransform.position.z;
					
					if(clGameRefs.pHunter != null){
						MoveZOption = Mathf.Lerp(pTransform.position.z, clGameRefs.pHunter.pTransform.position.z, 0.2f);
					}
					
					pTransform.position = new Vector3(MoveXOption, MoveYOption, MoveZOption);
						
					if(pTimeCount >= cTIME_TO_REST){
						pPrgCtrl = enPrgCtrl.Destroy;
					}
				break;
					
				case enPrgCtrl.Destroy:
					if(pTimeCount >= cTIME_TO_DESTROY){
						pPrgCtrl = enPrgCtrl.Null;
						Destroy(gameObject);
					}
				break;
			}
		}
	}
}
