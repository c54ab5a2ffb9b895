using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
	static PlayerMove Player { get { return Scene.Find<PlayerMove>("Player"); } }
	static GameController Course { get { return Scene.Find<GameController>("GameController"); } }
	static Transform Target { get { return GameObject.Find("Target").transform; } }
	static string Screen() { return Host.ScreenText(); }

	/// <summary>Loads main1 on its own with a scheme (1 swipe, 2 sensor) and runs its first frame.</summary>
	static void Main1(int scheme = 1, string prefs = "")
	{
		Scene.Load("main1", prefs);
		Scene.Find<Selected_Type>("Selected_Type").controller_type = scheme;
		Scene.Run("frames 1");
	}

	static void FlyTo(float z) { for (int i = 0; i < 6000 && Target.position.z < z; i++) Host.Frames(1); }

	/// <summary>Seeds the stand-in's Random so that GameController's next roll gives this piece.</summary>
	static void NextRoll(int piece)
	{
		for (int seed = 1; ; seed++)
		{
			Random.InitState(seed);
			if (Random.Range(0, 19) == piece) { Random.InitState(seed); return; }
		}
	}

	/// <summary>The wall holder St_Make_Trap left active at a position of a piece.</summary>
	static Transform Wall(GameObject piece, int p)
	{
		Transform stone = piece.transform.FindChild("Wall_Stone_P" + p);
		return stone.gameObject.activeSelf ? stone : piece.transform.FindChild("Wall_Gold_P" + p);
	}

	/// <summary>Turns the player so its ship (6 below the line unturned) points at a wall's block, plus a turn.</summary>
	static void Steer(Transform wall, float turn = 0)
	{
		Vector3 c = wall.TransformPoint(new Vector3(6, 0, 0)) - Target.position;
		Player.transform.localRotation = Quaternion.Euler(0, 0, Mathf.Atan2(c.y, c.x) * Mathf.Rad2Deg + 90 + turn);
	}

	[Fact]
	public void G4_SchemeChosenOnItsScreenIsKeptIntoTheCourse()
	{
		Scene.Load("controller_type");
		Scene.Run("frames 1", "screen");
		Assert.Contains("Label \"Select Control Scheme.\" (290, 560, 500, 150)", Host.Lines.Last());
		Scene.Run("click 540 1200", "frames 1", "gyro 0.5", "frames 6");
		Assert.Equal("main1", Application.loadedLevelName);
		Assert.Equal(2, Scene.Find<Selected_Type>("Selected_Type").controller_type);
		Assert.Equal(18f, Player.transform.localEulerAngles.z, 1);
		Assert.Equal(1.5f, Player.GetComponent<AudioSource>().pitch, 3);
		Scene.NoErrors();
	}

	[Fact]
	public void G5_CoursePlacesRolledPiecesSetsTheirTrapsAndHidesThemBehind()
	{
		Main1();
		FlyTo(151);
		GameObject center1 = Course.st_prefab_center1;
		Assert.Equal(0, Course.st_change);
		Assert.True(center1.activeSelf);
		Assert.Equal(new Vector3(0, 0, 300), center1.transform.position);
		for (int p = 1; p <= 3; p++)
			Assert.NotEqual(center1.transform.FindChild("Wall_Stone_P" + p).gameObject.activeSelf, center1.transform.FindChild("Wall_Gold_P" + p).gameObject.activeSelf);
		FlyTo(301);
		Assert.False(Course.st_prefab_default1.activeSelf);
		Assert.Equal(0, Course.pre_change);
		FlyTo(652);
		Assert.Equal(10f, Wall(center1, 2).localPosition.y, 2);
		Assert.Equal(7, Course.st_change);
		Assert.Equal(new Vector3(0, 0, 900), Course.st_prefab_right1.transform.position);
		FlyTo(901);
		Assert.False(center1.activeSelf);
		Assert.Equal(-10f, Wall(center1, 2).localPosition.y, 2);
		Assert.Equal(new Vector3(0, 0, 900), GameObject.Find("Path_Right1").transform.position);
		Assert.Contains("audio: GameController plays main_bgm1", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void G6_SwipeTurnsWithPitchAndADoubleTapSpinsThenLocks()
	{
		Main1();
		Scene.Run("swipe 60 0");
		Assert.Equal(10f, Player.transform.localEulerAngles.z, 2);
		Assert.Equal(2f, Player.GetComponent<AudioSource>().pitch);
		Assert.True(Player.GetComponent<AudioSource>().isPlaying);
		Scene.Run("tap 2");
		Assert.True(Player.rolling_on);
		Assert.True(Player.st_prefab_fire.activeSelf);
		Assert.Contains("audio: Player_Collider plays rolling_se", Screen());
		Scene.Run("frames 50");
		Assert.False(Player.rolling_on);
		Assert.Equal(Quaternion.identity, Player.transform.localRotation);
		Assert.False(Player.st_prefab_fire.activeSelf);
		Scene.Run("tap 2");
		Assert.False(Player.rolling_on);
		Scene.Run("frames 31", "tap 2");
		Assert.True(Player.rolling_on);
		Scene.NoErrors();
	}

	[Fact]
	public void G7_StarsAndPointsScoreWallsHurtSpinBreaksStoneAndAHitWithoutStarsEndsTheRun()
	{
		Main1();
		FlyTo(100);
		Assert.Equal(2, Player.coin_point);
		Player.transform.localRotation = Quaternion.Euler(0, 0, 180);
		FlyTo(300);
		Assert.Equal(2, Player.coin_point);

		GameObject center1 = Course.st_prefab_center1;
		Transform stone = Wall(center1, 1);
		Assert.Equal("Wall_Stone_P1", stone.name);
		FlyTo(stone.position.z - 4);
		Steer(stone, 14.4f * 5);
		Scene.Run("tap 2");
		FlyTo(stone.position.z + 10);
		Assert.False(stone.GetComponentInChildren<Explosion_Stone>().GetComponent<MeshRenderer>().enabled);
		Assert.Equal(stone.position, GameObject.Find("Broken_Stones").transform.position);
		Assert.Equal(220f, Player.score_point);
		FlyTo(470);
		Player.transform.localRotation = Quaternion.Euler(0, 0, 180);

		NextRoll(7);
		Transform p2 = Wall(center1, 2);
		FlyTo(647);
		Steer(p2, 180);
		FlyTo(660);
		Assert.Equal(340f, Player.score_point);

		Transform p3 = Wall(center1, 3);
		FlyTo(p3.position.z - 3);
		Steer(p3);
		FlyTo(p3.position.z + 3);
		Assert.Equal(0, Player.coin_point);
		Assert.True(Player.muteki_on);
		Assert.Contains("text: Text_Star_Minus \"star -3\"", Screen());
		Assert.Contains("object: Damage(Clone)", Screen());

		Transform last = Wall(Course.st_prefab_right1, 2);
		FlyTo(last.position.z - 3);
		Steer(last);
		for (int i = 0; i < 8 && Player.player_collider.activeSelf; i++) Host.Frames(1);
		Assert.False(Player.player_collider.activeSelf);
		Assert.Null(GameObject.Find("Path_Right1"));
		Scene.Run("frames 119");
		Assert.Null(GameObject.Find("Result(Clone)"));
		Scene.Run("frames 3");
		Assert.NotNull(GameObject.Find("Result(Clone)"));
		Assert.Contains("Label \"Now Score  : 000340\"", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void G8_CentreTrapsRiseOnTheirPathMessagesAndResetBehindWhileTheDecorationsRun()
	{
		Main1();
		NextRoll(2);
		Animator pilot = Scene.Find<Animator>("Pilot");
		FlyTo(256);
		Assert.True(pilot.GetBool("JumpDown"));
		FlyTo(270);
		Assert.False(pilot.GetBool("JumpDown"));
		Transform center3 = Course.st_prefab_center3.transform;
		Transform loop = center3.FindChild("Light_P1").FindChild("Light_Loop(Clone)");
		FlyTo(432);
		Assert.NotEqual(0f, loop.localEulerAngles.z);
		string[] traps = { "Center3_Trap1_center", "Center3_Trap1_left", "Center3_Trap1_right" };
		Assert.Equal(1, traps.Count(n => center3.FindChild(n).localPosition.y == (n.EndsWith("center") ? -93 : -55)));
		FlyTo(901);
		Assert.False(center3.gameObject.activeSelf);
		Assert.Equal(new Vector3(0, -140, 130), center3.FindChild("Center3_Trap1_center").localPosition);
		Assert.Equal(new Vector3(-33, -150, 177), center3.FindChild("Center3_Trap1_left").localPosition);
		Scene.NoErrors();
	}

	[Fact]
	public void G9_ARestPieceLaunchesASaucerThatAClickOnItScores()
	{
		Main1();
		FlyTo(310);
		NextRoll(Course.pre_change);
		FlyTo(601);
		Assert.Equal(100, Course.st_change);
		Assert.True(Course.st_prefab_default2.activeSelf);
		UFO_Move saucers = Scene.Find<UFO_Move>("UFO_Controll");
		string n = (saucers.ufo_select + 1).ToString("00");
		Assert.True(saucers.ufo_pop.activeSelf);
		Match at = Match.Empty;
		for (int i = 0; i < 300 && !at.Success; i++) { Host.Frames(1); at = Regex.Match(Screen(), "object: UFO_" + n + @" at \((\d+), (\d+)\)"); }
		float before = Player.score_point;
		Scene.Run("click " + at.Groups[1] + " " + at.Groups[2]);
		Assert.Equal(before + 200, Player.score_point);
		Assert.True((bool)typeof(Touch_Ray).GetField("ufo_" + n + "_get").GetValue(Scene.Find<Touch_Ray>("UFO_Controll")));
		Assert.False(saucers.ufo_pop.activeSelf);
		Assert.Contains("text: Text_UFO_Score(Clone) \"Get Bonus +200\"", Screen());
		Assert.Contains("audio: Hit_Eff plays ufo_hit", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void G10_PauseStopsTimeAndMutesThenBackRetryAndGoTitle()
	{
		Main1();
		Scene.Run("frames 10", "click 820 650");
		float z = Target.position.z;
		Scene.Run("frames 10", "swipe 60 0", "screen");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(z, Target.position.z);
		Assert.Equal(0f, Player.transform.localEulerAngles.z);
		Assert.True(Scene.Find<AudioSource>("GameController").mute && Scene.Find<AudioSource>("Main Camera").mute);
		Assert.Contains("Button \"ReTry\" (360, 920, 360, 100)", Host.Lines.Last());
		Scene.Run("click 540 790", "frames 5");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Scene.Find<AudioSource>("GameController").mute);
		Assert.True(Target.position.z > z);
		Scene.Run("click 820 650", "click 540 970", "frames 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Target.position.z < z);
		Scene.Run("click 820 650", "click 540 1150");
		Assert.Equal("title", Application.loadedLevelName);
		Scene.NoErrors();
	}

	[Fact]
	public void G11_BigStarOnTheBonusPieceSpeedsUpAndRunsItsTimeline()
	{
		Main1();
		Player.score_point = 10000;
		FlyTo(301);
		Assert.Equal(777, Course.pre_change);
		Assert.Equal(new Vector3(0, 0, 300), Course.st_prefab_bonus.transform.position);
		FlyTo(449);
		Scene.Run("frames 2");
		Assert.True(Player.big_star_on);
		Assert.Equal(300f, Player.path_bonus.GetComponent<CameraPathAnimator>().pathSpeed);
		Assert.True(Player.st_prefab_fire.activeSelf);
		Assert.False(Scene.Find<AudioSource>("GameController").isPlaying);
		Assert.Contains("audio: Big_Star_SE plays big_star_se", Screen());
		Scene.Run("frames 72");
		Assert.Contains("audio: Big_Star plays big_star_bgm", Screen());
		Scene.Run("frames 108");
		Assert.Equal(2300f, Course.st_prefab_bonus.transform.FindChild("Rainbow_Road").localPosition.z);
		Scene.Run("frames 90");
		Assert.False(Player.big_star_on);
		Assert.False(Player.st_prefab_fire.activeSelf);
		Assert.Equal(200f, Player.path_bonus.GetComponent<CameraPathAnimator>().pathSpeed);
		Assert.True(Scene.Find<AudioSource>("GameController").isPlaying);
		Scene.NoErrors();
	}

	[Fact]
	public void G12_ResultSavesTheBestItsButtonsLeadOnAndTheTitlePostsIt()
	{
		Main1(1, "Best_Score_Swipe=500\n");
		Player.score_point = 1234;
		Player.max_combo_cnt = 7;
		Player.SendMessage("GameOver");
		Scene.Run("frames 125", "screen");
		Assert.Contains("Label \"Best Score : 001234\"", Host.Lines.Last());
		Assert.Contains("Label \"SwipeControls Result\"", Host.Lines.Last());
		Assert.Contains("Label \"Now MaxCombo  : 007\"", Host.Lines.Last());
		Assert.Equal(1234f, PlayerPrefs.GetFloat("Best_Score_Swipe"));
		Scene.Run("click 390 1165", "click 690 1165");
		Assert.Equal(1, Scene.Count("score 1234 posted to LEADERBOARD_ID_SWIPE_SCORE"));
		Assert.Equal(1, Scene.Count("ads: video ad shown"));
		Scene.Run("click 390 1035", "frames 1");
		Assert.Equal(0f, Player.score_point);
		Player.score_point = 800;
		Player.SendMessage("GameOver");
		Scene.Run("frames 125", "screen");
		Assert.Contains("Label \"Best Score : 001234\"", Host.Lines.Last());
		Assert.Contains("Label \"Now Score  : 000800\"", Host.Lines.Last());
		Scene.Run("click 690 1035", "frames 2", "click 500 1100");
		Assert.Equal("title", Application.loadedLevelName);
		Assert.Equal(2, Scene.Count("score 1234 posted to LEADERBOARD_ID_SWIPE_SCORE"));
		Scene.NoErrors();
	}

	[Fact]
	public void G13_HudShowsScoreCoinsCombosAndPops()
	{
		Main1();
		FlyTo(20);
		Assert.Contains("text: Text_CoinPoint \"01\"", Screen());
		Assert.Contains("text: Text_Star_Plus \"star +1\"", Screen());
		Player.SendMessage("trap_clear");
		Scene.Run("frames 1");
		Assert.Contains("text: Text_ScorePoint \"Score   000100\"", Screen());
		Assert.Contains("text: Text_Score_Pop \"score +100\"", Screen());
		Assert.DoesNotContain("text: Text_Combo1", Screen());
		Player.SendMessage("trap_clear");
		Scene.Run("frames 1");
		Assert.Contains("text: Text_Combo1 \"2 combo\"", Screen());
		Assert.Contains("text: Text_Combo2 \"x 1.2\"", Screen());
		Scene.Run("frames 61");
		Assert.DoesNotContain("text: Text_Score_Pop", Screen());
		Player.SendMessage("trap_failed");
		Scene.Run("frames 3");
		Assert.Contains("text: Text_CoinPoint \"00\"", Screen());
		Assert.Contains("text: Text_Star_Minus \"star -3\"", Screen());
		Assert.DoesNotContain("text: Text_Combo", Screen());
		Player.SendMessage("trap_clear");
		Scene.Run("frames 1");
		Assert.Contains("text: Text_NoStar1 \"No Star Bonus!\"", Screen());
		Assert.Contains("text: Text_NoStar2 \"+ 100\"", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void G14_SkyChangesOnceTheFlownPieceAllowsIt()
	{
		Main1();
		Course.SendMessage("bg_change2");
		Scene.Run("frames 5");
		Assert.Contains("skybox: sky_1", Screen());
		FlyTo(301);
		Assert.Equal(0, Course.pre_change);
		Assert.Contains("skybox: sky_2", Screen());
		Assert.False(Scene.Find<Skybox>("Main Camera").enabled);
		Scene.NoErrors();
	}
}
