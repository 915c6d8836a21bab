// Stand-in for Unity: Social and the social platform interfaces (no game service here: the user is never signed in)
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	/// <summary>The platform in use until another is activated: sign-in and score reports fail.</summary>
	public class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public void Authenticate(Action<bool> callback) { Debug.Log("Social: no game service, not signed in"); Engine.NextFrame(() => callback?.Invoke(false)); }
		public void ReportScore(long score, string board, Action<bool> callback) { Debug.Log("Social: score " + score + " for " + board + " not reported"); callback?.Invoke(false); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}
}
