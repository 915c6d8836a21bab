/*
 * Runs a daily prize spinner menu: Start loads or builds a nine-slot prize table for the current
 * day, shows its icons and arms the Go button. Pressing Go spends one token and starts a spin.
 * Update then steps a highlight around the slots, slowing down, and stops on slot spinCount %
 * PRIZE_COUNT. Collect applies that prize to the player or shop and saves the profile, and after a
 * fade the menu rearms for another spin. The table, its indexes, the reward clock and the rigging
 * flags are static, so they carry over when the menu is reopened in the same run. The table's date
 * and indexes are also kept on disk between runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class clSubDailyReward : clSubMenu
{
	// This is the table in which the rewards are listed.
	public struct stPrizesList
	{
		/// <summary>
		/// Holds one of the PRIZE_TYPE_* constants; it picks the branch in ApplyRewardToProfiles
		/// and whether LoadPrizes shows an amount under the icon.
		/// </summary>
		public int 		prizeType; 
		/// <summary>
		/// Holds VALUE_LOW, VALUE_MEDIUM or VALUE_HIGH, and LoadPrizes buckets rows by it. The
		/// token rows in cPrizeArray use the literals 0, 1 and 2, which equal those constants, so
		/// pack A counts as low, B as medium and C as high.
		/// </summary>
		public int 		relativeValue; 		

		public int		productCategory;	// Store Category or Pack Type
		public int		productID;			// Product ID
		public int		amount;				// Prize Amount
		public string 	iconName; 			// Icon File Name

		public stPrizesList( int prizeType, int relativeValue, int productCategory, int productId, int amount, string iconName)
		{
			this.prizeType			= prizeType;
			this.relativeValue		= relativeValue;
			this.productCategory	= productCategory;
			this.productID			= productId;
			this.amount				= amount;
			this.iconName			= iconName;
		}
	}
	
	// Ultimate rewards table
	public static stPrizesList[] cPrizeArray = new stPrizesList[]{
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_LOW, 		0, 	0, 		1, 		"MM_ICO_HeadstartLv1"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_LOW, 		0, 	4, 		1, 		"MM_ICO_ConsumableCoinMagnet"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_LOW, 		0, 	5, 		1, 		"MM_ICO_ConsumableCoinsX2"),
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_LOW, 		0, 	7, 		1, 		"MM_ICO_ConsumableImmuneFire"),
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_LOW, 		0, 	8, 		1, 		"MM_ICO_ConsumableImmuneWater"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_MEDIUM,	0, 	1, 		1, 		"MM_ICO_HeadstartLv2"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_MEDIUM,	0, 	9, 		1, 		"MM_ICO_ConsumableImmuneTrip"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_MEDIUM,	0,	10,		1, 		"MM_ICO_ConsumableRepellent"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_MEDIUM,	0,	11,		1, 		"MM_ICO_ConsumableNoEat"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_MEDIUM,	0,	12,		1, 		"MM_ICO_ConsumableIndestructibleCar"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_HIGH, 	0, 	2, 		1, 		"MM_ICO_HeadstartLv3"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_HIGH, 	0, 	3, 		1, 		"MM_ICO_HeadstartLv4"), 
		new stPrizesList( PRIZE_TYPE_STORE, 	VALUE_HIGH, 	0, 	13,		1, 		"MM_ICO_ConsumableMissionSkipPackA"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_LOW, 		0, 	0,		100, 	"MM_ICO_CoinPackA"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_LOW, 		0, 	0,		250, 	"MM_ICO_CoinPackA"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_LOW, 		0, 	0,		500, 	"MM_ICO_CoinPackA"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_MEDIUM, 	0, 	0,		1000, 	"MM_ICO_CoinPackB"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_MEDIUM, 	0, 	0, 		1500, 	"MM_ICO_CoinPackB"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_MEDIUM, 	0, 	0, 		2000, 	"MM_ICO_CoinPackB"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_MEDIUM, 	0, 	0, 		2500, 	"MM_ICO_CoinPackB"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_HIGH, 	0, 	0, 		10000, 	"MM_ICO_CoinPackC"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_HIGH, 	0, 	0, 		15000, 	"MM_ICO_CoinPackC"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_HIGH, 	0, 	0, 		20000, 	"MM_ICO_CoinPackC"), 
		new stPrizesList( PRIZE_TYPE_GOLD, 		VALUE_HIGH, 	0, 	0, 		30000, 	"MM_ICO_CoinPackC"), 
		new stPrizesList( PRIZE_TYPE_TOKEN,		0,				0,	0, 		1, 		"MM_ICO_TokenPackA"), 
		new stPrizesList( PRIZE_TYPE_TOKEN,		1,				0,	0, 		2, 		"MM_ICO_TokenPackB"), 
		new stPrizesList( PRIZE_TYPE_TOKEN,		2,				0,	0, 		3, 		"MM_ICO_TokenPackC")
	};


	/// <summary>
	/// The nine prizes in slot order for this session, rebuilt by LoadPrizes from prizeListIndexes.
	/// </summary>
	private static	stPrizesList[] prizeList = null;			// Használt prize lista (eltérhet)
	/// <summary>
	/// Set the first time a spin would land on a high-value slot; that spin is moved one slot on.
	/// The flag is not saved to disk, so it resets when the process restarts.
	/// </summary>
	private static	bool hasHighValuePrizeBeenAvoided 		= false;
	/// <summary>
	/// Set when a high-value landing is let through; after that, every high-value landing is moved
	/// one slot on.
	/// </summary>
	private static	bool hasHighValuePrizeBeenCollected 	= false;

	private const string cDATA_FILENAME = "dailyreward.dat";
	/// <summary>
	/// Only pRewardDate is used; it is written and read together with the indexes in the save file.
	/// </summary>
	public static clSubDailyReward.stProfilesData pProfilesData;


	////////////////////
	/// STATE MACHINE //
	////////////////////
	public const int PRIZE_TYPE_STORE 						= 0;
	public const int PRIZE_TYPE_GOLD 						= 1;
	public const int PRIZE_TYPE_TOKEN						= 2;
	public const int VALUE_LOW								= 0;
	public const int VALUE_MEDIUM							= 1;
	public const int VALUE_HIGH								= 2;
	public const int STATE_IDLE 							= 0;
	public const int STATE_SPINNING							= 1;
	public const int STATE_WAIT_USER_COLLECT				= 2;
	public const int STATE_CLOSE_WAIT						= 3;
	public const int STATE_DEAD								= 4;
	/// <summary>
	/// The Random.Range(0, 9) calls in LoadPrizes assume this value, and iconsArray,
	/// iconsArrayDescriptor and descriptorBaseArray need at least this many entries.
	/// </summary>
	public const int PRIZE_COUNT							= 9;
	private const float		ICON_SCALE_DEFAULT				= 0.55f;
	private const float		ICON_SCALE_SELECT				= 0.65f;
	////////////////////////////

	public clMenuPositionComponent 	pMainPivot;
	public clMenuTouchComponent		pBackButton;

	public clMenuPositionComponent 	backButtonPositionComponent;

	public	SpriteRenderer[] 	iconsArray;
	public	TextMesh[] 			iconsArrayDescriptor;
	public	SpriteRenderer[] 	descriptorBaseArray;

	public	SpriteRenderer		prizeSprite;

	public	clMenuTouchComponent btnGo;
	public	clMenuTouchComponent btnCollect;

	public	GameObject	pivotGo;
	public	GameObject	tokenCostPivot;

	public	GameObject	prizeDescriptor;
	public	TextMesh	prizeDescriptorText;

	public	GameObject	parPrizeBang;
	public	GameObject	parIconUnderBang;
	public	GameObject	parCollectGlitter;

	private	string		pFilePath;

	/// <summary>
	/// Holds one of the STATE_* constants; Update and the button handlers switch on it.
	/// </summary>
	public 	int		currentState;
	/// <summary>
	/// Row indexes into cPrizeArray for each slot; this is what the save file stores, not the
	/// prizes themselves.
	/// </summary>
	public 	static int[]	prizeListIndexes;

	public static	stRewardClock	pRewardClock;

	// Local scalers (performance.)
	private Sprite						defaultIconSprite;
	private float						elapsedTime;
	
	private clMenuScaler				btnGoScaler;
	private clMenuScaler				btnCollectScaler;
	private clMenuScaler				tokenCostScaler;
	private clMenuColorFader			prizeSpriteFader;
	private clMenuScaler				prizeSpriteScaler;
	private clMenuScaler				prizeDescriptorScaler;

	/// <summary>
	/// The slot currently highlighted. Once a spin ends it is the winning slot, and
	/// ApplyRewardToProfiles and the collect handler read it.
	/// </summary>
	public int 				prizeIndex;
	private int				previousPrizeIndex;
	private int				currentSpinIndex;
	/// <summary>
	/// The total number of highlight steps in the current spin; the spin stops when
	/// currentSpinIndex reaches it.
	/// </summary>
	private int				spinCount;
	private float			timePerSpin;
	private float			spinElaspedTime;
	private bool			soundCounterFlipState;
	/// <summary>
	/// Makes the day comparison in LoadPrizes happen only once per process, and only when a save
	/// file existed.
	/// </summary>
	private static bool		runOnlyOnce		= true;

	private void
	Start()
	{	
		// Captures the placeholder sprite before a win replaces it, so SetupReadyForSpin can put
		// it back.
		this.defaultIconSprite 	= this.prizeSprite.sprite;
		
		this.btnGoScaler 		= btnGo.gameObject.GetComponent<clMenuScaler>();
		this.btnCollectScaler 	= btnCollect.GetComponent<clMenuScaler>();
		this.tokenCostScaler	= tokenCostPivot.GetComponent<clMenuScaler>();
		
		this.prizeSpriteFader	= prizeSprite.gameObject.GetComponent<clMenuColorFader>();
		this.prizeSpriteScaler	= prizeSprite.gameObject.GetComponent<clMenuScaler>();

		this.prizeDescriptorScaler	= prizeDescriptor.gameObject.GetComponent<clMenuScaler>();
		
		currentSpinIndex 		= 0;
		prizeIndex 				= 0;

		// This components state are static so they have to be set before the start.
		this.btnGoScaler.SetScaledIn();			// Normal Menu entrance...
		this.btnCollectScaler.SetScaledOut();	// COLLECT Btn should be hidden at start...
		this.tokenCostScaler.SetScaledIn();
		this.btnCollect.SetInputEnabled( false );	// Only active when I want it.
		this.btnGo.SetInputEnabled(false);
		

		// Make descriptors invisible...
		for( int i=0; i<clSubDailyReward.PRIZE_COUNT; i++)
		{
			iconsArrayDescriptor[i].text = String.Empty;
			descriptorBaseArray[i].gameObject.SetActive(false);
		}
		
		this.prizeDescriptorScaler.SetScaledOut();
		prizeDescriptorText.text = String.Empty;
		
		
		// LoadPrizes must run before SetupReadyForSpin, because the icons and prizeList have to
		// exist before the Go button is enabled.
		LoadPrizes();	// Generate the randomized table
		// With true the widgets snap into place, with no animation or sound.
		SetupReadyForSpin( true );
	}

	private void
	SetupReadyForSpin(bool firstTime = false)
	{
		
		// Reset controls.		
		pBackButton.SetInputEnabled( true );
		// Restores the controls that FireSpin hid while a spin ran.
		backButtonPositionComponent.SpringToShowingPosition( 0.0f );

		clGameRefs.pMenuManager.pScript.pWallet.ShowPlusButton();
		clGameRefs.pMenuManager.pScript.pTokens.ShowPlusButton();

		btnGo.SetInputEnabled( true );

		// Restore the default prize sprite
		this.prizeSprite.sprite = defaultIconSprite;

		// Later rearms, reached from STATE_CLOSE_WAIT, animate back in and play a sound; the first
		// call snaps instead.
		if( firstTime == false )
		{
			btnGoScaler.ScaleIn(false);				// Normal Menu entrance...
			prizeSpriteFader.FadeIn(false);
			tokenCostScaler.ScaleIn(false);

			clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_BUBBLE_IN );
		}
		else
		{
			btnGoScaler.SetScaledIn();
			prizeSpriteFader.SetFadedIn();
			tokenCostScaler.SetScaledIn();
		}

		// Hides the enlarged prize image that the collect step scaled in.
		prizeSpriteScaler.SetScaledOut();	// Scale out prize image.

		for( int i=0; i<clSubDailyReward.PRIZE_COUNT; i++)
		{
			// Undoes the enlarged highlight left on the winning icon.
			iconsArray[i].gameObject.transform.localScale =  new Vector3(ICON_SCALE_DEFAULT, ICON_SCALE_DEFAULT, 1.0f);
		}

		this.currentState	 		= clSubDailyReward.STATE_IDLE;	// Reset state machine.
	}


	////
	private void
	FireSpin()
	{
		// Disables the back button and hides it and the wallet and token plus buttons, so none of
		// them can be used while spinning or before collecting. SetupReadyForSpin brings them
		// back.
		pBackButton.SetInputEnabled( false );
		backButtonPositionComponent.SpringToHiddenPosition( 0.0f );

		clGameRefs.pMenuManager.pScript.pWallet.HidePlusButton();
		clGameRefs.pMenuManager.pScript.pTokens.HidePlusButton();

		btnGo.SetInputEnabled(false);
		btnGoScaler.ScaleOut(false);
		tokenCostScaler.ScaleOut(false);

		currentSpinIndex 		= 0;
		// The integer Random.Range excludes its upper bound, so spinCount is 40 to 49. The spin
		// ends on slot spinCount % 9; for example, 43 ends on slot 7.
		spinCount				= 30 + UnityEngine.Random.Range(10, 20);	// 40-50 icon changes rounds...
		int endIndex 			= spinCount % clSubDailyReward.PRIZE_COUNT;
		

		// Do rigged outcome.
		if(prizeList[endIndex].relativeValue == clSubDailyReward.VALUE_HIGH)
		{
			// First pass
			if( !clSubDailyReward.hasHighValuePrizeBeenAvoided)
			{
				clSubDailyReward.hasHighValuePrizeBeenAvoided = true;
				spinCount++;												// This will force an other index.
			}
			// Second pass
			else if( clSubDailyReward.hasHighValuePrizeBeenCollected == false)
			{
				clSubDailyReward.hasHighValuePrizeBeenCollected = true;
			}
			// 3rd pass
			else
			{
				spinCount++;												// This will force an other index.
			}

		}

		// The base time that Update divides by the number of steps left, which gives the slowdown.
		timePerSpin				= 1.0f;
		spinElaspedTime			= 0.0f;
		// Every spin starts from slot 0, which is why the final slot depends only on spinCount.
		prizeIndex 				= 0;
		previousPrizeIndex 		= 0;
		this.currentState 		= STATE_SPINNING;

	}

	
	/// <summary>
	/// Builds a random permutation by repeatedly drawing a random remaining element from a copy and
	/// appending it. An empty list stays empty.
	/// </summary>
	public static void ListShuffle( ref List<int> theList)
	{
		List<int> workingList = new List<int>( theList );	// Make a copy of the original list.

		theList.Clear();									// Clear dest list...
		while( workingList.Count > 0)							// repeat..
		{
			int theValue = UnityEngine.Random.Range(0, workingList.Count);		// Get random index
			theList.Add( workingList[theValue] );					// Insert into list.
			workingList.RemoveAt( theValue );						// Remove from wks list.
		}
	}
	
	/// <summary>
	/// Stamps the clock with the current local time on its first call in a process; later calls
	/// leave it alone, so pDate stays the start time for the whole run.
	/// </summary>
	private void
	mSetRewardClock()
	{
		// Clock first time setup
		if( pRewardClock.pEnabled == false)
		{
			pRewardClock.pDate 		= System.DateTime.Now;			
			pRewardClock.pOffset	= 0;
			pRewardClock.pEnabled	= true;
			pRewardClock.pMismatch	= false;
		}
	}
	
	
	private void
	LoadPrizes()
	{
		// Setup Prize List.
		prizeList 			= new stPrizesList[clSubDailyReward.PRIZE_COUNT];		// The list we will use in this session of the game.
		prizeListIndexes 	= new int[clSubDailyReward.PRIZE_COUNT];					// Stores the config to disk for persistence.
		bool forceRegenerationForFirstTimeUsage			= false;
        
		// The save path ends up as the application save directory followed by dailyreward.dat.
		pFilePath 			= clAuxFunctions.mGetApplicationSavePath() + cDATA_FILENAME;

		if ( File.Exists (pFilePath))
		{
			Debug.Log("loading reward indexes");
			// Fills pProfilesData.pRewardDate and prizeListIndexes from the file. If reading
			// throws, the entries not yet read stay 0, which is row 0 of cPrizeArray.
			mLoadData();		// Load prize indexes where date matches
		}
		else
		{
			Debug.Log ("First time force generate reward indexes");
			forceRegenerationForFirstTimeUsage = true;
		}

		mSetRewardClock();

		// Compares only the calendar day. A table stored late on one day and a clock read early
		// the next day differ, so the table is regenerated.
		if( clSubDailyReward.runOnlyOnce && forceRegenerationForFirstTimeUsage == false)
		{
			clSubDailyReward.runOnlyOnce	= false;
			
			if( (pProfilesData.pRewardDate.Year 	!= pRewardClock.pDate.Year) ||
			    (pProfilesData.pRewardDate.Month 	!= pRewardClock.pDate.Month) ||
			    (pProfilesData.pRewardDate.Day 		!= pRewardClock.pDate.Day))
			{
				Debug.Log("DailyReward.ProfileDate:" + pProfilesData.pRewardDate.Year + " " + pProfilesData.pRewardDate.Month + " " + pProfilesData.pRewardDate.Day);
				Debug.Log("DailyReward.RewardDate:" + pRewardClock.pDate.Year + " " + pRewardClock.pDate.Month + " " + pRewardClock.pDate.Day);
				pRewardClock.pMismatch = true;
			}		
		}

		// pMismatch is not cleared after a table is generated, so once it is set, each later
		// LoadPrizes in the same process builds a new table too.
		if (pRewardClock.pMismatch || forceRegenerationForFirstTimeUsage)
		{
			Debug.Log("DailyReward.ClockMismatch: " + pRewardClock.pMismatch);		
			// Generate Random List
			List<int> lowList 	= new List<int>();			// The indexes of the low values are here...
			for(int i=0; i<clSubDailyReward.cPrizeArray.Length; i++)
			{
				if(clSubDailyReward.cPrizeArray[i].relativeValue == clSubDailyReward.VALUE_LOW)
				{
					lowList.Add(i);
				}
			}

			
			List<int> mediumList 	= new List<int>();		// The indexes of the medium values are here...
			for(int i=0; i<clSubDailyReward.cPrizeArray.Length; i++)
			{
				if(clSubDailyReward.cPrizeArray[i].relativeValue == clSubDailyReward.VALUE_MEDIUM)
				{
					mediumList.Add(i);
				}
			}
			
			List<int> highList 		= new List<int>();			// The indexes of the high values are here...
			for(int i=0; i<clSubDailyReward.cPrizeArray.Length; i++)
			{
				if(clSubDailyReward.cPrizeArray[i].relativeValue == clSubDailyReward.VALUE_HIGH)
				{
					highList.Add(i);
				}
			}
			

			ListShuffle(ref lowList);		// Shuffle them.
			ListShuffle(ref mediumList);
			ListShuffle(ref highList);		
			
			// Put the Low values into all indexes...
			for(int i=0; i<clSubDailyReward.PRIZE_COUNT; i++)
			{
				// This reads lowList[0] to lowList[8], so cPrizeArray needs at least nine low
				// rows. It has exactly nine (five store, three gold and token pack A), so every
				// low prize appears once, in shuffled order.
				prizeListIndexes[i] = lowList[i];
			}

			// Select 3 random spots.. 
			int spotOne 	= UnityEngine.Random.Range(0, 9);
			int spotTwo		= UnityEngine.Random.Range(0, 9);
			while (spotTwo == spotOne) { spotTwo = UnityEngine.Random.Range(0, 9); }
			int spotThree 	= UnityEngine.Random.Range(0, 9);
			while( spotThree == spotOne || spotThree == spotTwo  ) { spotThree = UnityEngine.Random.Range(0, 9); }
			
			// Put the medium and highest values into the randomly selected indexes..
			prizeListIndexes[spotOne] 		= mediumList[0];
			prizeListIndexes[spotTwo] 		= mediumList[1];
			prizeListIndexes[spotThree] 	= highList[0];
			
			// The table is stamped with the clock's date, so the next process start compares
			// against this day.
			pProfilesData.pRewardDate = pRewardClock.pDate;
			Debug.Log("Generated prize list!");
			Debug.Log("saving reward indexes");
			// The file is written only when a table is generated; reused tables are not rewritten.
			mSaveData();	// Save the new indexes of this day.
		}
		else
		{
			Debug.Log ("Reusing prize list");
		}

		// Apply the prize indexes
		for(int i=0; i<clSubDailyReward.PRIZE_COUNT; i++)
		{
			// The struct values are copied out of cPrizeArray, so this assumes every stored index
			// is within its bounds.
			prizeList[i] = clSubDailyReward.cPrizeArray[prizeListIndexes[i]];
		}		


		// Update UI elements to make the list visible...
		for(int i=0; i<clSubDailyReward.PRIZE_COUNT; i++)
		{
			// Assign texture icons...
			iconsArray[i].sprite 	= Resources.Load<Sprite>("MenuSystem/Sprites/StoreIcons/" + prizeList[i].iconName);
			
			// Update descriptors and icons...			
			switch(prizeList[i].prizeType)
			{
			// Store prizes show no amount, and their descriptor base keeps the hidden state Start
			// gave it.
			case clSubDailyReward.PRIZE_TYPE_STORE: iconsArrayDescriptor[i].text = String.Empty; break;
			case clSubDailyReward.PRIZE_TYPE_GOLD:  iconsArrayDescriptor[i].text = clAuxFunctions.mFormatValue(prizeList[i].amount); descriptorBaseArray[i].gameObject.SetActive(true); break;
			case clSubDailyReward.PRIZE_TYPE_TOKEN:	iconsArrayDescriptor[i].text = clAuxFunctions.mFormatValue(prizeList[i].amount); descriptorBaseArray[i].gameObject.SetActive(true); break;
			default: break;
			}
			
			// Error Detection...
			if((iconsArray[i].sprite == null) )
			{
				Debug.Log("WARNING: sprite not found on load for prize with index:"+ i);
			}
		}		
	}
		
	// WRITING TO PROFILE.
	private void
	ApplyRewardToProfiles()
	{

		// Reads the slot in prizeIndex, so it must run only after a spin has finished. Store
		// prizes go through mSetProductStock with the row's category, product ID and amount; gold
		// and token prizes add to the player's balance and bump the wallet display.
		switch(prizeList[prizeIndex].prizeType)
		{
		case clSubDailyReward.PRIZE_TYPE_STORE:
			clGameRefs.pShop.mSetProductStock(prizeList[prizeIndex].productCategory, prizeList[prizeIndex].productID, prizeList[prizeIndex].amount); break;
			
		case clSubDailyReward.PRIZE_TYPE_GOLD:
			clGameRefs.pPlayer.mAddCoins(prizeList[prizeIndex].amount);
			// WALLET
			clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_WALLET_BANG");
			break;
			
		case clSubDailyReward.PRIZE_TYPE_TOKEN:
			clGameRefs.pPlayer.mAddTokens(prizeList[prizeIndex].amount);
			// WALLET
			clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_TOKENS_BANG");
			break;
			
		default: break;
		};
		// Saves the profile straight away, so the reward is stored even if the app closes during
		// the closing animation.
		clGameRefs.pProfileManager.mSaveData();
	}
	
	private void
	Update()
	{
		switch(this.currentState)
		{
		case STATE_IDLE:
			break;
			
		case STATE_SPINNING:
			spinElaspedTime += Time.deltaTime;
			
			// If we are in the final stretch, lower the speed of the rotation...
			float tempTime = this.timePerSpin / (spinCount - currentSpinIndex + 1);			 

			if( tempTime < 0.032f)	// 2 frames
			{
				tempTime = 0.032f;
			}

			if(spinElaspedTime >= tempTime)
			{
				currentSpinIndex++;
				spinElaspedTime = 0.0f;
				previousPrizeIndex = prizeIndex;
				// The highlight wraps around the nine slots, so a spin of 40 or more steps goes
				// round at least four times.
				prizeIndex = currentSpinIndex % clSubDailyReward.PRIZE_COUNT;

				/////
				// Descriptors two-phased...
				iconsArray[previousPrizeIndex].gameObject.transform.localScale =  new Vector3(ICON_SCALE_DEFAULT, ICON_SCALE_DEFAULT, 1.0f);
				iconsArray[prizeIndex].gameObject.transform.localScale =  new Vector3(ICON_SCALE_SELECT, ICON_SCALE_SELECT, 1.0f);
				
				// Each step spawns a particle at the newly highlighted icon, parented under the
				// same playfield folder used by the other effects in this file.
				GameObject parFXRef		= (GameObject)GameObject.Instantiate( parIconUnderBang, iconsArray[prizeIndex].gameObject.transform.position, Quaternion.identity);
				parFXRef.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105).transform;
				
				clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_DR_COUNTER );
			}
			
			// Check if we are finished with the animation...
			if( currentSpinIndex >= spinCount )
			{
				btnCollectScaler.ScaleIn(false);
				btnCollect.SetInputEnabled(true);
				
				// Descriptor bases are switched on only for gold and token prizes, so store prizes
				// show no amount text.
				if( descriptorBaseArray[prizeIndex].gameObject.activeSelf )	// Only enable descriptors if the prize has one
				{
					prizeDescriptorScaler.ScaleIn(false);
					prizeDescriptorText.text = this.iconsArrayDescriptor[prizeIndex].text;
				}
				
				// Set btn to end state
				this.prizeSprite.sprite = this.iconsArray[prizeIndex].sprite; 	// Assign sprite
				
				GameObject parFXRef		= (GameObject)GameObject.Instantiate( parPrizeBang, this.prizeSprite.transform.position, Quaternion.identity);
				parFXRef.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105).transform;
				
				// The back button stays disabled here, so the shown prize waits for the collect
				// button.
				currentState = STATE_WAIT_USER_COLLECT;
				clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_DR_BANG );
			}
			break;
			
		case STATE_WAIT_USER_COLLECT:
			break;
			
		case STATE_CLOSE_WAIT:
			elapsedTime += Time.deltaTime;
			
			// Waits at least one second and for the prize fade to finish before rearming, so
			// SetupReadyForSpin does not start its fade-in over the running fade-out.
			if( elapsedTime >= 1.0f && prizeSpriteFader.IsIdle())
			{
				SetupReadyForSpin();
			}
			
			break;
			
		// Set by the back handler; from then on this menu does nothing per frame.
		case STATE_DEAD:
			break;
			
		default:
			Debug.Log("ERROR: Unexpected State");
			break;
		};
		
		
		
	}
	
	public override void
	SpringInComponents()
	{
		// Show the Menu...
		this.pMainPivot.SpringToShowingPosition( 0.0f );
		
		// Show wallet..
		clGameRefs.pMenuManager.pScript.pWallet.ShowPlusButton();
		// Shows the wallet and token counters with no delay, alongside the menu.
		clGameRefs.pMenuManager.pScript.pWallet.Show(0.0f);		// Update and Show..
		
		clGameRefs.pMenuManager.pScript.pTokens.ShowPlusButton();
		clGameRefs.pMenuManager.pScript.pTokens.Show(0.0f);	
		
		// Show Shadow
		this.AttachShadow();
		
		clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_WHOOSH_OUT );
	}
	
	
	public override void
	SpringOutComponents()
	{
		this.pMainPivot.SpringToHiddenPosition( 0.0f );
		
		// Hide wallet..
		clGameRefs.pMenuManager.pScript.pWallet.Hide();
		clGameRefs.pMenuManager.pScript.pTokens.Hide();
		
		
		// Hide Shadow
		this.RemoveShadow();
	}
	
	
	public override void 
	RegisterObservers()
	{	
		base.RegisterObservers();
		// Each notification name matches a public handler method of the same name further down.
		clNotificationCenter.AddObserver(this, "NTF_GO_BTN_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_COLLECCT_BTN_PRESSED");
		clNotificationCenter.AddObserver(this, "NTF_BACK_BTN_PRESSED");	
		
	}
	
	public override void 
	UnRegisterObservers()
	{
		base.UnRegisterObservers();
		// Removes the same three names that RegisterObservers added.
		clNotificationCenter.RemoveObserver(this, "NTF_GO_BTN_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_COLLECCT_BTN_PRESSED");
		clNotificationCenter.RemoveObserver(this, "NTF_BACK_BTN_PRESSED");	
	}
	
	public struct stProfilesData
	{
		/// <summary>
		/// LoadPrizes sets this when it generates a table, and mLoadData reads it back from the
		/// file; LoadPrizes compares its calendar day with the clock.
		/// </summary>
		public DateTime pRewardDate;	// Date when last time claimed.
	}
	
	public struct stRewardClock
	{
		/// <summary>
		/// False until mSetRewardClock first runs in a process.
		/// </summary>
		public bool 		pEnabled;
		public DateTime		pDate;
		public int	 		pOffset;
		/// <summary>
		/// Set when the stored table's day differs from the clock's day; it makes LoadPrizes
		/// regenerate the table.
		/// </summary>
		public bool 		pMismatch;
	}
	
	// Datapersistence
	private void
	mLoadData()
	{
		// Expects the layout that mSaveData writes: one Int64 of DateTime ticks, then PRIZE_COUNT
		// Int32 slot indexes.
		FileStream theFile   		= null;
		try
		{
			theFile   		= new FileStream (pFilePath, FileMode.Open);
			BinaryReader theReader 		= new BinaryReader(theFile);
			
			if (theReader  != null)
			{
				// Reading profiles data
				pProfilesData.pRewardDate = new DateTime(theReader.ReadInt64());			// read 64bit long from file (dateTime)

				for(int i=0; i<clSubDailyReward.PRIZE_COUNT; i++)
				{
					prizeListIndexes[i] = theReader.ReadInt32();
				}
			}
			theReader.Close();
			theFile.Close();
		}
		catch (Exception exc)
		{
			Debug.Log("clSubDailyReward::mLoadData -> Exception: " + exc.ToString());
		}
		finally
		{
			// Closes the stream even when reading threw before the Close calls above.
			if (theFile != null)
			{
				theFile.Close();
			}
		}
		
	}
	
	private void
	mSaveData()
	{
		try
		{
			// FileMode.Create replaces any earlier file, so only the latest table and date are
			// kept.
			FileStream theFile = new FileStream(pFilePath, FileMode.Create);
			BinaryWriter theWriter = new BinaryWriter(theFile);
			
			if (theWriter != null)
			{
				// Saving profiles data
				theWriter.Write (pProfilesData.pRewardDate.Ticks);			// write 64bit long to file (dateTime)
				
				for(int i=0; i<clSubDailyReward.PRIZE_COUNT; i++)
				{
					theWriter.Write(prizeListIndexes[i]);
				}
			}
			theWriter.Close();
			theFile.Close();
		}
		catch (Exception exc)
		{
			Debug.Log("clSubDailyReward::mSaveData -> Exception: " + exc.ToString());
		}
	}
	
	///////////////
	/// OBSERVERS
	public void NTF_GO_BTN_PRESSED()
	{
		// Spinning costs one token, taken before the spin starts. With no tokens left, the handler
		// asks for the token pack popup and the state stays idle.
		if( clSubDailyReward.STATE_IDLE == this.currentState)
		{
			int playerTokens = clGameRefs.pPlayer.mGetTokens();
			if(playerTokens > 0)
			{
				clGameRefs.pPlayer.mDecTokens(1);
				clNotificationCenter.PostNotification(this, "NTF_UPDATE_PLAYER_TOKENS_BANG");		// Update wall.
				
				FireSpin();
			}
			else
			{
				clNotificationCenter.PostNotification(this, "NTF_REQUEST_TOKENPACKS_POPUP");		// Pop ut message telling we dont have enough tokens
			}
		}
		else
		{
			Debug.Log("WARNING: Got Go button input in an invalid state");
		}			
	}
	
	public void NTF_COLLECCT_BTN_PRESSED()
	{
		// Ignores stray collect presses, so a prize cannot be paid twice.
		if(clSubDailyReward.STATE_WAIT_USER_COLLECT != this.currentState)
		{
			Debug.Log("WARNING: Got the collect input in an invalid state!");
			return;
		}
		
		// Input is disabled before the reward is applied, so a second press during the animation
		// is not counted.
		this.btnCollect.SetInputEnabled( false );		// Prevent further hits on the collect Btn...
		this.btnCollectScaler.ScaleOut(false);
		
		// Fade out and scale in prize.
		this.prizeSpriteFader.FadeOut(false);
		this.prizeSpriteScaler.ScaleIn(false);
		
		if( this.descriptorBaseArray[prizeIndex].gameObject.activeSelf )	// Scale out descriptor...
		{
			prizeDescriptorScaler.ScaleOut(false);
		}
		

		GameObject parFXRef		= (GameObject)GameObject.Instantiate( this.parCollectGlitter, this.prizeSprite.gameObject.transform.position, Quaternion.identity);
		parFXRef.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder(105).transform;
		
		
		// The reward is paid on collect, not when the spin stops.
		this.ApplyRewardToProfiles();
		
		this.elapsedTime			= 0.0f;
		// Update moves on to SetupReadyForSpin once the timer and the fade allow it.
		this.currentState			= STATE_CLOSE_WAIT;
		
		clGameRefs.pSoundManager.mPlaySound( clGameDefs.cSOUND_BUBBLE_OUT );
	}
	
	
	
	public void NTF_BACK_BTN_PRESSED()
	{
		// STATE_DEAD stops all per-frame work before the menu manager switches to menu index 0.
		this.currentState 	= STATE_DEAD;
		clGameRefs.pMenuManager.pScript.RequestMenuIndex( 0 );	// Back to Main menu	
	}
	
}
