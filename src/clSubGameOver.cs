using System;
using UnityEngine;
using System.Linq;

public class clSubGameOver : clSubMenu {
	public struct stPitchList {
		public int type;
		public int productCategory;
		public int productID;
		public string iconName;

		public stPitchList(int prizeType, int productCategory, int productId, String iconName){
			this.type = prizeType;
			this.productCategory = productCategory;
			this.productID = productId;
			this.iconName = iconName;
		}
	}

	public enum enMode {
		Null = 0,
		GamePlay,
		OtherMenu
	}
	public static clSubGameOver.enMode pMode = enMode.Null;


		public const int DV_BEST_DISTANCE = 1;
		public const int DV_RUN_DISTANCE = 2;
		public const int DV_COINS_COLLECTED = 3;
		public const int DV_BOSS_BONUS = 4;
		public const int DV_SPECIAL_ITEM_BONUS = 5;
		public const int DV_RUNNER_ABILITY = 6;
		public const int DV_MISSION_BONUS = 7;
		public const int DV_TOTAL = 8;
		public const int DATA_FIELD_COUNT = 9;


		public const float OFFSCREEN_X_POS = 30.0f;

		private const int STATE_WAIT_STOP_MOVING = 0;
		private const int STATE_SETUP_NEXT_BANG_FIELD = 1;
		private const int STATE_BANG_FIELD = 2;
		private const int STATE_BANG_OVER = 30;
		private const int STATE_IDLE = 40;

		private const int INCREMENT_STEPS_PER_FIELD     = 10;
		private const float INCREMENT_DELAY_PER_STEP    = 0.016f;


		public clMenuPositionComponent pMainPivot;


		public Texture2D gameIconShare;
		public SpriteRenderer pPlayerPicture;

		public static stPitchList[] cPitchArray =
	{
		//#0
		new stPitchList( 0, 0, 0, "MM_ICO_HeadstartLv1"        ),
		new stPitchList( 0, 0, 1, "MM_ICO_HeadstartLv2" ),
		new stPitchList( 0, 0, 2, "MM_ICO_HeadstartLv3"        ),
		new stPitchList( 0, 0, 3, "MM_ICO_HeadstartLv4"        ),
		new stPitchList( 0, 0, 4, "MM_ICO_ConsumableCoinMagnet"),
		new stPitchList( 0, 0, 5, "MM_ICO_ConsumableCoinsX2"   ),
		//#1
		new stPitchList( 0, 0, 7, "MM_ICO_ConsumableImmuneFire" ),
		new stPitchList( 0, 0, 8, "MM_ICO_ConsumableImmuneWater" ),
		new stPitchList( 0, 0, 9, "MM_ICO_ConsumableImmuneTrip" ),
		new stPitchList( 0, 1, 1, "MM_ICO_ExtraCoinsx2Forever" ),
		//#2
		new stPitchList( 0, 2, 0, "MM_ICO_UpgradeCoinMagnet"   ),
		new stPitchList( 0, 2, 4, "MM_ICO_UpgradeFireRate"     ),
		new stPitchList( 0, 2, 3, "MM_ICO_UpgradeFirePower"    ),
		new stPitchList( 0, 2, 1, "MM_ICO_UpgradeTripRecover"  ),
		new stPitchList( 0, 2, 2, "MM_ICO_UpgradeHealth")
	};

		// Free Gifts
		public static double nextGiftTime = Time.time + 300;
		public const int cGIFT_INTERVAL_IN_SECONDS = 300;
		public static int[] cFREE_GIFT_STAR_AMOUNT = {300, 200, 100};
		public static int currentFreeGiftTurn = 0;

		public GameObject pFreeCoinsPivot;

		private int popupIncentivised_ID;

		public Transform freecoinsPositionPivot;
		public Transform playDefaultPositionPivot;
		public Transform playbuttonOffsetPositionPivot;


		public TextMesh[] pDataDesc;
		public TextMesh[] pDataValues;
		public SpriteRenderer[] pDataIcons;

		public TextMesh pPitchDesc;
		public SpriteRenderer pPitchIcon;
		int pitchIndex;

		public Transform playButtonTransform;

