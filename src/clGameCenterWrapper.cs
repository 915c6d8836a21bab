using UnityEngine;
using System;

public class clGameCenterWrapper
{
    static clGameCenterWrapper instance = null;
	static System.Action<bool> ld;

    int googlePlayActionRequestType = GOOGLE_ACTION_NONE;
    const int GOOGLE_ACTION_NONE = -1;
    const int GOOGLE_ACTION_LEADERBOARD_SHOW = 0;
    const int GOOGLE_ACTION_LEADERBOARD_POST_SCORE = 1;

#if UNITY_ANDROID
    static string googleLeaderboardPayID = "LEADERBOARD_ID_PLACEHOLDER";
    static string googleLeaderboardFreeID = "LEADERBOARD_ID_PLACEHOLDER";
#else
    static string googleLeaderboardPayID = "LEADERBOARD_ID_PLACEHOLDER";
    static string googleLeaderboardFreeID = "LEADERBOARD_ID_PLACEHOLDER";
#endif

    
    static bool isGooglePlaySignedIn = false;
    

    public static clGameCenterWrapper pInstance
    {
        get
        {
            if (instance == null)
            {
                instance = new clGameCenterWrapper();
                instance.mInitialize();
            }

            return instance;
        }
    }

    public void mInitialize()
    {
#if UNITY_ANDROID
        if ( Application.platform == RuntimePlatform.Android )
        {
            GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
            GooglePlayGames.PlayGamesPlatform.Activate();
            
            GooglePlaySignIn();
        }
#endif
    }

    public bool mIsUserAuthenticated()
    {
        bool lRV = false;
#if UNITY_ANDROID
        if ( Application.platform == RuntimePlatform.Android )
        {
            lRV = isGooglePlaySignedIn;
        }
#endif
        return lRV;

    }

    public void mShowLeaderboard()
    {
#if UNITY_ANDROID
        if ( Application.platform == RuntimePlatform.Android )
        {
            GoogleShowLeaderboard();
        }
#endif
    }
    

    public void mReportScore( long aScore, string aLeaderBoardName )
    {
#if UNITY_ANDROID
        if ( Application.platform == RuntimePlatform.Android )
        {
            if ( !isGooglePlaySignedIn )
            {
                return;
            }
            Social.ReportScore( aScore, googleLeaderboardFreeID, (bool success) =>
            {
            });
        }
#endif
    }

    public void GooglePlaySignIn()
    {
#if UNITY_ANDROID
        if ( Application.platform == RuntimePlatform.Android )
        {
            Social.localUser.Authenticate( (bool success) => 
            {

                isGooglePlaySignedIn = success;

                if ( success && googlePlayActionRequestType == GOOGLE_ACTION_LEADERBOARD_SHOW )
                {
                    GoogleShowLeaderboard();
                }

                if (clGameRefs.pLoader != null)
                {
                    clGameRefs.pLoader.mGameCenterAuthenticateCallback();
                }
            
                googlePlayActionRequestType = GOOGLE_ACTION_NONE;
            } );
            
        }
#endif
        
    }

	public void GoogleShowLeaderboard()
	{
#if UNITY_ANDROID
		if ( Application.platform == RuntimePlatform.Android )
		{
			if ( !isGooglePlaySignedIn )
			{
				googlePlayActionRequestType = GOOGLE_ACTION_LEADERBOARD_SHOW;
				GooglePlaySignIn();
			}
			else
			{
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(googleLeaderboardFreeID);
			}
		}
#endif
	}

}
