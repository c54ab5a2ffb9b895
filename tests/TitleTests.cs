/*
 * Title scene tests: each loads the title, sometimes with stored bests, runs frames and clicks at
 * the buttons' screen positions, then counts the lines Host printed for sign-in, banner, ads and
 * leaderboard posts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void TitleShowsButtonsIconAdsAndPausesTheJets()
	{
		Scene.Load("title");
		Scene.Run("frames 20", "screen");
		string screen = Host.Lines.Last();
		// The three buttons stand 120 apart in one column.
		Assert.Contains("Button \"Game Start\" (360, 930, 360, 100)", screen);
		Assert.Contains("Button \"World Ranking\" (360, 1050, 360, 100)", screen);
		Assert.Contains("Button \"Other Games\" (360, 1170, 360, 100)", screen);
		Assert.Equal(1, Scene.Count("nend: icon NendAdIcon1 shown"));
		Assert.Equal(1, Scene.Count("ads: initialised"));
		Assert.True(Scene.Find<ParticleSystem>("Jet_Eff_L").isPaused);
		Assert.True(Scene.Find<ParticleSystem>("Jet_Eff_R").isPaused);
		Scene.NoErrors();
	}

	[Fact]
	public void WorldRankingPostsTheStoredBestsTruncatedAndShowsTheBoard()
	{
		// The stored 1234.9 is posted as 1234, so posts are truncated; six posts are made though
		// only two bests are stored.
		Scene.Load("title", "Best_Score_Swipe=1234.9\nBest_Combo_Sensor=7\n");
		Scene.Run("frames 1", "click 500 1100");
		Assert.Equal(1, Scene.Count("score 1234 posted to LEADERBOARD_ID_SWIPE_SCORE"));
		Assert.Equal(1, Scene.Count("score 7 posted to LEADERBOARD_ID_SENSOR_COMBO"));
		Assert.Equal(6, Scene.Count("posted to"));
		Assert.Equal(1, Scene.Count("GooglePlayGames: leaderboards"));
		Scene.NoErrors();
	}

	[Fact]
	public void SignInAndBannerRunOnStart()
	{
		Scene.Load("title");
		Scene.Run("frames 1");
		Assert.Equal(1, Scene.Count("login: True"));
		Assert.Equal(1, Scene.Count("admob: banner"));
	}

	[Fact]
	public void OtherGamesShowsTheAdAndGameStartLoadsTheSchemeScreen()
	{
		Scene.Load("title");
		// Click 500 1200 hits Other Games, and 500 950 hits Game Start.
		Scene.Run("frames 1", "click 500 1200");
		Assert.Equal(1, Scene.Count("ads: video ad shown"));
		Assert.Equal(1, Scene.Count("Finished"));
		Scene.Run("click 500 950");
		Assert.Equal("controller_type", Application.loadedLevelName);
		Scene.NoErrors();
	}
}
