/*
 * Streams level content into the scene as the camera advances. mGenerateScene pulls elements from
 * the pattern manager one by one, and while each lies within the camera's front reach it spawns
 * the element through the asset manager, instantiates a hunter directly, or skips a gated
 * collectable. Each platform spawned records pending vegetation in pVegCtrl. That vegetation is
 * built all at once when the next platform arrives, or one layer per call when generation stops
 * for lack of in-range elements. pOscillator holds per-category depth toggles shared by every
 * generator. Start must resolve the manager references before any generation, and afterwards
 * Update regenerates only while Building mode is set.
 */
using UnityEngine;

public class clSceneManager : MonoBehaviour {
	
	private enum enPrgCtrl{
		Null,
		Idle,
		Building,
	}
	
	/// <summary>
	/// Set to Idle at the end of Start; only Building makes Update call mGenerateScene each frame,
	/// and mModeBuilding is the only way into it.
	/// </summary>
	private enPrgCtrl pPrgCtrl;

	private bool 		pEnabled;
	private float 		pDeltaTime;
	/// <summary>
	/// Each field flips between 0 and a small offset every time an item of its category is placed,
	/// so consecutive items alternate between two depths.
	/// </summary>
	private stOscillator pOscillator;
	/// <summary>
	/// Pending vegetation for the last platform placed; its three flags are consumed in the order
	/// palmtrees, back, front.
	/// </summary>
	private stVegCtrl	pVegCtrl;
	private Transform	pCamera;

	private clPatternManager 	pPatternManager;
	private clAssetManager		pAssetManager;
	
	#region Platform Vegetation
	
	/// <summary>
	/// Queues all three vegetation layers for one platform and replaces any request still pending,
	/// so callers must flush the previous one first, as case 0 of mGenerateScene does.
	/// </summary>
	private void mSetPlatformVegetation(int aID, Vector3 aPosition){
		pVegCtrl.pEnabled = true;
		
		pVegCtrl.pPlatform.pID		 = aID;
		pVegCtrl.pPlatform.pPosition = aPosition;
		
		pVegCtrl.pPalmtrees	= true;
		pVegCtrl.pVegBack	= true;
		pVegCtrl.pVegFront	= true;
	}
	
	/// <summary>
	/// Builds at most one pending layer per call, in palmtree, back, front order, and clears
	/// pEnabled only after the front layer, so three calls finish a platform.
	/// </summary>
	private void mPlatformVegetation(){
		if(pVegCtrl.pEnabled){
			if(pVegCtrl.pPalmtrees){
				mGeneratorPalmtree(pVegCtrl.pPlatform.pID, pVegCtrl.pPlatform.pPosition);
				pVegCtrl.pPalmtrees = false;
			}else if(pVegCtrl.pVegBack){
				mGeneratorVegeBack(pVegCtrl.pPlatform.pID, pVegCtrl.pPlatform.pPosition);
				pVegCtrl.pVegBack = false;
			}else if(pVegCtrl.pVegFront){
				mGeneratorVegeFront(pVegCtrl.pPlatform.pID, pVegCtrl.pPlatform.pPosition);
				pVegCtrl.pVegFront = false;
				pVegCtrl.pEnabled  = false;
			}
		}
	}
	
