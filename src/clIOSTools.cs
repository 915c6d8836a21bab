/*
 * Gives fixed answers for device queries. Each method returns a constant (network available, empty
 * strings, zero memory) or does nothing, so callers get these values on every platform.
 */
using UnityEngine;

public class clIOSTools
{
    public static bool mGetNetworkAvailability()
    {
        bool aResp = true;
        return aResp;
    }

    public static string mGetCountryCode()
    {
        string aResp = string.Empty;
        return aResp;
    }

    public static string mGetLanguageCode()
    {
        string aResp = string.Empty;
        return aResp;
    }

    public static int mGetFreeMemory()
    {
        int aResp = 0;
        return aResp;
    }

    /// <summary>
    /// aSKU keeps whatever value the caller passed in.
    /// </summary>
    public static void mGetProductSKU(string aProduct, ref string aSKU)
    {
    }

    public static string mGetProductSKU( string aProduct )
    {
        string aResp = string.Empty;
        return aResp;
    }

    public static string mGetGameCenterID( string aID )
    {
        string aResp = string.Empty;
        return aResp;
    }

    public static void mCallFacebook( )
    {
    }

    public static void mAddNotification(string aTitle, string aBody, string aCancelLabel, string aFirstLabel, string aSecondLabel)
    {
    }

    public static void mShareMedia( string text, string theUrl )
    {

        // Forwards with no texture attached.
        mShareMedia (text, theUrl, (Texture2D)null);
    }

	public static void mShareMedia( string text, string theUrl, Texture2D texture )
	{
		// The editor check returns early, and outside the editor the method does nothing further
		// either.
		if( Application.isEditor ) {
			return;
		} 
	}

    public static void mOpenAppInStore(string appID)
    {
        // Outside the editor nothing happens; only the editor logs a message.
        if (Application.isEditor)
        {
            Debug.Log("AppstoreHandler:: Cannot open Appstore in Editor.");
            return;
        }
    }
}
