/*
 * Handles trigger contacts on a hunter's hit collider and does nothing once the death sequence is
 * over. A runner contact asks the game manager for a grab only when the parent hunter is within
 * grab distance. A throwable is eaten and its item event is passed on. A runner projectile hits
 * the parent hunter and is removed.
 */
using UnityEngine;
using System.Collections;

public class clHunterHit: MonoBehaviour
{
	private int pHitPower;
	
	public clHunter pParent;
	public bool pMaxHit;
	
	// Coroutines
	private IEnumerator mDelay(Collider aOther, float aTime)
	{
		// Removes the collider's whole parent object, not just the collider, after aTime seconds.
		yield return new WaitForSeconds(aTime);
		Destroy(aOther.transform.parent.gameObject);
	}
	
	/////////////////////////////////////////////////////////////////////////////
	/// COLLISION HANDLERS
	/////////////////////////////////////////////////////////////////////////////
	void OnTriggerEnter(Collider aOther)
	{
		if (clGameData.pGame.pDeathOver)
			return;
		
		switch (aOther.tag)
		{
			case "Runner":
				if (pParent.mIsInGrabDistance())
					clGameRefs.pGameManager.mEventHunterGrabRunner();
				break;
			case "Throwable":
				// Disabled at once because the object is only destroyed after a short delay. The
				// name below drops its first four characters, so a shorter name would throw.
				aOther.enabled = false;	// So it only collides once
				
				// We get the item name from the onject name
				string lItemName = "ITM_" + aOther.name.Substring(4);
				
				// This gets the item event number
				int lItemEvent = clItemDefs.cINFO_DEF[clGameAux.mGetObjectIndexByName(lItemName, clGameElementDefs.cGAME_ELEMENT_ITEM)].pEvent;
			
				// Powerup
				if (lItemEvent == clGameElementDefs.cEVENT_POWER_UP)
				{
					GameObject lFire = Instantiate(Resources.Load("Particles/PAR_HunterSpitFire")) as GameObject;
					lFire.transform.position = transform.position;
					lFire.transform.parent = transform;
				}

				clGameRefs.pGameManager.mEventHunterEatItem(lItemEvent);
				StartCoroutine(mDelay(aOther, 0.05f));
				break;
			case "RProjectile":
				pParent.mHit(pMaxHit, aOther.transform.position);
				// Deactivated first because Destroy only takes effect at the end of the frame.
				aOther.transform.parent.gameObject.SetActive(false);
				Destroy(aOther.transform.parent.gameObject);
				break;
		}
	}
}
