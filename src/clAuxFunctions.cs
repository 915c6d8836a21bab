using System;
using UnityEngine;

public class clAuxFunctions
{
	//this function returns the save path for shared resources (such as player progress)
	public static string mGetApplicationSavePath()
	{
		string s_res = Application.dataPath;
			
		switch(Application.platform)
		{
		    case RuntimePlatform.WindowsEditor:
				// dataPath ends in "/Assets"; example: "C:/Game/Assets" becomes "C:/Game/".
				s_res = s_res.Substring(0, s_res.LastIndexOf ("/")) + "/";
			break;
		    case RuntimePlatform.WindowsPlayer:
		    // The Windows player and all unlisted platforms return dataPath unchanged, without a
		    // trailing slash.
		    break;
		    case RuntimePlatform.IPhonePlayer:
				s_res = Application.persistentDataPath + "/";
			break;
            case RuntimePlatform.Android:
                s_res = Application.persistentDataPath + "/";
                break;
		}
		
		return s_res;
	}
	
	//this function checks if we're on a mobile platform
	public static bool mIsMobile()
	{
		switch(Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
				return true;
			case RuntimePlatform.Android:
				return true;
		}
		
		return false;
	}
	
	//this function checks if a value is approximately equal to the value in a float with a given tolerance
	public static bool mIsApproximately( float aValueA, float aValueB, float aTolerance )
	{
		// The comparison is strict, so a tolerance of 0 never matches.
		return Mathf.Abs( aValueA - aValueB ) < aTolerance;
	}
	
	//retrieves the signed angle between two vectors
	public static float mAngleSigned( Vector3 v1, Vector3 v2, Vector3 n )
	{		
    	// Example: v1 forward, v2 right, n up gives atan2(1, 0), which is 90. The vector lengths
    	// cancel out. The result lies in -180..180.
    	return Mathf.Atan2( Vector3.Dot( n, Vector3.Cross( v1, v2 ) ), Vector3.Dot( v1, v2 ) ) * Mathf.Rad2Deg;
	}
	
	//retrieves the signed angle difference on a 2D plane between two rotations
	public static float mGetSignedAngleOn2DPlane( Quaternion aRotationA, Quaternion aRotationB )
	{
		Vector3 forwardA = aRotationA * Vector3.forward;
		Vector3 forwardB = aRotationB * Vector3.forward;
		
		// Yaw on the XZ plane: 0 at +Z, 90 at +X. A forward pointing straight up or down gives
		// atan2(0, 0), which is 0.
		float angleA = Mathf.Atan2( forwardA.x, forwardA.z ) * Mathf.Rad2Deg;
		float angleB = Mathf.Atan2( forwardB.x, forwardB.z ) * Mathf.Rad2Deg;
		// Wraps the difference; example: A at 170 and B at -170 gives 20, not -340.
		float angle = Mathf.DeltaAngle( angleA, angleB );
		
		return angle;
	}
	
	//checks if a point is visible, given an origin, direction and a layer of objects to be evaluated*
	public static bool mRaycast( Vector3 aPosition, float aDistance, Vector3 aDirection, int aLayerMask, bool aDraw )
	{	
		//build the raycast
		Ray ray = new Ray( aPosition, aDirection ); 		
		if(aDraw)
		{
			Debug.DrawRay(ray.origin, ray.direction * aDistance, Color.red);
		}
			
		//runs the raycast and returns result
		if( Physics.Raycast( ray, aDistance, aLayerMask ) ) 
		{
			return true;
	    } 

		return false;
	}
	
	//if using a sprite render, this function can dynamically change the render's current texture
	public static void mSetTextureOnSpriteRenderer( Texture2D tex, ref SpriteRenderer spRenderer )
	{
		var mpb = new MaterialPropertyBlock();
		mpb.AddTexture( "_MainTex", tex );
		// Replaces any property block already set on the renderer. The shared material is not
		// changed.
		spRenderer.SetPropertyBlock(mpb);
	}
	
	//these function(s) are a useful array of functions for formatting int score values into readable thousand-separater format.
	//there are two variations to these functions so that you can use either just a value as an input, or a value and a number of desired digits to display.	
	//e.g. ( 123456 ) should return "123,456" or using a sample digit input ( 123 , 6 ) should return "000,123"
	public static string mFormatValue(int aValue)
	{
		// Separators follow the current culture; "123,456" is what en-US gives.
		return aValue.ToString("N0");
	}
	
