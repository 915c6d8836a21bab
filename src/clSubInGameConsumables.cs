using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class clSubInGameConsumables : clSubMenu 
{
	public clMenuPositionComponent pMainPivot;

	public GameObject consumablePrefab;
	public GameObject[] cursorArray;
	public List<clWgtInGameConsumable> consumablesArray;

	public	int cursorIndex;
	public	int cursorItemCount;
	
	public	const int MAX_CURSOR_ITEM_COUNT = 6;
	public	const float CURSOR_ITEM_OFFSET_X = 2.0f;

	public GameObject btnGo;
	 clMenuScaler btnGoScaler;
	 clMenuTouchComponent btnGoTouchComponent;

	public int mGetHeadStart()
	{
		// Head start is sorted from the strongest (last) to the weakest (first)
		if(clGameRefs.pShop.mGetProductStock(0, 3) > 0)
		{
			return 3;
		}
		
		if(clGameRefs.pShop.mGetProductStock(0, 2) > 0)
		{
			return 2;
		}
		
		if(clGameRefs.pShop.mGetProductStock(0, 1) > 0)
		{
			return 1;
		}
		
		if(clGameRefs.pShop.mGetProductStock(0, 0) > 0)
		{
			return 0;
		}
		
		return -1;
	}

	//call that injects consumables
	void Start()
	{
		cursorIndex = 0;
		cursorItemCount = 0;

		// Get Go Button scaler and touch
		btnGoScaler = btnGo.GetComponent<clMenuScaler>();
		btnGoTouchComponent = btnGo.GetComponent<clMenuTouchComponent>();
		if(btnGoScaler == null || btnGoTouchComponent == null)
			Debug.Log("ERROR: Go button is missing scaler or touch components");

		// Logs a missing component but carries on, so a missing scaler still throws here.
		btnGoScaler.SetScaledIn();

		// Insert consumables into the cursors
		consumablesArray = new List<clWgtInGameConsumable>();

		// Returns the strongest owned head start, so at most one head start widget is ever added;
		// -1 means none is owned.
		int head_start_ID = mGetHeadStart();

		// uses head start
		if(head_start_ID > -1)
		{// injeta se possui head start para uso antes do run
			InsertConsumable(0,head_start_ID);
		}
		
		// uses coin magnet	
		if(clGameRefs.pShop.mGetProductStock(0, 4) > 0)
		{
			InsertConsumable(0,4);
		}
			
		// uses coins x2
		if(clGameRefs.pShop.mGetProductStock(0, 5) > 0)
		{
			InsertConsumable(0,5);
		}
			
		//immune to fire
		if(clGameRefs.pShop.mGetProductStock(0, 7) > 0)
		{
			InsertConsumable(0,7);
		}
			
		//immune to water
		if(clGameRefs.pShop.mGetProductStock(0, 8) > 0)
		{
			InsertConsumable(0,8);
		}
		
		//immune to trip	
		if(clGameRefs.pShop.mGetProductStock(0, 9) > 0)
		{
			InsertConsumable(0,9);
		}
			
			
		// Inject bees shield usage.
		if(clGameRefs.pShop.mGetProductStock(0, 10) > 0)
		{
			InsertConsumable(0,10);
		}

		// Inject hunter caught shield usage.
		if(clGameRefs.pShop.mGetProductStock(0, 11) > 0)
		{
			InsertConsumable(0,11);
		}

		// Insert indestructible vehicle use
		if(clGameRefs.pShop.mGetProductStock(0, 12) > 0)
		{
			InsertConsumable(0,12);
		}

	}



	//animações do subomenu
	public override void SpringInComponents()
	{

		pMainPivot.SpringToShowingPosition(0);
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_BUBBLE_IN);
	}
	
	public override void SpringOutComponents()
	{
		pMainPivot.SpringToHiddenPosition(0);
	}
	
	
	//subscrevendo os eventos de botões
	public override void RegisterObservers()
	{
		base.RegisterObservers();
		clNotificationCenter.AddObserver(this,"NTF_IGC_ACTIVATE_CONSUMABLE");

		clNotificationCenter.AddObserver(this,"NTF_IGC_GO");
	}
	//unsub
	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();
		clNotificationCenter.RemoveObserver(this,"NTF_IGC_ACTIVATE_CONSUMABLE");

		clNotificationCenter.RemoveObserver(this,"NTF_IGC_GO");
	}		
	
	//injects in gamblin' consumables 
	public void InsertConsumable(int categoryID, int productID){
	
		//cursor self growing when is full
		if(cursorItemCount >= MAX_CURSOR_ITEM_COUNT)
		{
			cursorIndex++;
			if(cursorIndex >= cursorArray.Count())
			{
				Debug.Log("ERROR: There is no space left to add consumables! Add another cursor to the Array!");
				return ;
			}
			cursorItemCount = 0;
		}
		
		// Create new instance of the cursor model
		if(consumablePrefab == null)
		{
			Debug.Log("ERROR: Consumable model prefab is null! maybe its not assigned.");
			return ;
		}
		
		GameObject newConsumable = (GameObject)GameObject.Instantiate(consumablePrefab);
		clWgtInGameConsumable wgtClass = newConsumable.GetComponent<clWgtInGameConsumable>();
		if(wgtClass == null)
		{
			Debug.Log("ERROR: Unable to get widget script from provided consumable prefab. Check the prefab...");
			return;
		}
		wgtClass.productID = productID;
		wgtClass.categoryID = categoryID;
		
		// Parent in and position it accordingly.
		float pos_x = (cursorItemCount * CURSOR_ITEM_OFFSET_X);
		
		newConsumable.transform.parent = cursorArray[cursorIndex].transform;
		newConsumable.transform.localPosition = new Vector3(pos_x,0,0);

		// Center the cursor
		cursorArray[cursorIndex].transform.localPosition = 
								new Vector3(-(pos_x / 2.0f),cursorArray[cursorIndex].transform.localPosition.y,
								cursorArray[cursorIndex].transform.localPosition.z);
			
		
		// Add widget script class to array
		consumablesArray.Add(wgtClass);
		cursorItemCount++;
	
	}
			
	
	/* - Consumables notifications related methods - */
	public void	NTF_IGC_ACTIVATE_CONSUMABLE(clNotification n)
	{
		// Product and category arrive as strings in the sender's hashtable and must parse as
		// integers, or int.Parse throws before any effect is applied.
		int productID = int.Parse((string) n.pData[clMenuTouchComponent.HASHTABLE_STR]);
		int categoryID =  int.Parse((string) n.pData[clMenuTouchComponent.HASHTABLE_STR2]);
		
		// Only the gambling section is to be managed here.
		if(categoryID == 0)
		{
			switch(productID)
			{
			case 0:
				clGameRefs.pShop.mApplyHeadStart(0);
				break;
				
			case 1:
				clGameRefs.pShop.mApplyHeadStart(1);
				break;
				
			case 2:
				clGameRefs.pShop.mApplyHeadStart(2);
				break;
				
			case 3:
				clGameRefs.pShop.mApplyHeadStart(3);
				break;
				
			case 4:
				clGameRefs.pShop.mApplyCoinMagnet();
				break;
				
			case 5:
				clGameRefs.pShop.mApplyCoinsX2(true);
				Debug.Log("Apply CoinsX2");
				break;
				
			case 8:
				clGameRefs.pShop.mApplyImmunityWater();
				break;
				
			case 7:
				clGameRefs.pShop.mApplyImmunityFire();
				break;
				
			case 9:
				clGameRefs.pShop.mApplyImmunityTrip();
				break;

			case 10:
				clGameRefs.pShop.mApplyImmunityBees();
				break;
				
			case 11:
				clGameRefs.pShop.mApplyImmunityHunter();
				break;

			case 12:
				clGameRefs.pShop.mApplyIndestructibleCar();
				break;			
			}
		
		}

		
		// Turn the widget off
		GameObject widget = n.pSender.gameObject.transform.parent.gameObject;
		if(widget != null)
		{
			clWgtInGameConsumable wgt = widget.GetComponent<clWgtInGameConsumable>();
			if(wgt != null)
				wgt.SetActivatedByPlayer();
			else
				Debug.Log("ERROR: Failed to retrieve widget from notification game object.");
		}
		else
			Debug.Log("ERROR: Failed to retrieve sender from notification.");

		// sound
		clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_MENU_QUICK_BANG);
	}


	public void NTF_IGC_GO()
	{
		// Disable button
		btnGoTouchComponent.SetInputEnabled(false);
		// Input is switched off before continuing so a second tap cannot call mContinueGame again.
		btnGoScaler.ScaleOut(false);

		// Notify the main state / engine to close this and open the runners menu
		clGameRefs.pGameManager.mContinueGame();
	}

}
