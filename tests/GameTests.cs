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
}