		public GameObject parSmallBang;
		public GameObject parMediumBang;
		public GameObject parAnchorScore;
		public GameObject parAnchorBestDist;
		public GameObject parAnchorRunDist;

			public int currentState;
			public int currentFieldIndex;

		int[] dataTargetValues;
		int[] dataBufferValues;
		int currentFieldIncrementAmmount;

		bool playerHasCollectedTheRewards;

		float incrementElapsedTime = 0.0f;

		bool soundCounterFlipState;

		bool freeCoinsButtonIsActive;

		public GameObject pGiftPivot;

		// Use this for initialization
		void Start () {
			// Free gift pivot should always start turned off.
			pGiftPivot.SetActive(false);

			// Free Coins pivot should always start deactivated.
			pFreeCoinsPivot.SetActive(false);
			freeCoinsButtonIsActive = false;

			playerHasCollectedTheRewards = false;

			dataTargetValues = new int[DATA_FIELD_COUNT];
			dataBufferValues = new int[DATA_FIELD_COUNT];

		   	DisplayFriensSocialComponent();

			dataTargetValues[DV_BEST_DISTANCE] = clGameRefs.pPlayer.mGetRunningDistanceBest();
			dataTargetValues[DV_COINS_COLLECTED] = clGameData.pCoins.pAmount;
			dataTargetValues[DV_BOSS_BONUS] = clGameData.pBonus.pBoss * 100;
			dataTargetValues[DV_SPECIAL_ITEM_BONUS] = clGameData.pBonus.pItems * INCREMENT_STEPS_PER_FIELD;
			dataTargetValues[DV_RUNNER_ABILITY] = clGameData.pBonus.pAbility * INCREMENT_STEPS_PER_FIELD;
			dataTargetValues[DV_MISSION_BONUS] = clMissionSystem.rewardAmmountForLastRun;
			dataTargetValues[DV_TOTAL] = dataTargetValues[DV_COINS_COLLECTED] + 
				dataTargetValues[DV_BOSS_BONUS] + 
				dataTargetValues[DV_SPECIAL_ITEM_BONUS] + 
				dataTargetValues[DV_RUNNER_ABILITY] + 
				dataTargetValues[DV_MISSION_BONUS];

			dataTargetValues[DV_RUN_DISTANCE] = clGameData.pDistance.pCurrent;

			
			// Generate the pitch
			GeneratePitch();

			// Reset all the value fields
			ResetValueFields();

			EvaluateFreeCoinsOpportunity();

			// State - SET
			currentState = STATE_WAIT_STOP_MOVING;	
		}

		void GeneratePitch()
		{
			pitchIndex = UnityEngine.Random.Range(0,cPitchArray.Length);
			switch(cPitchArray[pitchIndex].type){
				//shop
				case 0:
				{
					// Set text to the screen
					pPitchDesc.text = clGameRefs.pShop.mGetProductTip(cPitchArray[pitchIndex].productCategory,cPitchArray[pitchIndex].productID);
					// string size
					pPitchDesc.text = clAuxFunctions.mBoxStringAtCharCount(12,pPitchDesc.text);
					// set icon
					string icon_productName = clGameRefs.pShop.mGetProductImage(cPitchArray[pitchIndex].productCategory,cPitchArray[pitchIndex].productID);
					pPitchIcon.sprite = Resources.Load<Sprite>("MenuSystem/Sprites/StoreIcons/" + icon_productName );

					clGameRefs.pMenuManager.pScript.objectShredder.SingleRescueTextureByName(icon_productName);

				}
				break;
				default:
				{
					Debug.Log("Not implemented yet!");
				}
				break;

			}


		}

		void ResetValueFields()
		{
			for(int i = 0; i < (int) DATA_FIELD_COUNT; ++i)
			{
				// Only modify the ones that have references attached.
				if(pDataValues[i] == null)
					continue;

				dataBufferValues[i] = 0;
				if(i == DV_BEST_DISTANCE || i == DV_RUN_DISTANCE)
					pDataValues[i].text = "0m";
				else
					pDataValues[i].text = "0";
			}
		}

