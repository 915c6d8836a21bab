// Stand-in for the Google Play Games plugin: the platform answers that the user is not signed in
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform sInstance;
		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Activate()
		{
			if (sInstance == null) sInstance = new PlayGamesPlatform();
			Social.Active = sInstance;
			return sInstance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		/// <summary>
		/// Always reports a failed sign-in on the next frame, unlike the plugin, which first runs
		/// the Google sign-in.
		/// </summary>
		public void Authenticate(Action<bool> callback) { Debug.Log("PlayGames: sign-in unavailable, not signed in"); Engine.NextFrame(() => callback?.Invoke(false)); }
		public void ReportScore(long score, string board, Action<bool> callback) { Debug.Log("PlayGames: not signed in, score " + score + " not reported"); callback?.Invoke(false); }
		public void ShowLeaderboardUI(string leaderboardId) { Debug.Log("PlayGames: ShowLeaderboardUI(" + leaderboardId + ")"); }
	}
}
