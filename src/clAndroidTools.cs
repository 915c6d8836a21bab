using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Every Android call goes through JNI. Each guarded method returns a fixed fallback when not
/// running on Android.
/// </summary>
public class clAndroidTools : MonoBehaviour
{	
	//this function retrieves the SDK version of the device
    public static int mGetSDKLevel()
    {
        // The '$' selects the nested VERSION class inside Build in JNI class naming. Unlike the
        // other methods, there is no platform check here.
        IntPtr VERSION = AndroidJNI.FindClass("android.os.Build$VERSION");
        // "I" is the JNI type descriptor for int, matching the SDK_INT field.
        IntPtr SDK_INT = AndroidJNI.GetStaticFieldID(VERSION, "SDK_INT", "I");
        int serInt = AndroidJNI.GetStaticIntField(VERSION, SDK_INT);
        return serInt;
    }
	
	//this function checks whether the Android device has an internet connection or not
    public static bool mIsConnected()
    {
		// Off Android this reports no connection, whatever the real network state is.
		if ( Application.platform == RuntimePlatform.Android )
        {
			//initialize plugin & current activity objects
            AndroidJavaClass cls_AndroidTools = new AndroidJavaClass("com.zenrodexgames.unityandroidtools.AndroidTools");
            AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // The plugin method takes the current activity as its Context. UnityPlayer exposes it
            // through the static field currentActivity.
            AndroidJavaObject objActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			//make the necessary function call and store the result
            bool hasConnection = cls_AndroidTools.CallStatic<bool>("mIsConnected", objActivity);
			return hasConnection;
        }
        else return false;
    }
	
	//this function retrieves the two letter language code (e.g., "en" for English) currently set as Android locale
    public static string mGetAndroidLocaleLanguageCode()
    {
        // Off Android the return value is a message sentence, not a language code. Callers that
        // compare against codes must check the platform first.
        if (Application.platform == RuntimePlatform.Android)
        {
			//initialize plugin uses a string for the language code
            AndroidJavaClass cls_AndroidTools = new AndroidJavaClass("com.zenrodexgames.unityandroidtools.AndroidTools");
            string s_languageCode = string.Empty;
            s_languageCode = cls_AndroidTools.CallStatic<string>("mGetLocaleLanguageCode");
			
            return s_languageCode;
        }
        else return "Not on Android Platform when requesting locale";
    }
	
	//same as above but for the country code (e.g., "US" for USA)
    public static string mGetAndroidLocaleCountryCode()
    {
        // Same fallback rule as the language code: off Android a message sentence comes back
        // instead of a country code.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass cls_AndroidTools = new AndroidJavaClass("com.zenrodexgames.unityandroidtools.AndroidTools");
            string s_countryCode = string.Empty;
            s_countryCode = cls_AndroidTools.CallStatic<string>("mGetLocaleCountryCode");
			
            return s_countryCode;
        }
        else return "Not on Android Platform when requesting locale";
    }
	
	//this function retrieves the Google Leaderboard ID from android mnifest (added there by the developer)
    public static string mGetGoogleLeaderboardID()
    {
		// Off Android this yields an empty string, so callers can test for empty to skip
		// leaderboard use.
		if ( Application.platform == RuntimePlatform.Android )
        {
            AndroidJavaClass cls_AndroidTools = new AndroidJavaClass("com.zenrodexgames.unityandroidtools.AndroidTools");
            return cls_AndroidTools.CallStatic<string>("mGetGoogleLeaderboardID");
        }
        else return string.Empty;
    }
	
	//this function calls the additional Android plugin to start up the Facebook Sharing.
    public static void mCallTelbetorFacebook()
    {
		// Does nothing off Android.
		if ( Application.platform == RuntimePlatform.Android )
        {
			//initialize plugin & current activity objects
            AndroidJavaClass cls_AndroidTools = new AndroidJavaClass("com.zenrodexgames.unityandroidtools.AndroidTools");
            AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			//call plugin function
            cls_AndroidTools.CallStatic("mCallFacebook", objActivity);
        }
    }
	
	//this function calls the additional Android plugin to start up the TelbeTor video ad ("interstitiel") page.
    public static void mCallTelbetorInterstitiel()
    {
		// Does nothing off Android.
		if ( Application.platform == RuntimePlatform.Android )
        {
			//initialize plugin & current activity objects
            AndroidJavaClass cls_AndroidTools = new AndroidJavaClass("com.zenrodexgames.unityandroidtools.AndroidTools");
            AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject objActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			//call plugin function
            cls_AndroidTools.CallStatic("mCreateTelbetorInterstitiel", objActivity);
        }
    }
	
	//this function calls a plugin call that starts a content sharing application with the passed texture and strings
    public static void ShareScreenshot(Texture2D screenTexture, string messageTxt, string subjectTxt)
    {
		// The PNG is encoded and written on every platform, including the editor. Only the share
		// intent is skipped there.
		byte[] dataToSave = screenTexture.EncodeToPNG();
		
		//save the texture image as a picture in our app's persistent Android storage
		var screenshotFilename = Path.Combine(Application.persistentDataPath, string.Format("{0}.png", DateTime.Now.ToString("yyyy-MM-dd-HHmmss")));
		// The name comes from local time down to the second. Two shares within the same second
		// write to the same file, and the second one replaces the first.
		File.WriteAllBytes(screenshotFilename, dataToSave);

        //since starting an Android sharing intent would crash the unity editor, this if-statement ensures that we only do it on device
        if (!Application.isEditor)
        {
            //initialize the sharing object
            var intentClass = new AndroidJavaClass("android.content.Intent");
            var intentObject = new AndroidJavaObject("android.content.Intent");
            // setAction and putExtra return the Intent itself, so they are called with an
            // AndroidJavaObject result type.
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            //retrieve the path to our image file and pass it with other navigational data to the AJO's extra data
            var uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + screenshotFilename);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), messageTxt);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subjectTxt);
            intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");  //We tell it what file type we're using, so it knows what sharers it can list

            //Similar to our google leaderboard call, we need to get our unity activity.
            AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jclass.GetStatic<AndroidJavaObject>("currentActivity");
            // Launched from the game's current activity, so the sharing screen opens on top of it.
            jo.Call("startActivity", intentObject);  //We start an activity based off of our definition above, which will invite to share
        }
    }
}
