// Stand-in for the Unity engine: the Social API, handed to the platform that a plug-in makes active.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		/// <summary>The active platform; with none, sign-in and reports fail.</summary>
		public static ISocialPlatform Active;
		class Nobody : ILocalUser
		{
			public void Authenticate(Action<bool> callback) { callback(false); }
			public bool authenticated { get { return false; } }
			public string userName { get { return ""; } }
		}
		public static ILocalUser localUser { get { return Active != null ? Active.localUser : new Nobody(); } }
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active != null) Active.ReportScore(score, board, callback); else callback(false);
		}
		public static void ShowLeaderboardUI() { if (Active != null) Active.ShowLeaderboardUI(); }
	}
}
