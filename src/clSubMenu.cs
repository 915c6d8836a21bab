/*
 * Base class for submenus. It stores the menu's name and its optional fade shadow, and declares
 * four empty virtual hooks. Subclasses override these hooks to move their components in and out
 * and to add or remove notification observers. AttachShadow and RemoveShadow give subclasses a
 * shared backdrop: the first creates a shadow from the menu manager's prefab, and the second asks
 * that shadow to fade out.
 */
using UnityEngine;

// base script. menu scripts should overload these methods..
public class clSubMenu : MonoBehaviour
{
	
	public string pMenuName;
	/// <summary>
	/// Set by AttachShadow and null until then; RemoveShadow checks for that null.
	/// </summary>
	public clFadeShadow pShadowInstance;
	
	
	// ===============================================================================================
	// FUNCTION: AttachShadow
	// ===============================================================================================
	public void AttachShadow()
	{
		GameObject instance;
		instance = GameObject.Instantiate( clGameRefs.pMenuManager.pScript.SubMenuShadowPrefab.gameObject ) as GameObject;
		// Moves the new shadow 10 units along z from the prefab's position, which changes its
		// depth relative to the menu.
		instance.transform.position += new Vector3( 0.0f, 0.0f, 10.0f);
		// Stays null if the prefab has no clFadeShadow, and then RemoveShadow does nothing.
		pShadowInstance = instance.GetComponent<clFadeShadow>();
	}
	
	// ===============================================================================================
	// FUNCTION: RemoveShadow
	// ===============================================================================================
	public void RemoveShadow()
	{
		if ( pShadowInstance != null )
		{
			// Requests a fade rather than destroying the object; pShadowInstance keeps its
			// reference afterwards.
			pShadowInstance.RequestfadeOut();
		}
	}
	// ===============================================================================================
	// FUNCTION: SpringInComponents
	// ===============================================================================================
	public virtual void SpringInComponents()
	{
		
	}
	// ===============================================================================================
	// FUNCTION: SpringOutComponents
	// ===============================================================================================
	public virtual void SpringOutComponents()
	{
		
	}
	// ===============================================================================================
	// FUNCTION: RegisterObservers 
	// ===============================================================================================
	public virtual void RegisterObservers()
	{
		
	}
	// ===============================================================================================
	// FUNCTION: UnregisterObservers 
	// ===============================================================================================
	public virtual void UnRegisterObservers()
	{
		
	}
}
