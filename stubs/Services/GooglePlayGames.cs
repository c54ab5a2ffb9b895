// Stand-in for the Google Play Games service: Activate makes a local platform the one behind
// UnityEngine.Social. Sign-in answers success with a local player, reported scores are kept per
// leaderboard id (the best one stays) and printed, and the leaderboard screen prints each board.
// Also the BasicApi types that the game's copy of the plug-in names but does not define.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	using UnityEngine.SocialPlatforms;

	public class PlayGamesPlatform : ISocialPlatform
	{
		class Player : ILocalUser
		{
			public bool authenticated { get; private set; }
			public string userName { get { return "Local Player"; } }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Host.Print("GooglePlayGames: signed in as " + userName);
				if (callback != null) callback(true);
			}
		}

		readonly Player player = new Player();
		readonly SortedDictionary<string, long> best = new SortedDictionary<string, long>();

		public ILocalUser localUser { get { return player; } }

		// Activating again (the title scene comes back) keeps the platform and its boards.
		public static void Activate()
		{
			if (!(Social.Active is PlayGamesPlatform)) Social.Active = new PlayGamesPlatform();
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long old;
			if (!best.TryGetValue(board, out old) || score > old) best[board] = score;
			Host.Print("GooglePlayGames: score " + score + " posted to " + board);
			if (callback != null) callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Host.Print("GooglePlayGames: leaderboards (" + best.Count + ")");
			foreach (KeyValuePair<string, long> board in best)
				Host.Print("GooglePlayGames:   " + board.Key + " best " + board.Value);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}