		void SnapValuesToTarget()
		{
			for(int i = 0; i < (int) DATA_FIELD_COUNT; ++i)
			{
				// Only modify the ones that have references attached.
				if(pDataValues[i] == null)
					continue;

				// Set the value text field to the target value
				pDataValues[i].text = clAuxFunctions.mFormatValue(dataTargetValues[i]);
				// If this is a distance field then add the distance unity at the end.
				if(i == DV_BEST_DISTANCE || i == DV_RUN_DISTANCE)
					pDataValues[i].text += "m";


				if(pDataDesc[i] != null)
				{
					clMenuScaler scr = pDataDesc[i].gameObject.GetComponent<clMenuScaler>();
					if(scr != null)
						scr.SetScaledOut();
				}

				// Just in case. Scale out the value text and the icon, if any.
				if(pDataValues[i].gameObject.GetComponent<clMenuScaler>() != null)
					pDataValues[i].gameObject.GetComponent<clMenuScaler>().SetScaledOut();
				if(pDataIcons[i] != null)
				{
					clMenuScaler scr = pDataIcons[i].gameObject.GetComponent<clMenuScaler>();
					if(scr != null)
						scr.SetScaledOut();
				}
					
			}

		}

		// Update is called once per frame
		void Update () {
			switch(currentState)
			{
				case STATE_WAIT_STOP_MOVING:
				{
					if(pMainPivot.IsIdle())
					{
						currentFieldIndex = 0;
						currentState++;
					}
				}
				break;
				case STATE_SETUP_NEXT_BANG_FIELD:
				{
					// Get the next field with value to show
					currentFieldIndex++;
					int loop_preventer = 0;

					while(true)
					{
						loop_preventer++;
						if(currentFieldIndex >= DATA_FIELD_COUNT)
							break;
						if(dataTargetValues[currentFieldIndex] != 0)
							break;

						currentFieldIndex++;

						if(loop_preventer > 500)
						{
							Debug.Log("WARNING: Loop prevent trigger! Something is wrong...");
							break;
						}
					}

					// If we have a valid field, set it up, otherwise end the sequence.
					if(currentFieldIndex < DATA_FIELD_COUNT)
					{
						// Scale in the description text, if any.
						clMenuScaler scr = pDataDesc[currentFieldIndex].gameObject.GetComponent<clMenuScaler>();
						if(scr != null)
							scr.ScaleIn(false);

						// Scale in the field value if any.
						scr = pDataValues[currentFieldIndex].gameObject.GetComponent<clMenuScaler>();
						if(scr != null)
							scr.ScaleIn(false);

						// Get the ammount by which the current field value is to be incremented.
						// Make sure it is at least 1 even if the target only has an integer part.
						currentFieldIncrementAmmount = dataTargetValues[currentFieldIndex] / INCREMENT_STEPS_PER_FIELD;
						if(currentFieldIncrementAmmount <= 0)
							currentFieldIncrementAmmount = 1;

						incrementElapsedTime = 0.0f;
						currentState = STATE_BANG_FIELD;
					}
					else
					{
						currentState = STATE_BANG_OVER;
					}
						

				}
				break;
				case STATE_BANG_FIELD:
				{
					// Tick the current value towards the target one.
					incrementElapsedTime += Time.deltaTime;
					if(incrementElapsedTime > INCREMENT_DELAY_PER_STEP)
					{
						if(soundCounterFlipState)
							clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_STATS_COUNTER);
						soundCounterFlipState = !soundCounterFlipState;

						incrementElapsedTime = 0.0f;

						dataBufferValues[currentFieldIndex] += currentFieldIncrementAmmount;
						if(dataBufferValues[currentFieldIndex] >= dataTargetValues[currentFieldIndex])
						{
							dataBufferValues[currentFieldIndex] = dataTargetValues[currentFieldIndex];

							// Scale out the description text, if any.
							clMenuScaler scr = pDataDesc[currentFieldIndex].gameObject.GetComponent<clMenuScaler>();
							if(scr != null)
								scr.ScaleOut(false);

							scr = pDataValues[currentFieldIndex].gameObject.GetComponent<clMenuScaler>();
							if(scr != null)
								scr.SetScaledOut();
							// Animate the icon one last time, if any.
							if(pDataIcons[currentFieldIndex] != null)
							{
								scr = pDataIcons[currentFieldIndex].gameObject.GetComponent<clMenuScaler>();
								if(scr != null)
									scr.ScaleIn(false);
							}

							currentState = STATE_SETUP_NEXT_BANG_FIELD;	
						}

						// Set the value text to the updated buffer
						pDataValues[currentFieldIndex].text = clAuxFunctions.mFormatValue(dataBufferValues[currentFieldIndex]);
						if(currentFieldIndex == DV_BEST_DISTANCE || currentFieldIndex == DV_RUN_DISTANCE)
							pDataValues[currentFieldIndex].text += "m";
					}				
				}
				break;
				case STATE_BANG_OVER:
				{
					if(!playerHasCollectedTheRewards)
					{
						playerHasCollectedTheRewards = true;

						// Give the reward money to the player.
						GivePlayerTheRewardMoney();

						clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_MENU_BANG);
						
						currentState = STATE_IDLE;	
					}
					
				}
				break;
				case STATE_IDLE:
				{

				}
				break;
			}

		}///end Update

		//animações do submenu - end game
		public override void SpringInComponents()
		{
			# if UNITY_IPHONE || UNITY_EDITOR 

			// set pivot start pos
			pMainPivot.ChangeHiddenPosition(new Vector3(-OFFSCREEN_X_POS,0,0));
						pMainPivot.SpringToShowingPosition(0);		

			#else
		
			pMainPivot.ChangeHiddenPosition(new Vector3(0,0,0));
						pMainPivot.SpringToShowingPosition(0);
			#endif

			clGameRefs.pMenuManager.pScript.pWallet.ShowPlusButton();
			clGameRefs.pMenuManager.pScript.pWallet.Show(0f);

			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_BUBBLE_IN);

		}
		
		public override void SpringOutComponents()
		{
			
			# if UNITY_IPHONE || UNITY_EDITOR 
			pMainPivot.ChangeHiddenPosition(new Vector3(OFFSCREEN_X_POS,0,0));
			pMainPivot.SpringToHiddenPosition(0);			
			#else
						pMainPivot.SpringToHiddenPosition(0);	
			#endif

			clGameRefs.pMenuManager.pScript.pWallet.Hide();
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_BUBBLE_OUT);
		}

		public override void RegisterObservers()
		{
			base.RegisterObservers();
			clNotificationCenter.AddObserver(this,"NTF_HOME_PRESSED");
			clNotificationCenter.AddObserver(this,"NTF_CHALLENGE_FRIENDS_PRESSED");
			clNotificationCenter.AddObserver(this,"NTF_VISIT_SHOP_PRESSED");
			clNotificationCenter.AddObserver(this,"NTF_CHANGE_RUNNERS_PRESSED");
			clNotificationCenter.AddObserver(this,"NTF_PLAY_GAME_PRESSED");

			clNotificationCenter.AddObserver(this,"NTF_PITCH_PRESSED");

			clNotificationCenter.AddObserver(this,"NTF_LEADERBOARD_BTN");
			clNotificationCenter.AddObserver(this,"NTF_SHARE_PRESSED");

			clNotificationCenter.AddObserver(this,"NTF_GIFT_BTN");

			clNotificationCenter.AddObserver(this,"NTF_FREE_COINS");

			clNotificationCenter.AddObserver(this,"NTF_INCENTIVISED_REWARD_COMPLETE");
			clNotificationCenter.AddObserver(this,"NTF_INCENTIVISED_VIDEO_AVAILABLE");
			clNotificationCenter.AddObserver(this,"NTF_INCENTIVISED_VIDEO_FAILED");
			clNotificationCenter.AddObserver(this,"NTF_INCENTIVISED_REWARD_INCOMPLETE");

			clNotificationCenter.AddObserver(this,"NTF_GIFT_POPUP_EXITED");

		}

		public override void UnRegisterObservers()
		{
			base.UnRegisterObservers();
			clNotificationCenter.RemoveObserver(this,"NTF_HOME_PRESSED");
			clNotificationCenter.RemoveObserver(this,"NTF_CHALLENGE_FRIENDS_PRESSED");
			clNotificationCenter.RemoveObserver(this,"NTF_VISIT_SHOP_PRESSED");
			clNotificationCenter.RemoveObserver(this,"NTF_CHANGE_RUNNERS_PRESSED");
			clNotificationCenter.RemoveObserver(this,"NTF_PLAY_GAME_PRESSED");

			clNotificationCenter.RemoveObserver(this,"NTF_PITCH_PRESSED");

			clNotificationCenter.RemoveObserver(this,"NTF_LEADERBOARD_BTN");
			clNotificationCenter.RemoveObserver(this,"NTF_SHARE_PRESSED");

			clNotificationCenter.RemoveObserver(this,"NTF_GIFT_BTN");

			clNotificationCenter.RemoveObserver(this,"NTF_FREE_COINS");
			
			clNotificationCenter.RemoveObserver(this,"NTF_INCENTIVISED_REWARD_COMPLETE");
			clNotificationCenter.RemoveObserver(this,"NTF_INCENTIVISED_VIDEO_AVAILABLE");
			clNotificationCenter.RemoveObserver(this,"NTF_INCENTIVISED_VIDEO_FAILED");
			clNotificationCenter.RemoveObserver(this,"NTF_INCENTIVISED_REWARD_INCOMPLETE");

			clNotificationCenter.RemoveObserver(this,"NTF_GIFT_POPUP_EXITED");
		}




		//------------------------------------------------------------------------------- PURCHASE CODES


		void ExecuteGift()
		{
			int reward = cFREE_GIFT_STAR_AMOUNT[currentFreeGiftTurn];
			clPopupEarnedStars.rewardAmount = reward;
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_EARNED_STARS,"congratulations!","you got","ok","NTF_GIFT_POPUP_EXITED");

			clGameRefs.pPlayer.mAddCoins(reward);
			clGameRefs.pProfileManager.mSaveData();

			playButtonTransform.position = playDefaultPositionPivot.position;

			if (currentFreeGiftTurn < cFREE_GIFT_STAR_AMOUNT.Length - 1)
				currentFreeGiftTurn++;

		}

		public void CutTheCrap()
		{
			if(!playerHasCollectedTheRewards)
			{
				playerHasCollectedTheRewards = true;
					
				// Snap all the values to the target ones
				// Give the reward money to the player.
				SnapValuesToTarget();
				GivePlayerTheRewardMoney();

				currentState = STATE_IDLE;	
			}
		}

		public void GivePlayerTheRewardMoney()
		{
			// Give the reward money to the player.
			if(dataTargetValues[DV_TOTAL] > 0)
			{
				clGameRefs.pPlayer.mAddCoins(dataTargetValues[DV_TOTAL]);
				clGameRefs.pProfileManager.mSaveData();

				// Play the wallet animation
				clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_WALLET_BANG");
			}
		}


		void EvaluateFreeCoinsOpportunity()
		{
			// Check if we can activate the Free Coins feature.
			if(clGameRefs.pAdManager.pEnableVideo)
			{
				ShowFreeCoinsVideoAd();
				return;
			}
			// Check if freebie is available
			// if so, display it.
		
			bool givingFreebie = false;
			if(Time.time > nextGiftTime)
			{
				givingFreebie = true;
				nextGiftTime = Time.time + cGIFT_INTERVAL_IN_SECONDS;
			}

			if(givingFreebie)
			{
				// Show gift deliver button
				pGiftPivot.SetActive(true);
				pGiftPivot.transform.position = freecoinsPositionPivot.position;

				// shift the play button
				playButtonTransform.position = playbuttonOffsetPositionPivot.position;
				
			}
			else
			{
				// Hide freebie button
				// Already hidden bcz of start()

				// Reset Play Button position
				playButtonTransform.position = playDefaultPositionPivot.position;
			}

		}


	

		void DisplayFriensSocialComponent()
		{	
		}


		

		void ShowFreeCoinsVideoAd()
		{
			freeCoinsButtonIsActive = true;

			pFreeCoinsPivot.transform.position = freecoinsPositionPivot.position;
			// shift the play button
			playButtonTransform.position = playbuttonOffsetPositionPivot.position;

			pFreeCoinsPivot.SetActive(true);
		}

		void HideFreeCoinsVideoAd()
		{
			freeCoinsButtonIsActive = false;

			// Reset Play Button position
			playButtonTransform.position = playDefaultPositionPivot.position;

			pFreeCoinsPivot.SetActive(false);
		}

		// Notifications from buttons
		public void NTF_GIFT_BTN()
		{
			CutTheCrap();
			
			pGiftPivot.SetActive(false);
		
			ExecuteGift();			

		}

		public void NTF_GIFT_POPUP_EXITED()
		{
			// Update coin and star counting
			clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_WALLET_BANG");
		}



		public void NTF_HOME_PRESSED()
		{	
			if(currentState != STATE_IDLE)
				CutTheCrap();
			
			clGameRefs.pGameManager.mEventInGameMenuBtHome();
		}
		public void NTF_CHALLENGE_FRIENDS_PRESSED()
		{
			if(currentState != STATE_IDLE)
				CutTheCrap();
			
			clGameRefs.pGameManager.mEventInGameMenuBtFriends();
		}
		public void NTF_VISIT_SHOP_PRESSED()
		{
			if(currentState != STATE_IDLE)
				CutTheCrap();
			
			clGameRefs.pGameManager.mEventInGameMenuBtStore();
		}
		public void NTF_CHANGE_RUNNERS_PRESSED()
		{
			if(currentState != STATE_IDLE)
				CutTheCrap();
			
			clGameRefs.pGameManager.mEventInGameMenuBtRunners();
		}
		public void NTF_PLAY_GAME_PRESSED()
		{
			if(currentState != STATE_IDLE)
				CutTheCrap();
			
			clGameRefs.pGameManager.mEventInGameMenuBtPlay();
		}


		public void NTF_PITCH_PRESSED()
		{
			if(currentState != STATE_IDLE)
				CutTheCrap();
	
			clGameRefs.pGameManager.mEventInGameMenuBtStore(	cPitchArray[pitchIndex].type,
			                                                cPitchArray[pitchIndex].productCategory,
			                                                cPitchArray[pitchIndex].productID);

		}


		public void NTF_LEADERBOARD_BTN()
		{
			clGameCenterWrapper.pInstance.mShowLeaderboard();
			Debug.Log("Called leaderboard");
		}

		public void NTF_SHARE_PRESSED()
		{
			CutTheCrap();

			string shareMsg = "OMG I just scored " + (Int32)clGameData.pDistance.pCurrent + " on Too Many Dangers!\nCan you beat my score?\n";
			shareMsg += "market://details?id=com.example.toomanydangers";

			clAndroidTools.ShareScreenshot(gameIconShare, shareMsg, String.Empty);

		}

		public void NTF_FREE_COINS()
		{
			if(!clAndroidTools.mIsConnected())
			{
				clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A,"Error",
				                                  "Please try again later...","OK",String.Empty);
				return;
			}



			CutTheCrap();
			HideFreeCoinsVideoAd();

			popupIncentivised_ID = clGameRefs.pMenuManager.pScript.pPopupManager
									.RequestPopupNoButtons(clPopupManager.POPUP_ID_NO_BUTTONS_SPINNER, "Free Coins", "Please wait...",String.Empty,false,0.0f);


			clGameRefs.pAdManager.mRequestVideo();
		}

		public void KillIncentivisedPopup()
		{
			// Destroy the popup
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestDismissPopUp(popupIncentivised_ID);
		}

		public void NTF_INCENTIVISED_VIDEO_AVAILABLE()
		{

			HideFreeCoinsVideoAd();
			clGameRefs.pAdManager.mShowVideo(); 
		}

		// Called when a free coins video was watched to the end
		public void NTF_INCENTIVISED_REWARD_COMPLETE()
		{
			KillIncentivisedPopup();
			
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A,"Congratulations!",
			                                  "your earned 500 coins!","OK",
			                                  "NTF_UPDATE_PLAYER_WALLET_BANG");

			// Reward User			
			clGameRefs.pPlayer.mAddCoins(500);
			clGameRefs.pProfileManager.mSaveData();
		}


		public void NTF_INCENTIVISED_VIDEO_FAILED()
		{
			KillIncentivisedPopup();
			
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(clPopupManager.POPUP_ID_OK_A,"Oops!",
			                                  "Please try again later...","OK",String.Empty);
		}
		
		public void NTF_INCENTIVISED_REWARD_INCOMPLETE()
		{
			
			KillIncentivisedPopup();

		}
}