	/// <summary>
	/// Places palmtrees on a platform using slot offsets that cJUNGLE_IN_PLATFORM_POSITIONS holds
	/// for the platform's ID, always under asset ID 100.
	/// </summary>
	private void mGeneratorPalmtree(int aPlatformID, Vector3 aPlatformPos){
		// A platform at exactly x 0 gets one fixed tree: type 5 at slot 4.
		if(aPlatformPos.x == 0){
			int 	TypeID 	 = 5;
			int		AssetID  = 100;
			int		UseSlot	 = 4;
			
			Vector3 Pos    = aPlatformPos;
			Pos.x 	 	  += clPalmtreeDefs.cJUNGLE_IN_PLATFORM_POSITIONS[aPlatformID].pPosition[UseSlot].x;
			Pos.y     	  += clPalmtreeDefs.cJUNGLE_IN_PLATFORM_POSITIONS[aPlatformID].pPosition[UseSlot].y;
			// Depth is 9 or 9.1 depending on the toggle; for example the first tree gets z 9, the
			// next z 9.1, then 9 again.
			Pos.z			= 9 + pOscillator.pPalmtrees;
			
			Vector3 Scl		= new Vector3(1, 1, 1);
			
			pOscillator.pPalmtrees = (pOscillator.pPalmtrees == 0) ? 0.1f : 0f;
			
			pAssetManager.mCreateAsset(AssetID, TypeID);
			pAssetManager.mSetAssetProperties(AssetID, TypeID, Pos, Scl, 0);
			pAssetManager.mSetAssetDefaults(AssetID, TypeID, 0, 0);
		}else{
			// Random.Range with int bounds excludes the upper bound, so Quantity is 1 or 2 and
			// selects table 0 or 1 of cJUNGLE_PLATFORM_SPOT.
			int Quantity = Random.Range(1, 3);
			
			if(Quantity > 0){
				int Index  = 0;
				int AssetID = 100;
				
				// Picks one row of the slot table for this quantity; column Row then gives each
				// tree's slot, so a two-tree layout comes from a single row.
				Index = Random.Range(0, clPalmtreeDefs.cJUNGLE_PLATFORM_SPOT[Quantity - 1].GetLength(0));
				
				for(int Row=0; Row < Quantity; Row++){
					int		TypeID 	 = Random.Range(0, 6);
					int		UseSlot	 = clPalmtreeDefs.cJUNGLE_PLATFORM_SPOT[Quantity - 1][Index, Row];
					
					Vector3 Pos    = aPlatformPos;
					Pos.x 	 	  += clPalmtreeDefs.cJUNGLE_IN_PLATFORM_POSITIONS[aPlatformID].pPosition[UseSlot].x;
					Pos.y     	  += clPalmtreeDefs.cJUNGLE_IN_PLATFORM_POSITIONS[aPlatformID].pPosition[UseSlot].y;
					Pos.z			= 9 + pOscillator.pPalmtrees;
					
					Vector3 Scl		= new Vector3(1, 1, 1);
					
					pOscillator.pPalmtrees = (pOscillator.pPalmtrees == 0) ? 0.1f : 0f;
					
					pAssetManager.mCreateAsset(AssetID, TypeID);
					pAssetManager.mSetAssetProperties(AssetID, TypeID, Pos, Scl, 0);
					pAssetManager.mSetAssetDefaults(AssetID, TypeID, 0, 0);
				}
			}
		}
	}
	
	/// <summary>
	/// Scatters up to 11 back-layer plants along the platform under asset ID 101, taking position
	/// and rotation from the platform's pot entry.
	/// </summary>
	private void mGeneratorVegeBack(int aPlatformID, Vector3 aPlatformPos){
		int		AssetID  = 101;		
		int 	TypeID 	 = 0;
		float	IncPos	 = 0;
		
		for(int Row=0; Row < 11; Row++){
			int Chance = Random.Range(0, 100);
			
			// Range(0,100) yields 0 to 99, so only 51 to 99 pass and each spot is filled with
			// probability 49 in 100.
			if(Chance > 50){
				TypeID 	 = Random.Range(0, 10);
				
				pOscillator.pVegetationBack = (pOscillator.pVegetationBack == 0) ? 0.3f : 0f;
				
				Vector3 	 Pos = aPlatformPos;
				Pos.x 	 	    += clVegetationBackDefs.cPLATFORM_POT_POSITIONS[aPlatformID].pPosition.x + IncPos;
				Pos.y     	    += clVegetationBackDefs.cPLATFORM_POT_POSITIONS[aPlatformID].pPosition.y;
				Pos.z			 = clVegetationBackDefs.cPLATFORM_POT_POSITIONS[aPlatformID].pPosition.z + pOscillator.pVegetationBack;
				
				Vector3 	 	 Scl = new Vector3(1, 1, 1);
				
				pAssetManager.mCreateAsset(AssetID, TypeID);
				
				// Platform IDs 4 and 5 shift each spot vertically by 0.26 per row, up or down; for
				// example row 3 on platform 4 sits 0.78 higher.
				if(aPlatformID == 4){
					Pos.y 	+= 0.26f * Row;
				}
				
				if(aPlatformID == 5){
					Pos.y 	-= 0.26f * Row;
				}
				
				Quaternion Rot = Quaternion.Euler(clVegetationBackDefs.cPLATFORM_POT_POSITIONS[aPlatformID].pRotation);
				
				pAssetManager.mSetAssetProperties(AssetID, TypeID, Pos, Scl, Rot);
			}
			
			// Spacing grows even for skipped spots, so spot n always sits 1.5 times n along x and
			// empty spots leave gaps.
			IncPos += 1.5f;
		}
	}
	