	//will output the score formated according with comma-separated thousands and filled with filler zeros depending on number of digits expected.
    public static string mFormatValue(int aValue, int aNumDigits)
    {
        if (aNumDigits == 7)
            return aValue.ToString("0,000,000");
        if (aNumDigits == 6)
            return aValue.ToString("000,000");
        if (aNumDigits == 5)
            return aValue.ToString("00,000");
        if (aNumDigits == 4)
            return aValue.ToString("0,000");
        else if (aNumDigits == 3)
            return aValue.ToString("000");
        else if (aNumDigits == 2)
            return aValue.ToString("00");
        
        // Digit counts 1 or above 7 fall back to plain digits with no separators.
        return aValue.ToString();
    }

	//this function adds new lines to a string at a given character count when it detects a space to replace
	public static string mBoxStringAtCharCount(int aCharCount, string aString)
	{
		string s_res = string.Empty;
		string[] s_line_data = System.Text.RegularExpressions.Regex.Split(aString, "\n");
		
		//Sample String "ABC DE FG HIJ"
		
		//iterate the string_data for different strings
		for(int n = 0; n < s_line_data.Length; n++)
		{
			int d_count = 0;
			
			// Example with count 4: "ABC DE FG HIJ" becomes "ABC \nDE \nFG \nHIJ\n". Each space
			// stays at the end of its line. A line without spaces is never broken.
			for(int i=0; i < s_line_data[n].Length; i++)
			{
				s_res += s_line_data[n][i];
				d_count++;
				
				//if theres a space and the char count is reached
				if(s_line_data[n][i] == ' ' && d_count >= aCharCount-1 && i != s_line_data[n].Length-1)
				{
					//reset counter and add a line break
					d_count = 0;
					s_res += "\n";
				}
			}
			
			// A newline is appended after every input line, including the last, so an empty string
			// returns "\n".
			s_res += "\n";
		}
		
		return s_res;
	}
	
	//this function computes the exact time difference between the time and date passed as aStartTime and the projected time using Unity engine time
	//aOffset is used here in order to adjust the starting time if the engine has already been running for a while before the call.
	//NOTE: This assumes that your system calibration between realtime since startup and Time/Date is ok. So don't try to use this to detect a date change!
	//			this function is useful and reliable when handling timed powerups, winning conditions in intervals or rewarding time for pausing your game.
	public static System.TimeSpan mAvaliateTime24h(System.DateTime aStartDate, int aOffset)
	{
		System.TimeSpan s_duration = new System.TimeSpan(0);
		System.DateTime s_computedDate;
		System.DateTime s_nextDate;
		
		//calculate realtime runtime difference
		int d_runTime = (int)(Time.realtimeSinceStartup) - aOffset;	//the engine time is courte numbers, so it may not be important to even use an int, but converting along with computing could affect precision
		
		//projected date using engine runtime
		s_computedDate = aStartDate.AddSeconds((double)d_runTime);
		// The target is midnight at the start of the day after aStartDate.
		s_nextDate = aStartDate.AddDays(1);
		
		s_nextDate = new System.DateTime(s_nextDate.Year, s_nextDate.Month, s_nextDate.Day);	//next day at 00:00:00 am
		
		//make sure the start time is current (if you need to check if the it held true long enough, you may want to remove this check)
		if(aStartDate.Month != s_computedDate.Month)
		{
			return s_duration;
		}
		if(aStartDate.Day != s_computedDate.Day)
		{
			return s_duration;
		}
		
		//take the difference between the two dates
		s_duration = new System.TimeSpan(s_nextDate.Ticks - s_computedDate.Ticks);
		
		return s_duration;
	}
	
	public static bool mIsNetworkAvailable()
	{
        try
        {
            var myRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.google.com");

            // GetResponse blocks the calling thread until a response arrives or the request fails.
            using (var response = (System.Net.HttpWebResponse)myRequest.GetResponse())
            {
                // Only status codes 200 through 298 count as available. Any exception gives false.
                bool result = ((int)response.StatusCode < 299 && (int)response.StatusCode >= 200);

                return result;
            }
        }
        catch
        {
            return false;
        }
	}
	
	//this function is useful for hierarchical changes such as changing a camera's layerMask
	public static void mSetLayerRecursively(ref GameObject aGameObject, string aLayerName)
	{
		int n_layer = LayerMask.NameToLayer(aLayerName);
		
		// The true argument includes inactive children, and the root's own Transform is in the
		// list too. NameToLayer returns -1 for an unknown layer name.
		foreach(Transform trans in aGameObject.GetComponentsInChildren<Transform>(true))
		{
			trans.gameObject.layer = n_layer;
		}
	}
	
	public static string mGetUniqueIdentifier()
	{
		return Guid.NewGuid().ToString();
	}
	
	public static string mReverseString(string aString)
	{
		// Reverses char by char. A null string throws.
		char[] arr = aString.ToCharArray();
    	Array.Reverse( arr );
    	return new string( arr );
	}	
}
