/*
 * End-to-end tests that drive the course scenes through Host commands ("frames", "click", "swipe",
 * "tap", "gyro", "screen"). Each test then checks component fields, transforms, PlayerPrefs and
 * the text Host prints. The helpers at the top look objects up by name on each use. Main1 loads
 * the course, and FlyTo advances frames until the Target passes a z. NextRoll seeds Random so that
 * the GameController's next piece roll is known. Most tests load, seed, fly, then assert, and they
 * end with Scene.NoErrors so that any error Host logged fails the test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Each property looks its object up by name on every access, so after a reload or a retry it
	/// returns the object now in the scene rather than one from an earlier load.
	/// </summary>
	static PlayerMove Player { get { return Scene.Find<PlayerMove>("Player"); } }
	static GameController Course { get { return Scene.Find<GameController>("GameController"); } }
	static Transform Target { get { return GameObject.Find("Target").transform; } }
	/// <summary>
	/// Returns the text Host renders for the current frame; tests search it for the "audio:",
	/// "text:" and "object:" lines it holds.
	/// </summary>
	static string Screen() { return Host.ScreenText(); }

	/// <summary>Loads main1 on its own with a scheme (1 swipe, 2 sensor) and runs its first frame.</summary>
	static void Main1(int scheme = 1, string prefs = "")
	{
		// The prefs string is written as the PlayerPrefs file before loading, one "key=value" per
		// line, so stored bests can be set up per test.
		Scene.Load("main1", prefs);
		// The scheme is set after the load and before any frame runs.
		Scene.Find<Selected_Type>("Selected_Type").controller_type = scheme;
		Scene.Run("frames 1");
	}

	/// <summary>
	/// Advances one frame at a time until Target reaches z, giving up after 6000 frames so a run
	/// that has stopped cannot hang the test; FlyTo(151) from the start stops on the first frame
	/// with z of at least 151.
	/// </summary>
	static void FlyTo(float z) { for (int i = 0; i < 6000 && Target.position.z < z; i++) Host.Frames(1); }

	/// <summary>Seeds the stand-in's Random so that GameController's next roll gives this piece.</summary>
	static void NextRoll(int piece)
	{
		// Tries seeds from 1 upward until the first Range(0, 19) draw equals piece, then seeds
		// again with that value so the game's next draw repeats it. The int Range excludes 19, so
		// piece must be 0 to 18 for the loop to end, and no other Random draw may come between
		// this call and the roll.
		for (int seed = 1; ; seed++)
		{
			Random.InitState(seed);
			if (Random.Range(0, 19) == piece) { Random.InitState(seed); return; }
		}
	}

	/// <summary>The wall holder St_Make_Trap left active at a position of a piece.</summary>
	static Transform Wall(GameObject piece, int p)
	{
		// Each position p of a piece has a stone and a gold holder; this returns the stone one if
		// it is active and otherwise the gold one, without checking that one.
		Transform stone = piece.transform.FindChild("Wall_Stone_P" + p);
		return stone.gameObject.activeSelf ? stone : piece.transform.FindChild("Wall_Gold_P" + p);
	}

	/// <summary>Turns the player so its ship (6 below the line unturned) points at a wall's block, plus a turn.</summary>
	static void Steer(Transform wall, float turn = 0)
	{
		// Takes the point 6 units along the wall holder's x axis and expresses it in Target's
		// frame. The unturned ship sits at -90 degrees, so turning by the point's angle plus 90
		// brings it onto the point; turn adds extra degrees on top.
		Vector3 c = Target.InverseTransformPoint(wall.TransformPoint(new Vector3(6, 0, 0)));
		Player.transform.localRotation = Quaternion.Euler(0, 0, Mathf.Atan2(c.y, c.x) * Mathf.Rad2Deg + 90 + turn);
	}

	[Fact]
	public void SchemeChosenOnItsScreenIsKeptIntoTheCourse()
	{
		Scene.Load("controller_type");
		Scene.Run("frames 1", "screen");
		// After "screen", Host.Lines.Last() is that frame's rendered screen.
		Assert.Contains("Label \"Select Control Scheme.\" (290, 560, 500, 150)", Host.Lines.Last());
		// Picks the scheme by click, then feeds a gyro reading of 0.5; the course must load with
		// scheme 2 and show that reading as an 18 degree roll and a pitch of 1.5 on the player's
		// AudioSource.
		Scene.Run("click 540 1200", "frames 1", "gyro 0.5", "frames 6");
		Assert.Equal("main1", Application.loadedLevelName);
		Assert.Equal(2, Scene.Find<Selected_Type>("Selected_Type").controller_type);
		Assert.Equal(18f, Player.transform.localEulerAngles.z, 1);
		Assert.Equal(1.5f, Player.GetComponent<AudioSource>().pitch, 3);
		Scene.NoErrors();
	}

	[Fact]
	public void CoursePlacesRolledPiecesSetsTheirTrapsAndHidesThemBehind()
	{
		Main1();
		// Piece 0 is center1; it is laid one piece ahead, at z 300, with st_change 0.
		NextRoll(0);
		FlyTo(151);
		GameObject center1 = Course.st_prefab_center1;
		Assert.Equal(0, Course.st_change);
		Assert.True(center1.activeSelf);
		Assert.Equal(new Vector3(0, 0, 300), center1.transform.position);
		// At every position exactly one of the stone and gold holders is active.
		for (int p = 1; p <= 3; p++)
			Assert.NotEqual(center1.transform.FindChild("Wall_Stone_P" + p).gameObject.activeSelf, center1.transform.FindChild("Wall_Gold_P" + p).gameObject.activeSelf);
		// Once Target passes 300 the piece behind (default1) is hidden and pre_change records the
		// piece now flown.
		FlyTo(301);
		Assert.False(Course.st_prefab_default1.activeSelf);
		Assert.Equal(0, Course.pre_change);
		// The roll of 7 lays right1 at z 900, a further 300 on. Meanwhile center1's second wall
		// stands at y 10, and it drops back to -10 once center1 is left behind and hidden.
		NextRoll(7);
		FlyTo(652);
		Assert.Equal(10f, Wall(center1, 2).localPosition.y, 2);
		Assert.Equal(7, Course.st_change);
		Assert.Equal(new Vector3(0, 0, 900), Course.st_prefab_right1.transform.position);
		FlyTo(901);
		Assert.False(center1.activeSelf);
		Assert.Equal(-10f, Wall(center1, 2).localPosition.y, 2);
		// The Right1 path is moved along with its piece.
		Assert.Equal(new Vector3(0, 0, 900), GameObject.Find("Path_Right1").transform.position);
		Assert.Contains("audio: GameController plays main_bgm1", Screen());
		// With the collider off nothing can end the run, so 5000 more frames check that main_bgm1
		// is still reported.
		Player.player_collider.SetActive(false);
		Scene.Run("frames 5000");
		Assert.Contains("audio: GameController plays main_bgm1", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void OnACurvedPieceTheRideFacesAlongThePathAndMeetsWhatStandsAcrossIt()
	{
		Main1();
		// Piece 16 is the curved left3.
		NextRoll(16);
		FlyTo(301);
		Transform left3 = Course.st_prefab_left3.transform, wall = Wall(left3.gameObject, 2);
		// The direction along left3 toward x -300; once Target is 20 to the left, Target, the wall
		// and the star must all face it within 0.001.
		Vector3 across = new Vector3(-300, 0, 500f / 3).normalized;
		while (Target.position.x > -20) Host.Frames(1);
		Assert.Equal(0f, Vector3.Distance(across, Target.forward), 3);
		Assert.Equal(0f, Vector3.Distance(across, wall.forward), 3);
		Assert.Equal(0f, Vector3.Distance(across, left3.FindChild("Star_P2_Center").forward), 3);
		Assert.Matches(@"object: Wall_\w+_Parts at \((\d+), (\d+)\)", Screen());
		while (Target.position.x > left3.FindChild("Star_P2_Center").position.x - 10) Host.Frames(1);
		// Set after the star is passed so only the wall changes it: a hit costs 3 stars, 5 - 3 =
		// 2.
		Player.coin_point = 5;
		Steer(wall);
		while (Target.position.x > wall.position.x - 10) Host.Frames(1);
		Assert.Equal(2, Player.coin_point);
		Scene.NoErrors();
	}

	[Fact]
	public void SwipeTurnsWithPitchAndADoubleTapSpinsThenLocks()
	{
		Main1();
		// A swipe of 60 gives a 10 degree turn and a swing sound at pitch 2.
		Scene.Run("swipe 60 0");
		Assert.Equal(10f, Player.transform.localEulerAngles.z, 2);
		Assert.Contains("audio: Player plays swing pitch 2\n", Screen());
		// A double tap starts the spin with the fire effect. After 50 frames the spin is over and
		// the ship is back to no rotation. A tap straight after that is refused, while one 31
		// frames later spins again.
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
	public void StarsAndPointsScoreWallsHurtSpinBreaksStoneAndAHitWithoutStarsEndsTheRun()
	{
		Main1();
		NextRoll(0);
		// Stars on the way to z 100 give 2 coins; turned 180 degrees, the ship then gets no more
		// before 300.
		FlyTo(100);
		Assert.Equal(2, Player.coin_point);
		Player.transform.localRotation = Quaternion.Euler(0, 0, 180);
		FlyTo(300);
		Assert.Equal(2, Player.coin_point);

		GameObject center1 = Course.st_prefab_center1;
		Transform gold = Wall(center1, 1);
		// Steered into the gold wall with 2 coins: the 3-star loss stops at 0, the ship turns
		// invincible (muteki_on), a Damage effect appears and no points are given.
		FlyTo(gold.position.z - 3);
		Steer(gold);
		FlyTo(gold.position.z + 10);
		Assert.Equal(0, Player.coin_point);
		Assert.True(Player.muteki_on);
		Assert.Contains("text: Text_Star_Minus \"star -3\"", Screen());
		Assert.Contains("object: Damage(Clone)", Screen());
		Assert.Equal(0f, Player.score_point);

		Transform stone = Wall(center1, 2);
		Assert.Equal("Wall_Stone_P2", stone.name);
		// The stone wall is met while spinning (a double tap, with 72 extra degrees of turn). The
		// block's mesh is hidden, broken stones appear at its z, and the score becomes 220.
		FlyTo(stone.position.z - 4);
		Steer(stone, 14.4f * 5);
		Scene.Run("tap 2");
		FlyTo(stone.position.z + 10);
		Assert.False(stone.GetComponentInChildren<Explosion_Stone>().GetComponent<MeshRenderer>().enabled);
		Assert.Equal(stone.position.z, GameObject.Find("Broken_Stones").transform.position.z);
		Assert.Equal(220f, Player.score_point);

		Transform last = Wall(center1, 3);
		// With no coins left, the third wall ends the run within 8 frames and removes the Center1
		// path; the result appears between 119 and 122 frames later and shows that score.
		FlyTo(last.position.z - 3);
		Steer(last);
		for (int i = 0; i < 8 && Player.player_collider.activeSelf; i++) Host.Frames(1);
		Assert.False(Player.player_collider.activeSelf);
		Assert.Null(GameObject.Find("Path_Center1"));
		Scene.Run("frames 119");
		Assert.Null(GameObject.Find("Result(Clone)"));
		Scene.Run("frames 3");
		Assert.NotNull(GameObject.Find("Result(Clone)"));
		Assert.Contains("Label \"Now Score  : 000220\"", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void TurnedWallsHitOnlyWhenMetAndBeforeTheirPassingPoints()
	{
		Main1();
		// No input is given, so the ship flies on without steering; each frame records when the
		// score last rose.
		Scene.Run("frames 999");
		int rise = -100, hits = 0;
		for (int frame = 1000; frame <= 3500; frame++)
		{
			float score = Player.score_point;
			bool shielded = Player.muteki_on;
			Host.Frames(1);
			if (Player.score_point > score) rise = frame;
			// A new invincibility marks a hit, and it must come more than 10 frames after the last
			// points, so a wall that already scored cannot hurt afterwards. rise starts at -100,
			// so a hit before any points passes.
			if (Player.muteki_on && !shielded) { hits++; Assert.True(frame - rise > 10, "hit at " + frame + " after points at " + rise); }
		}
		// Exactly two hits happen in frames 1000 to 3500.
		Assert.Equal(2, hits);
		Scene.NoErrors();
	}

	[Fact]
	public void CentreTrapsRiseOnTheirPathMessagesAndResetBehindWhileTheDecorationsRun()
	{
		Main1();
		// Piece 2 is center3.
		NextRoll(2);
		Animator pilot = Scene.Find<Animator>("Pilot");
		FlyTo(256);
		// Pilot's JumpDown is on at z 256 and off again by 270.
		Assert.True(pilot.GetBool("JumpDown"));
		FlyTo(270);
		Assert.False(pilot.GetBool("JumpDown"));
		Transform center3 = Course.st_prefab_center3.transform;
		// Light_Loop copies hang under lights of center3 and of center7, and the one on center3 is
		// turning by z 432.
		Transform loop = center3.FindChild("Light_P1").FindChild("Light_Loop(Clone)");
		Assert.NotNull(Course.st_prefab_center7.transform.FindChild("Light_P3").FindChild("Light_Loop(Clone)"));
		FlyTo(432);
		Assert.NotEqual(0f, loop.localEulerAngles.z);
		string[] traps = { "Center3_Trap1_center", "Center3_Trap1_left", "Center3_Trap1_right" };
		// Exactly one of the three traps is at its raised height, -93 for the centre one and -55
		// for the sides.
		Assert.Equal(1, traps.Count(n => center3.FindChild(n).localPosition.y == (n.EndsWith("center") ? -93 : -55)));
		Assert.Contains("object: Center3_Block at (375, 960)", Screen());
		// Roll 4 gives center5; once center3 is behind, it is hidden and its traps are back at
		// their starting positions.
		NextRoll(4);
		FlyTo(901);
		Assert.False(center3.gameObject.activeSelf);
		Assert.Equal(new Vector3(0, -140, 130), center3.FindChild("Center3_Trap1_center").localPosition);
		Assert.Equal(new Vector3(-33, -150, 177), center3.FindChild("Center3_Trap1_left").localPosition);
		FlyTo(1125);
		Assert.Contains("object: Center5_Block at (331, 1208)", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void ARestPieceLaunchesASaucerThatAClickOnItScores()
	{
		Main1();
		FlyTo(310);
		// Rolling pre_change, the piece being flown, repeats it, which lays the rest piece
		// (st_change 100) and a saucer.
		NextRoll(Course.pre_change);
		FlyTo(601);
		Assert.Equal(100, Course.st_change);
		Assert.True(Course.st_prefab_default2.activeSelf);
		UFO_Move saucers = Scene.Find<UFO_Move>("UFO_Controll");
		// ufo_select counts from 0, so select 0 is UFO_01.
		string n = (saucers.ufo_select + 1).ToString("00");
		Assert.True(saucers.ufo_pop.activeSelf);
		Match at = Match.Empty;
		// Waits up to 300 frames for the saucer to appear on screen, then clicks at the
		// coordinates printed for it.
		for (int i = 0; i < 300 && !at.Success; i++) { Host.Frames(1); at = Regex.Match(Screen(), "object: UFO_" + n + @" at \((\d+), (\d+)\)"); }
		float before = Player.score_point;
		Scene.Run("click " + at.Groups[1] + " " + at.Groups[2]);
		Assert.Equal(before + 200, Player.score_point);
		// Touch_Ray has a ufo_NN_get field per saucer, read here by reflection.
		Assert.True((bool)typeof(Touch_Ray).GetField("ufo_" + n + "_get").GetValue(Scene.Find<Touch_Ray>("UFO_Controll")));
		Assert.False(saucers.ufo_pop.activeSelf);
		Assert.Contains("text: Text_UFO_Score(Clone) \"Get Bonus +200\"", Screen());
		Assert.Contains("audio: Hit_Eff plays ufo_hit", Screen());
		Host.Frames(30);
		// A second pop of 300 comes 30 frames later; 40 frames after that only its text remains.
		Scene.Find<Hit_Eff>("Hit_Eff").ufo_score_pop(300);
		Host.Frames(40);
		Assert.DoesNotContain("+200", Screen());
		Assert.Contains("\"Get Bonus +300\"", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void PauseStopsTimeAndMutesThenBackRetryAndGoTitle()
	{
		Main1();
		// A click at 820 650 opens the pause menu.
		Scene.Run("frames 10", "click 820 650");
		float z = Target.position.z;
		// While paused, time stands still: Target does not move, a swipe does not turn the ship,
		// and both sounds are muted.
		Scene.Run("frames 10", "swipe 60 0", "screen");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(z, Target.position.z);
		Assert.Equal(0f, Player.transform.localEulerAngles.z);
		Assert.Contains("audio: GameController plays main_bgm1 pitch 1 muted", Host.Lines.Last());
		Assert.Contains("audio: Main Camera plays jet_loop pitch 1 muted", Host.Lines.Last());
		Assert.Contains("Button \"ReTry\" (360, 920, 360, 100)", Host.Lines.Last());
		// Back resumes at time scale 1 with the music unmuted.
		Scene.Run("click 540 790", "frames 5");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("audio: GameController plays main_bgm1 pitch 1\n", Screen());
		Assert.True(Target.position.z > z);
		// ReTry restarts the course, so Target ends up behind where it was paused.
		Scene.Run("click 820 650", "click 540 970", "frames 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Target.position.z < z);
		// The third button leads to the title.
		Scene.Run("click 820 650", "click 540 1150");
		Assert.Equal("title", Application.loadedLevelName);
		Scene.NoErrors();
	}

	[Fact]
	public void BigStarOnTheBonusPieceSpeedsUpAndRunsItsTimeline()
	{
		Main1();
		// 10000 points makes the next piece the bonus one (777), laid at z 300.
		Player.score_point = 10000;
		FlyTo(301);
		Assert.Equal(777, Course.pre_change);
		Assert.Equal(new Vector3(0, 0, 300), Course.st_prefab_bonus.transform.position);
		// Meeting the big star near z 449 starts it: path speed 300, fire shown, course music
		// stopped.
		FlyTo(449);
		Scene.Run("frames 2");
		Assert.True(Player.big_star_on);
		Assert.Equal(300f, Player.path_bonus.GetComponent<CameraPathAnimator>().pathSpeed);
		Assert.True(Player.st_prefab_fire.activeSelf);
		Assert.False(Scene.Find<AudioSource>("GameController").isPlaying);
		Assert.Contains("audio: Big_Star_SE plays big_star_se", Screen());
		// 72 frames later the star's music plays, and 108 more bring the rainbow road to z 2300.
		// 90 more end the star, restoring speed 200, the fire and the music. The score is then
		// 10720 and the stone on P3 stays whole.
		Scene.Run("frames 72");
		Assert.Contains("audio: Big_Star plays big_star_bgm", Screen());
		Scene.Run("frames 108");
		Assert.Equal(2300f, Course.st_prefab_bonus.transform.FindChild("Rainbow_Road").localPosition.z);
		Scene.Run("frames 90");
		Assert.False(Player.big_star_on);
		Assert.False(Player.st_prefab_fire.activeSelf);
		Assert.Equal(200f, Player.path_bonus.GetComponent<CameraPathAnimator>().pathSpeed);
		Assert.True(Scene.Find<AudioSource>("GameController").isPlaying);
		Assert.Equal(10720f, Player.score_point);
		Assert.True(Course.st_prefab_bonus.transform.FindChild("Wall_Stone_P3").GetComponentInChildren<Explosion_Stone>().GetComponent<MeshRenderer>().enabled);
		Scene.NoErrors();
	}

	[Fact]
	public void ResultSavesTheBestItsButtonsLeadOnAndTheTitlePostsIt()
	{
		// Starts with a stored best of 500 for the swipe scheme.
		Main1(1, "Best_Score_Swipe=500\n");
		Player.score_point = 1234;
		Player.max_combo_cnt = 7;
		Player.SendMessage("GameOver");
		// GameOver shows the result after about 120 frames; 125 leaves margin.
		Scene.Run("frames 125", "screen");
		Assert.Contains("Label \"Best Score : 001234\"", Host.Lines.Last());
		Assert.Contains("Label \"SwipeControls Result\"", Host.Lines.Last());
		Assert.Contains("Label \"Now MaxCombo  : 007\"", Host.Lines.Last());
		Assert.Equal(1234f, PlayerPrefs.GetFloat("Best_Score_Swipe"));
		// The result's two lower buttons post the score once and show a video ad once.
		Scene.Run("click 390 1165", "click 690 1165");
		Assert.Equal(1, Scene.Count("score 1234 posted to LEADERBOARD_ID_SWIPE_SCORE"));
		Assert.Equal(1, Scene.Count("ads: video ad shown"));
		// Retry resets the score; a worse second run leaves the best at 1234.
		Scene.Run("click 390 1035", "frames 1");
		Assert.Equal(0f, Player.score_point);
		Player.score_point = 800;
		Player.SendMessage("GameOver");
		Scene.Run("frames 125", "screen");
		Assert.Contains("Label \"Best Score : 001234\"", Host.Lines.Last());
		Assert.Contains("Label \"Now Score  : 000800\"", Host.Lines.Last());
		// The other result button leads to the title, where World Ranking posts the stored best a
		// second time.
		Scene.Run("click 690 1035", "frames 2", "click 500 1100");
		Assert.Equal("title", Application.loadedLevelName);
		Assert.Equal(2, Scene.Count("score 1234 posted to LEADERBOARD_ID_SWIPE_SCORE"));
		Scene.NoErrors();
	}

	[Fact]
	public void HudShowsScoreCoinsCombosAndPops()
	{
		Main1();
		// The first star near the start sets the coins to 01.
		FlyTo(20);
		Assert.Contains("text: Text_CoinPoint \"01\"", Screen());
		Assert.Contains("text: Text_Star_Plus \"star +1\"", Screen());
		// A trap_clear gives 100 points with no combo shown; a second shows 2 combo at x 1.2.
		Player.SendMessage("trap_clear");
		Scene.Run("frames 1");
		Assert.Contains("text: Text_ScorePoint \"Score   000100\"", Screen());
		Assert.Contains("text: Text_Score_Pop \"score +100\"", Screen());
		Assert.DoesNotContain("text: Text_Combo1", Screen());
		Player.SendMessage("trap_clear");
		Scene.Run("frames 1");
		Assert.Contains("text: Text_Combo1 \"2 combo\"", Screen());
		Assert.Contains("text: Text_Combo2 \"x 1.2\"", Screen());
		// The score pop is gone after 61 frames.
		Scene.Run("frames 61");
		Assert.DoesNotContain("text: Text_Score_Pop", Screen());
		// trap_failed takes 3 stars, down to 0, and clears the combo; a clear with no stars then
		// shows the no-star bonus of 100.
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
	public void SkyChangesOnceTheFlownPieceAllowsIt()
	{
		Main1();
		NextRoll(0);
		// A sky change asked for before the flown piece allows it waits: still sky_1 after 5
		// frames, and sky_2 once piece 0 is flown.
		Course.SendMessage("bg_change2");
		Scene.Run("frames 5");
		Assert.Contains("skybox: sky_1", Screen());
		FlyTo(301);
		Assert.Equal(0, Course.pre_change);
		Assert.Contains("skybox: sky_2", Screen());
		Assert.False(Scene.Find<Skybox>("Main Camera").enabled);
		Scene.NoErrors();
	}

	[Fact]
	public void ScoreTiersSpeedEveryPathStepTheMusicAndRequestSkiesAndTheBonus()
	{
		Main1();
		string[] paths = { "Bonus", "Default", "Center1", "Center3", "Center4", "Center5", "Center7", "Left1", "Left2", "Right1", "Right2", "Under1", "Under2", "Up1", "Up2" };
		// Each tier is a score, the path speed for all paths, and the music clip; bg_change2 is
		// requested from 5000 on.
		object[][] tiers = { new object[] { 500f, 70f, "main_bgm1" }, new object[] { 1000f, 100f, "main_bgm2" }, new object[] { 3000f, 130f, "main_bgm2" }, new object[] { 5000f, 160f, "main_bgm3" }, new object[] { 10000f, 200f, "main_bgm4" } };
		foreach (object[] tier in tiers)
		{
			Player.score_point = (float)tier[0];
			Scene.Run("frames 1");
			Assert.All(paths, n => Assert.Equal((float)tier[1], Scene.Find<CameraPathAnimator>("Path_" + n).pathSpeed));
			Assert.Contains("audio: GameController plays " + tier[2], Screen());
			Assert.Equal((float)tier[0] >= 5000, Course.bg_change2_on);
		}
		// By 10000 the third sky and the bonus are requested too; once cleared, the bonus request
		// is made again at 50000.
		Assert.True(Course.bg_change3_on);
		Assert.True(Course.bonus_stage_on);
		Course.bonus_stage_on = false;
		Player.score_point = 50000;
		Scene.Run("frames 1");
		Assert.True(Course.bonus_stage_on);
		Scene.NoErrors();
	}

	[Fact]
	public void ComboMultiplierRisesWithTheCountAndAHitResetsIt()
	{
		Main1();
		// Multipliers for combos 1 to 10; past 10 the expression gives 1.5 below 20, 2 below 30,
		// 2.5 below 50 and 3 at 50, so the 25th clear adds 100 × 2 = 200.
		float[] steps = { 1f, 1.2f, 1.2f, 1.2f, 1.3f, 1.3f, 1.3f, 1.3f, 1.3f, 1.5f };
		for (int n = 1; n <= 50; n++)
		{
			float before = Player.score_point;
			Player.SendMessage("trap_clear");
			float bonus = n <= 10 ? steps[n - 1] : n < 20 ? 1.5f : n < 30 ? 2f : n < 50 ? 2.5f : 3f;
			Assert.Equal(100 * bonus, Player.score_point - before, 2);
		}
		Scene.Run("frames 1");
		Assert.Equal(50f, Player.max_combo_cnt);
		Assert.Contains("text: Text_Combo2 \"x 3\"", Screen());
		// A failure resets the combo, so the next clear is back to 100.
		Player.coin_point = 5;
		Player.SendMessage("trap_failed");
		float last = Player.score_point;
		Player.SendMessage("trap_clear");
		Assert.Equal(100f, Player.score_point - last, 2);
		Scene.NoErrors();
	}

	[Fact]
	public void CoinsStopAtZeroInvincibilityShieldsAndAHitWithNoneLeftEndsTheRun()
	{
		Main1();
		// Colliders of a gold trap and a stone wall, passed straight to the player's
		// OnTriggerEnter.
		Collider gold = Course.st_prefab_center5.transform.FindChild("Center5_Trap1").GetComponent<Collider>();
		Collider stone = Course.st_prefab_default2.transform.FindChild("Wall_Stone_P1").GetChild(0).GetComponent<Collider>();
		Player.transform.localRotation = Quaternion.Euler(0, 0, 180);
		FlyTo(240);
		// With 2 coins the gold trap leaves 0, not a negative count.
		Player.coin_point = 2;
		Player.SendMessage("OnTriggerEnter", gold);
		Assert.Equal(0, Player.coin_point);
		// Straight after, invincibility shields the stone hit; 122 frames later it is over, and
		// the same hit ends the run.
		Player.SendMessage("OnTriggerEnter", stone);
		Assert.True(Player.player_collider.activeSelf);
		Scene.Run("frames 122");
		Assert.False(Player.muteki_on);
		Assert.Equal(0, Player.coin_point);
		Player.SendMessage("OnTriggerEnter", stone);
		Assert.False(Player.player_collider.activeSelf);
		Assert.Contains("audio: Target plays se_2", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void ARollThatRepeatsTheFlownPieceLaysTheRestPieceAndLaunchesASaucer()
	{
		Main1();
		// Setting pre_change 4 and rolling 4 repeats the flown piece, so center5 is not laid and
		// the rest piece goes at z 600 with a saucer.
		Course.pre_change = 4;
		NextRoll(4);
		Course.SendMessage("st_make_from_path_center1");
		Assert.Equal(100, Course.st_change);
		Assert.False(Course.st_prefab_center5.activeSelf);
		Assert.True(Course.st_prefab_default2.activeSelf);
		Assert.Equal(new Vector3(0, 0, 600), Course.st_prefab_default2.transform.position);
		Assert.True(Scene.Find<UFO_Move>("UFO_Controll").ufo_pop.activeSelf);
		Scene.NoErrors();
	}

	[Fact]
	public void ABonusRequestReplacesOneRollAndABonusAfterTheBonusRests()
	{
		Main1();
		// A bonus request replaces the next roll and is cleared once used.
		Course.SendMessage("bonus_stage");
		Course.SendMessage("st_make_from_path_default");
		Assert.Equal(777, Course.st_change);
		Assert.False(Course.bonus_stage_on);
		Assert.True(Course.st_prefab_bonus.activeSelf);
		// Requested again while the bonus piece is flown, it yields the rest piece instead, laid
		// at z 3300.
		Course.pre_change = 777;
		Course.SendMessage("bonus_stage");
		Course.SendMessage("st_make_from_path_bonus");
		Assert.Equal(100, Course.st_change);
		Assert.Equal(new Vector3(0, 0, 3300), Course.st_prefab_default2.transform.position);
		Scene.NoErrors();
	}

	[Fact]
	public void SkyChangesWaitForPieces0_5_7_9_12AndTakeTurns()
	{
		Main1();
		// Both sky changes are queued; none of the pieces in this list lets one happen.
		Course.SendMessage("bg_change3");
		Course.SendMessage("bg_change2");
		foreach (int piece in new[] { 1, 2, 3, 4, 6, 8, 10, 11, 13, 14, 15, 16, 17, 18, 100, 777 })
		{
			Course.pre_change = piece;
			Scene.Run("frames 1");
		}
		Assert.Contains("skybox: sky_1", Screen());
		// Piece 9 allows sky_2 and piece 3 does not; 12 then allows the queued sky_3.
		Course.pre_change = 9;
		Scene.Run("frames 1");
		Assert.Contains("skybox: sky_2", Screen());
		Course.pre_change = 3;
		Scene.Run("frames 1");
		Assert.Contains("skybox: sky_2", Screen());
		Course.pre_change = 12;
		Scene.Run("frames 1");
		Assert.Contains("skybox: sky_3", Screen());
		Scene.NoErrors();
	}

	[Fact]
	public void SaucerChoiceWidensWithTheScoreAndEachFliesOutAndResets()
	{
		Main1();
		UFO_Move saucers = Scene.Find<UFO_Move>("UFO_Controll");
		// Pairs of score and number of saucers that can be chosen: three from 0 and still at 4999,
		// five from 5000, seven from 10000, nine from 30000 and all ten from 50000.
		int[][] ranges = { new[] { 0, 3 }, new[] { 4999, 3 }, new[] { 5000, 5 }, new[] { 10000, 7 }, new[] { 30000, 9 }, new[] { 50000, 10 } };
		foreach (int[] range in ranges)
		{
			Player.score_point = range[0];
			bool[] seen = new bool[10];
			// 100 triggers should reach every choice; seen[range[1] - 1] checks that the highest
			// one is reached.
			for (int i = 0; i < 100; i++) { saucers.SendMessage("UFO_Trigger"); seen[saucers.ufo_select] = true; }
			Assert.Equal(range[1], seen.Count(b => b));
			Assert.True(seen[range[1] - 1]);
		}
		// 320 frames later every saucer has flown out, been hidden and reset to local x 10.
		Scene.Run("frames 320");
		for (int i = 1; i <= 10; i++)
		{
			Transform ufo = saucers.transform.FindChild("UFO_" + i.ToString("00"));
			Assert.False(ufo.gameObject.activeSelf);
			Assert.Equal(10f, ufo.localPosition.x);
		}
		Assert.False(saucers.ufo_pop.activeSelf);
		Scene.NoErrors();
	}

	[Fact]
	public void BestsAreKeptPerSchemeAndOnlyRaised()
	{
		// Uses the sensor scheme, with bests stored for both schemes.
		Main1(2, "Best_Score_Sensor=900\nBest_Combo_Sensor=12\nBest_Score_Swipe=5000\n");
		Player.score_point = 800;
		Player.max_combo_cnt = 15;
		Scene.Find<Touch_Ray>("UFO_Controll").ufo_05_get = true;
		// The result is spawned directly, without GameOver.
		Object.Instantiate(Player.result);
		Scene.Run("frames 2", "screen");
		// Only sensor bests change, and only upward: the score of 800 stays below 900, the combo
		// of 15 replaces 12, the swipe best stays, and the caught saucer 05 is stored for sensor
		// only.
		Assert.Equal(900f, PlayerPrefs.GetFloat("Best_Score_Sensor"));
		Assert.Equal(15f, PlayerPrefs.GetFloat("Best_Combo_Sensor"));
		Assert.Equal(5000f, PlayerPrefs.GetFloat("Best_Score_Swipe"));
		Assert.Equal(777, PlayerPrefs.GetInt("Best_UFO_05_Sensor"));
		Assert.False(PlayerPrefs.HasKey("Best_UFO_05_Swipe"));
		Assert.Contains("Label \"SensorControls Result\"", Host.Lines.Last());
		Assert.Contains("Label \"Best Score : 000900\"", Host.Lines.Last());
		Assert.Contains("Texture [ufo_05] (670, 1276, 72, 72)", Host.Lines.Last());
		Scene.NoErrors();
	}

	[Fact]
	public void TrapsMoveFasterAsTheScoreGrows()
	{
		Main1();
		Course.st_prefab_center3.SetActive(true);
		Transform center3 = Course.st_prefab_center3.transform;
		Center3_Trap_On traps = Scene.Find<Center3_Trap_On>("Center3_Trap_On");
		string[] names = { "Center3_Trap1_center", "Center3_Trap1_left", "Center3_Trap1_right" };
		// Pairs of score and seconds before a trap rises.
		float[][] tiers = { new[] { 0f, 1.8f }, new[] { 1000f, 1.3f }, new[] { 3000f, 1f }, new[] { 5000f, 0.8f }, new[] { 10000f, 0.5f } };
		foreach (float[] tier in tiers)
		{
			traps.SendMessage("st_reset_trap_center3");
			Player.score_point = tier[0];
			traps.SendMessage("center3_trap1_on");
			// At 60 frames a second, checks just before and just after the delay: for 1000 points,
			// 1.3 s gives 75 frames with no trap up and 81 with one up.
			Scene.Run("frames " + (int)(tier[1] * 60 - 3));
			Assert.Equal(0, names.Count(n => center3.FindChild(n).localPosition.y == (n.EndsWith("center") ? -93 : -55)));
			Scene.Run("frames 6");
			Assert.Equal(1, names.Count(n => center3.FindChild(n).localPosition.y == (n.EndsWith("center") ? -93 : -55)));
		}
		Scene.NoErrors();
	}
}