	/// <summary>
	/// Same scheme as the back layer with 8 spots, asset ID 102, three types, 1.7 spacing and a
	/// 0.30375 vertical step on IDs 4 and 5.
	/// </summary>
	private void mGeneratorVegeFront(int aPlatformID, Vector3 aPlatformPos){
		int		AssetID  = 102;	
		int 	TypeID 	 = 0;
		float	IncPos	 = 0;
		
		for(int Row=0; Row < 8; Row++){
			int Chance = Random.Range(0, 100);
			
			// Only 71 to 99 pass, so each front spot fills with probability 29 in 100.
			if(Chance > 70){
				TypeID 	 = Random.Range(0, 3);
				
				pOscillator.pVegetationFront = (pOscillator.pVegetationFront == 0) ? 0.3f : 0f;
				
				Vector3 	 Pos = aPlatformPos;
				Pos.x 	 	    += clVegetationFrontDefs.cPLATFORM_POT_POSITIONS[aPlatformID].pPosition.x + IncPos;
				Pos.y     	    += clVegetationFrontDefs.cPLATFORM_POT_POSITIONS[aPlatformID].pPosition.y;
				Pos.z			 = clVegetationFrontDefs.cPLATFORM_POT_POSITIONS[aPlatformID].pPosition.z + pOscillator.pVegetationFront;
				
				Vector3 	 	 Scl = new Vector3(1, 1, 1);
				
				pAssetManager.mCreateAsset(AssetID, TypeID);
				
				if(aPlatformID == 4){
					Pos.y 	+= 0.30375f * Row;
				}
				
				if(aPlatformID == 5){
					Pos.y 	-= 0.30375f * Row;
				}
				
				Quaternion Rot = Quaternion.Euler(clVegetationFrontDefs.cPLATFORM_POT_POSITIONS[aPlatformID].pRotation);
				
				pAssetManager.mSetAssetProperties(AssetID, TypeID, Pos, Scl, Rot);
			}
			
			IncPos += 1.7f;
		}
	}
	
	#endregion

