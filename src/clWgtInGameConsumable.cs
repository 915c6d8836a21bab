/*
 * Shows one shop consumable: Start loads its icon by the name the shop returns and shows its
 * stock. Start also sets the icon's touch component to post NTF_IGC_ACTIVATE_CONSUMABLE on
 * touch-up, carrying product and category ids. SetActivatedByPlayer then disables that touch,
 * fades the icon, scales out the stock label, spawns particles and tints the base.
 */
using UnityEngine;

public class clWgtInGameConsumable : MonoBehaviour 
{	
	public int categoryID;
	public int productID;
	
	public SpriteRenderer iconSprite;
	public SpriteRenderer baseSprite;
	
	public TextMesh stockVal;
	public clMenuScaler stockPivotScaler;

	public GameObject parSelectBang;

	public Color activatedColor;

	private clMenuTouchComponent touchComponent;
	private clMenuColorFader colorFaderComponent;

	// Use this for initialization
	void Start () 
	{
		if ( stockPivotScaler == null )
		{
			Debug.Log( "ERROR: No scaler on stock pivot for in game consumable widget!" );
		}

		// The icon path is the StoreIcons resource folder plus the product image name from the
		// shop.
		string productName = clGameRefs.pShop.mGetProductImage( categoryID, productID );

		iconSprite.sprite = Resources.Load<Sprite>( "MenuSystem/Sprites/StoreIcons/" + productName );

		stockVal.text = clGameRefs.pShop.mGetProductStock( categoryID, productID ).ToString();

		// add touch stuff
		touchComponent = iconSprite.gameObject.GetComponent<clMenuTouchComponent>();
		if ( touchComponent == null )
		{
			Debug.Log( "ERROR: Touch component not found on widget(icon)!" );
			return;
		}

		// The ids travel as strings in the two hash fields, so a listener can tell which product
		// was touched.
		touchComponent.touchNotificationHash = productID.ToString();
		touchComponent.touchNotificationHash2 = categoryID.ToString();
		
		touchComponent.touchUpNotification = "NTF_IGC_ACTIVATE_CONSUMABLE";
		touchComponent.touchEventsEnabled = true;

		colorFaderComponent = iconSprite.gameObject.GetComponent<clMenuColorFader>();
		if ( colorFaderComponent == null )
		{
			Debug.Log( "ERROR: No color fader found in icon for in game consumable widget!" );
		}
	}

	public void SetActivatedByPlayer()
	{
		// substitute the action with spawning of an object at current frame
		touchComponent.SetInputEnabled( false ); // remove touch stuff

		colorFaderComponent.FadeOut( false ); // fade-away current icon

		stockPivotScaler.ScaleOut( false );

		GameObject par = Instantiate( parSelectBang, this.gameObject.transform.position, Quaternion.identity ) as GameObject;
		// Particles are parented under the playfield folder fetched with id 105, not under this
		// widget.
		par.transform.parent = clGameRefs.pPlayfield.pScript.mGetParentFolder( 105 ).transform;

		// get self material to submit color change
		baseSprite.color = activatedColor;
	}
}
