/*
 * Shows a value from 0 to 1 by stretching one axis of a sprite's local scale between scaleEmpty
 * and scaleFull. SetValue clamps the input and applies it at once; nothing updates per frame.
 */
using UnityEngine;

public class clMenuGauge : MonoBehaviour 
{
	public enum GAUGE_TYPE
	{
		HORIZONTAL,
		VERTICAL
	}

	public GameObject target;
	public GAUGE_TYPE gaugeType;
	public float value;
	public float scaleEmpty;
	public float scaleFull = 1.0f;

	private SpriteRenderer sprite;

	public bool debugPingPongValue;

	// Use this for initialization
	void Awake () 
	{
		// Without a target, the SpriteRenderer on this object is used.
		if (target == null)
		{
			sprite = this.gameObject.GetComponent<SpriteRenderer>();
		}
		else
		{
			sprite = target.GetComponent<SpriteRenderer>();
		}
		
		if (sprite == null)
		{
			Debug.Log("ERROR: No target sprite assigned, or the gameobject does not have a sprite renderer component!");
		}

	}

	private void UpdateGauge()
	{

		// For example, scaleEmpty 0.2, scaleFull 1 and value 0.5 give 0.6 on the chosen axis; the
		// other axes keep their scale.
		float newScale = Mathf.Lerp(scaleEmpty, scaleFull, value);
		
		if (gaugeType == GAUGE_TYPE.HORIZONTAL)
		{
			sprite.transform.localScale = new Vector3(newScale, sprite.transform.localScale.y, sprite.transform.localScale.z);
		}
		else
		{
			sprite.transform.localScale = new Vector3(sprite.transform.localScale.x, newScale, sprite.transform.localScale.z);
		}
	}

	public void SetValue(float val)
	{
		if (val > 1.0f)
		{
			value = 1.0f;
		}
		else if (val < 0.0f)
		{
			value = 0.0f;
		}
		else
		{
			value = val;
		}

		UpdateGauge();
	}
}