	/// <summary>
	/// Advances the pattern once, then spawns consecutive elements until one lies beyond the
	/// camera's front reach or the pattern manager reports itself disabled.
	/// </summary>
	public void mGenerateScene(){
		pPatternManager.mProcess();
		
		while(true){
			if(pPatternManager.pEnabled){
				Vector3 Position = new Vector3(pPatternManager.pElement.pPosition.pX, pPatternManager.pElement.pPosition.pY, pPatternManager.pElement.pPosition.pZ);
				// When override is set, pNewPos replaces the element's stored position.
				if(pPatternManager.pOverride){
					Position = pPatternManager.pNewPos;
				}
				
				// For example, camera x 10 with a front aperture of 15 admits elements whose x
				// plus offset is at most 25; the first element that fails ends this call.
				if(pCamera.position.x + clGameRefs.pCamera.pScript.pAperture.pFront >= Position.x + (pPatternManager.pOffset.x)){
					int 	TypeID;
					int		AssetID;
					Vector3	Pos;
					Vector3	Scl;
					float	Angle = pPatternManager.pElement.pAngleZ;
					
					int     Behavior = pPatternManager.pElement.pBehavior;
					int     Shader = pPatternManager.pElement.pShader;					
					
					TypeID 	= pPatternManager.pElement.pType;
					AssetID = pPatternManager.pElement.pID;
					
					Pos.x   = Position.x + pPatternManager.pOffset.x;
					Pos.y   = Position.y + pPatternManager.pOffset.y;
					Pos.z   = Position.z;
					
					Scl.x   = pPatternManager.pElement.pScale.pX;
					Scl.y   = pPatternManager.pElement.pScale.pY;
					Scl.z   = pPatternManager.pElement.pScale.pZ;
					
					switch(TypeID){
						case 0: //Draghable
							pAssetManager.mCreateAsset(TypeID, AssetID);
							
							Pos.z += pOscillator.pPlatforms;
							pOscillator.pPlatforms = (pOscillator.pPlatforms == 0) ? 0.1f : 0f;
							
							pAssetManager.mSetAssetProperties(TypeID, AssetID, Pos, Scl, Angle);
							pAssetManager.mSetAssetColliders(TypeID, AssetID, false, true);
							
							// Flushes the previous platform's still-pending layers in one go,
							// before mSetPlatformVegetation overwrites the request with this
							// platform.
							if(pVegCtrl.pEnabled){
								if(pVegCtrl.pPalmtrees) mGeneratorPalmtree(pVegCtrl.pPlatform.pID, pVegCtrl.pPlatform.pPosition);
								if(pVegCtrl.pVegBack) mGeneratorVegeBack(pVegCtrl.pPlatform.pID, pVegCtrl.pPlatform.pPosition);
								if(pVegCtrl.pVegFront) mGeneratorVegeFront(pVegCtrl.pPlatform.pID, pVegCtrl.pPlatform.pPosition);
							}
							
							mSetPlatformVegetation(AssetID, Pos);
							
							pPatternManager.mSetMarkers(AssetID, Pos);
						break;
						
						case 5: //Hunter
							GameObject HunterObj = null;
							
							string HunterPath;
							HunterPath = clHunterDefs.cHUNTER_ASSET_PATH + clHunterDefs.cHUNTER_TYPES_DEF[AssetID].pAssetPath;
							
							// Hunters bypass the asset manager: the prefab is loaded by path,
							// instantiated, parented to the playfield folder for type 5 and
							// announced to the game manager.
							HunterObj = Instantiate(Resources.Load(HunterPath)) as GameObject;
							
							if(HunterObj != null){
								HunterObj.name 				= clHunterDefs.cHUNTER_TYPES_DEF[AssetID].pName;
								HunterObj.transform.parent 	= clGameRefs.pPlayfield.pScript.mGetParentFolder(TypeID);
								
								HunterObj.transform.position = Pos;
								HunterObj.transform.rotation = Quaternion.identity;
								// Rotation is reset first, so Angle acts as an absolute Z rotation
								// in degrees.
								HunterObj.transform.Rotate(new Vector3(0, 0, Angle));
								
								clGameRefs.pGameManager.mEventHunterCreate(ref HunterObj);
							}
						break;
						
						case 1: //Environment
							pAssetManager.mCreateAsset(TypeID, AssetID);
							
							pAssetManager.mSetAssetProperties(TypeID, AssetID, Pos, Scl, Angle);
							pAssetManager.mSetAssetColliders(TypeID, AssetID, true, true);
							pAssetManager.mSetAssetDefaults(TypeID, AssetID, Behavior, Shader);
						break;
						
						case 2: //Collectable
							// These breaks leave only the switch, and mNextEntry still runs, so a
							// gated collectable is dropped rather than retried later.
							if(clItemDefs.cINFO_DEF[AssetID].pEvent == 7 && !clGameData.pHunter.pIsCloseToRunner){
								break;
							}
							
							if(clItemDefs.cINFO_DEF[AssetID].pEvent == 8 && !clGameData.pHunter.pAlive){
								break;
							}
							
							// Collectable 2 placed left of the minimum view width is moved, unless
							// the aspect ratio lies between 1.3 and 1.4.
							if(AssetID == 2 && Pos.x < clGameRefs.pCamera.pScript.pViewSize.pMin.pWidth){
								if(clGameRefs.pCamera.pScript.pScreen.pAR > 1.3 && clGameRefs.pCamera.pScript.pScreen.pAR < 1.4){
								}else{
									float BoundingBox = clPalmtreeDefs.cJUNGLE_IN_PLATFORM_POSITIONS[1].pPosition[4].x;
									float HalfViewSize= clGameRefs.pCamera.pScript.pViewSize.pMed.pWidth / 2;
									// Sets x to the midpoint between platform 1's slot-4 x and
									// half the medium view width; for example 2 and 6 give 4.
									float Dif = (HalfViewSize - BoundingBox) / 2;
									
									Pos.x = BoundingBox + Dif;
								}
							}
							
							pAssetManager.mCreateAsset(TypeID, AssetID);
							
							pAssetManager.mSetAssetProperties(TypeID, AssetID, Pos, Scl, Angle);
							pAssetManager.mSetAssetColliders(TypeID, AssetID, true, true);
							pAssetManager.mSetAssetDefaults(TypeID, AssetID, Behavior, Shader);
						break;
						
						case 6: //Throwables
							pAssetManager.mCreateAsset(TypeID, AssetID);
							
							pAssetManager.mSetAssetProperties(TypeID, AssetID, Pos, Scl, Angle);
						break;
						
						case 3:	//Trigger
							pAssetManager.mCreateAsset(TypeID, AssetID);
							
							pAssetManager.mSetAssetProperties(TypeID, AssetID, Pos, Scl, Angle);
							pAssetManager.mSetAssetColliders(TypeID, AssetID, true, true);
							pAssetManager.mSetAssetDefaults(TypeID, AssetID, Behavior, Shader);
						break;

						case 4: //Parallax
							pAssetManager.mCreateAsset(TypeID, AssetID);
							
							pAssetManager.mSetAssetProperties(TypeID, AssetID, Pos, Scl, Angle);
							pAssetManager.mSetAssetColliders(TypeID, AssetID, true, true);
							pAssetManager.mSetAssetDefaults(TypeID, AssetID, Behavior, Shader);
							pAssetManager.mSetAssetMeshes(TypeID, AssetID, true);
						break;
					}
					
					// Runs after every element that was handled or skipped, including type IDs
					// that have no case.
					pPatternManager.mNextEntry();
				}else{
					// Nothing more is in range for this call, so the spare call builds one
					// vegetation layer.
					mPlatformVegetation();
					break;
				}
			}else{
				break;
			}
		}
	}
	
