/*
 * Drives the SharkLevelSelection scene, and once LoadingScene, through Play.Run and checks island
 * locks, the unlock popup, the camera turning between islands, level loading and the camera height
 * buttons. The IslandUnlocked pref sets how far the islands are open in each run. Statics written
 * with set before the scene settles steer what opens.
 */
using Xunit;

public class LevelSelectionTests
{
	const string Scene = "SharkLevelSelection";

	[Fact]
	public void L1_OpensWithUnlockCheckAndOffersUnlockOnEveryThirdVisit ()
	{
		// With IslandUnlocked=2, island 2 has no lock, island 3 keeps its lock, and the back
		// button sits at y 0.1 to two decimal places.
		string[] first = Play.Run (Play.Prefs ("IslandUnlocked=2"), "wait 3;show", Scene);
		Assert.Null (Play.Object (first [1], "IslandLock_2"));
		Assert.NotNull (Play.Object (first [1], "IslandLock_3"));
		Assert.Equal (0.1f, Play.Vector (Play.Object (first [1], "LevelBackBtn")) [1], 2);
		Assert.Null (Play.Object (first [1], "UnlockLevelPopup"));

		// With sv_showLevel set to 2 the popup opens, and a tap on Level_1 under it leaves the
		// scene unchanged. RemoveUnlockLevel closes the popup and clears popUpEnabled.
		string[] third = Play.Run (Play.Prefs (), "set StaticVariables.sv_showLevel 2;wait 3;tap Level_1;show;click CamLevelSelection.RemoveUnlockLevel;show", Scene);
		Assert.NotNull (Play.Object (third [1], "UnlockLevelPopup"));
		Assert.Contains ("scene SharkLevelSelection", third [1]);
		Assert.Null (Play.Object (third [2], "UnlockLevelPopup"));
		Assert.Equal ("False", Play.Value (third [2], "static", "popUpEnabled"));

		// With IslandUnlocked=5 the popup stays closed even though sv_showLevel is 2.
		string[] allOpen = Play.Run (Play.Prefs ("IslandUnlocked=5"), "set StaticVariables.sv_showLevel 2;wait 3;show", Scene);
		Assert.Null (Play.Object (allOpen [1], "UnlockLevelPopup"));
	}

	[Fact]
	public void L2_ArrowsTurnTheCameraIslandByIslandWithLockAndSelectFollowing ()
	{
		// The 1.5 s after each tap lets the camera finish turning before the next step.
		string next = "tap NextLevelBtn;wait 1.5;";
		// The shows follow 1, 2, 4, and then 5 next taps plus 1 previous tap, giving run[1] to
		// run[4].
		string[] run = Play.Run (Play.Prefs ("IslandUnlocked=2"), "wait 1;" + next + "show;" + next + "show;" + next + next + "show;" + next + "tap PrevLevelBtn;wait 1.5;show", Scene);
		// Each step turns the camera about 72 degrees: 73, 145, then 289.5. By run[3] the next
		// button is off, so the fifth next tap does nothing and the previous tap gives 289.5 − 72
		// = 217.5.
		Assert.Equal (73f, Play.Vector (Play.Object (run [1], "Main Camera"), "rot") [1], 1);
		Assert.Contains ("GUITexture off", Play.Object (run [1], "LevelLock"));
		Assert.NotNull (Play.Object (run [1], "LevelSelectBtn"));
		Assert.Contains ("GUITexture on", Play.Object (run [1], "PrevLevelBtn"));
		Assert.Equal (145f, Play.Vector (Play.Object (run [2], "Main Camera"), "rot") [1], 1);
		Assert.Contains ("GUITexture on", Play.Object (run [2], "LevelLock"));
		Assert.Null (Play.Object (run [2], "LevelSelectBtn"));
		Assert.Equal (289.5f, Play.Vector (Play.Object (run [3], "Main Camera"), "rot") [1], 1);
		Assert.Contains ("GUITexture off", Play.Object (run [3], "NextLevelBtn"));
		Assert.Equal (217.5f, Play.Vector (Play.Object (run [4], "Main Camera"), "rot") [1], 1);
	}

	[Fact]
	public void L3_PlayingAnUnlockedIslandLoadsItsLevel ()
	{
		string prefs = Play.Prefs ("IslandUnlocked=2");
		// Island 3 is locked under these prefs, so FirstLevel_Btn there keeps the selection scene.
		// Stepping back one island and tapping Level_2 loads Level2 and stores 2.
		string[] run = Play.Run (prefs, "wait 1;tap NextLevelBtn;wait 1.5;tap NextLevelBtn;wait 1.5;tap Level_3;click CamLevelSelection.FirstLevel_Btn;show;"
			+ "tap PrevLevelBtn;wait 1.5;tap Level_2;wait 0.1;show", Scene);
		Assert.Contains ("scene SharkLevelSelection", run [1]);
		Assert.Contains ("scene Level2", run [2]);
		Assert.Equal ("2", Play.Value (run [2], "static", "_levelSelected"));

		// The same prefs string is reused for a fresh run, where FirstLevel_Btn on the first
		// island loads Level1.
		Assert.Contains ("scene Level1", Play.Run (prefs, "wait 1;click CamLevelSelection.FirstLevel_Btn;wait 0.1;show", Scene) [1]);
	}

	[Fact]
	public void L4_HoldingTheCameraButtonsMovesTheCameraUpAndDown ()
	{
		// Holding the up button for 1 s must leave the camera's y at 14.9 to 15.4. Holding down
		// for 0.5 s brings it to 9.7 to 10.4, without leaving the scene.
		string[] run = Play.Run (Play.Prefs (), "wait 1;hold CameraUpBtn 1;show;hold CameraDownBtn 0.5;show", Scene);
		Assert.InRange (Play.Vector (Play.Object (run [1], "Main Camera")) [1], 14.9f, 15.4f);
		Assert.InRange (Play.Vector (Play.Object (run [2], "Main Camera")) [1], 9.7f, 10.4f);
		Assert.Contains ("scene SharkLevelSelection", run [2]);
	}

	[Fact]
	public void LoadingSceneHandsOnTheStoredScene ()
	{
		// LoadingScene reads _loadScene and moves on to that scene.
		string[] run = Play.Run (Play.Prefs (), "set StaticVariables._loadScene Level3;wait 0.1;show", "LoadingScene");
		Assert.Contains ("scene Level3", run [1]);
	}
}