	public void mModeBuilding(){
		pPrgCtrl = enPrgCtrl.Building;
	}
	
	public void mEnabled(bool aEnable){
		pEnabled = aEnable;
	}
	
	// Use this for initialization
	void Start () {
		// Resolves the main camera and both managers before the first mGenerateScene call, which
		// dereferences all three.
		pCamera = Camera.main.transform;
		pPatternManager	= clGameRefs.pPatternManager.pScript;
		pAssetManager 	= clGameRefs.pAssetManager.pScript;
		
		mGenerateScene();
			
		pPrgCtrl = enPrgCtrl.Idle;
		pEnabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Pausing or calling mEnabled(false) halts generation without changing the mode.
		if(pEnabled && !clGameData.pPaused){
			pDeltaTime = Time.deltaTime;
			
			switch(pPrgCtrl){
				case enPrgCtrl.Idle: break;
				case enPrgCtrl.Building: mGenerateScene(); break;
			}
		}
	}
	
	/// <summary>
	/// Value type held in a field, so assignments through pVegCtrl change the field itself.
	/// </summary>
	public struct stVegCtrl{
		public bool pEnabled;
		
		public stVegPlatform pPlatform;
		
		public bool pPalmtrees;
		public bool pVegBack;
		public bool pVegFront;
	}
	
	public struct stVegPlatform{
		public Vector3 pPosition;
		public int pID;
	}
	
	public struct stOscillator{
		public float pPlatforms;
		public float pPalmtrees;
		public float pVegetationBack;
		public float pVegetationFront;
	}
	
	#region OUTSIDE
		/// <summary>
		/// Pass-throughs that let other scripts switch patterns without holding the pattern
		/// manager.
		/// </summary>
		public void mChangePatternAttackIndex(){
			pPatternManager.mChangePatternAttackIndex();
		}
		
		public void mChangePatternRun2Tutorial(){
			pPatternManager.mChangePatternRun2Tutorial();
		}
		
		public void mChangePatternRun2HeadStart(){
			pPatternManager.mChangePatternRun2HeadStart();
		}
	#endregion
}
