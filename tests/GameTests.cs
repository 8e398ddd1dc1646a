/*
 * Drives the Level1 scene through Play.Run with scripts of axis, wait, show, click and set
 * commands, then checks the text snapshots the run returns. The tests read the returned array from
 * index 1, one entry per show in script order. Play.Object picks one object's line from a
 * snapshot, Play.Vector reads its position or, with "rot", its rotation, and Play.Value reads a
 * saved pref or a static. Hidden is shared by the fish tests to count eaten or scattered fish.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class GameTests
{
	const string Scene = "Level1";

	/// <summary>
	/// Counts the three fish whose object line ends in "Renderer off". Every fish must be in the
	/// snapshot, because EndsWith on a null result would throw.
	/// </summary>
	static int Hidden (string show)
	{
		return new[] { "Fish_1", "Fish_2", "Fish_3" }.Count (f => Play.Object (show, f).EndsWith ("Renderer off"));
	}

	[Fact]
	public void G1_AxesSwimTheSharkWhichTurnsJumpsAtTheSurfaceAndKeepsOffTheFloor ()
	{
		// The script swims left for 2 s, then right and up for 2.5 s, idles for 3 s, then dives
		// for 12 s and settles for 1 s. Its four shows fill run[1] to run[4].
		string[] run = Play.Run (Play.Prefs (), "axis Horizontal -1;wait 2;show;axis Horizontal 1;axis Vertical 1;wait 2.5;show;"
			+ "axis Horizontal 0;axis Vertical 0;wait 3;show;axis Vertical -1;wait 12;axis Vertical 0;wait 1;show", Scene);
		string left = Play.Object (run [1], "Shark");
		// Swimming left must carry the shark past x -10 and turn it to face left, with a y
		// rotation near 270.
		Assert.True (Play.Vector (left) [0] < -10f);
		Assert.InRange (Play.Vector (left, "rot") [1], 265f, 275f);
		Assert.Contains ("playing", Play.Object (run [1], "UnderWaterSound"));

		Assert.Contains ("Stay In Air", run [1]);
		// After swimming right and up, the y rotation flips to about 90 and the surface sound
		// replaces the underwater one.
		Assert.InRange (Play.Vector (Play.Object (run [2], "Shark"), "rot") [1], 85f, 95f);
		Assert.Contains ("playing", Play.Object (run [2], "SurfaceSound"));
		Assert.Contains ("stopped", Play.Object (run [2], "UnderWaterSound"));

		// After 3 s with no input the shark is back below y 2.58 and the sounds swap back.
		Assert.InRange (Play.Vector (Play.Object (run [3], "Shark")) [1], -10f, 2.58f);
		Assert.Contains ("playing", Play.Object (run [3], "UnderWaterSound"));
		Assert.Contains ("stopped", Play.Object (run [3], "SurfaceSound"));

		// Twelve seconds of diving end at exactly y -100, so the floor clamps the depth rather
		// than merely slowing it.
		Assert.Equal (-100f, Play.Vector (Play.Object (run [4], "Shark")) [1]);
	}

	[Fact]
	public void G2_SwimmingIntoFishEatsThemForCashAndScoreWithBlood ()
	{
		// The run starts with 100 cash and swims right for 1.5 s. Ten 0.1 s snapshots (run[1] to
		// run[10]) catch the short blood effect, then the shark swims back and rests for run[11].
		string[] run = Play.Run (Play.Prefs ("InGameCash=100"), "axis Horizontal 1;wait 1.5;" + string.Concat (Enumerable.Repeat ("wait 0.1;show;", 10))
			+ "axis Horizontal -1;wait 1.5;axis Horizontal 0;wait 3;show", Scene);
		Assert.Contains (run.Skip (1).Take (10), show => Play.Object (show, "Blood") != null);
		string last = run [11];
		int eaten = Hidden (last);
		Assert.Equal (3, eaten);
		// The log line is counted across every entry, run[0] included, and must appear once per
		// eaten fish.
		Assert.Equal (eaten, Regex.Matches (string.Concat (run), "Fish Triggered INSIDE").Count);
		// Each fish is worth 30 cash and 10 score. With all three eaten, cash is 100 + 90 = 190
		// and score is 30.
		Assert.Equal ((100 + 30 * eaten).ToString (), Play.Value (last, "pref", "InGameCash"));
		Assert.Equal ((10 * eaten).ToString (), Play.Value (last, "static", "_levelScore"));
		Assert.Contains ("Eating=True", Play.Object (last, "SharkBody"));
		Assert.Null (Play.Object (last, "Blood"));
	}

	[Fact]
	public void G3_SchoolGoesBackAndForthScattersAndComesBackOnceEatenAndLeft ()
	{
		// The school idles for 20 s twice, then the shark swims right for 3 s and stops for 3 s,
		// then swims right for 2 s and stops for 0.5 s.
		string[] run = Play.Run (Play.Prefs (), "wait 20;show;wait 20;show;axis Horizontal 1;wait 3;axis Horizontal 0;wait 3;show;"
			+ "axis Horizontal 1;wait 2;axis Horizontal 0;wait 0.5;show", Scene);
		// At 20 s the school's x is 29.5 to 30, and at 40 s it is 20 to 20.5, which shows it
		// turning back.
		Assert.InRange (Play.Vector (Play.Object (run [1], "FishSchool")) [0], 29.5f, 30f);
		Assert.InRange (Play.Vector (Play.Object (run [2], "FishSchool")) [0], 20f, 20.5f);
		Assert.Contains ("Random: ", run [2]);
		// After the first swim, Fish_2 no longer sits on the school's position, all three fish are
		// hidden, and the shark is at most 15 units ahead of the school.
		Assert.NotEqual (Play.Vector (Play.Object (run [3], "FishSchool")), Play.Vector (Play.Object (run [3], "Fish_2")));
		Assert.Equal (3, Hidden (run [3]));
		Assert.InRange (Play.Vector (Play.Object (run [3], "Shark")) [0] - Play.Vector (Play.Object (run [3], "FishSchool")) [0], 0f, 15f);
		Assert.Equal (0, Hidden (run [4]));
	}

	[Fact]
	public void G4_GroundContactPushAndDeath ()
	{
		// The click commands call the named SharkController methods directly. The last step clears
		// input, then sets _sharkDead and waits 5 s for the sixth snapshot.
		string[] run = Play.Run (Play.Prefs (), "axis Horizontal 1;wait 1;show;click SharkController.GroundCollision;wait 1;show;"
			+ "click SharkController.GroundCollisonExit;wait 1;show;click SharkController.PushEffect;wait 0.5;show;wait 1.5;show;"
			+ "axis Horizontal 0;wait 0.1;set StaticVariables._sharkDead True;wait 5;show", Scene);
		// The arrays have six slots so that indexes 1 to 5 match run[1] to run[5]; slot 0 stays
		// unused.
		float[] follow = new float[6], shark = new float[6];
		for (int i = 1; i <= 5; i++) {
			follow [i] = Play.Vector (Play.Object (run [i], "SharkFollow")) [0];
			shark [i] = Play.Vector (Play.Object (run [i], "Shark")) [0];
		}
		// The last argument makes xunit round to one decimal place. During ground contact the
		// follower advances 15 in a second while the shark's x holds still. After exit the
		// follower gains 12 and the shark more than 5. A push sends the follower back 6, and then
		// it moves on again.
		Assert.Equal (15f, follow [2] - follow [1], 1);
		Assert.Equal (shark [1], shark [2]);
		Assert.Equal (12f, follow [3] - follow [2], 1);
		Assert.True (shark [3] > shark [2] + 5f);
		Assert.Equal (-6f, follow [4] - follow [3], 1);
		Assert.True (follow [5] > follow [4]);

		// Once dead, the shark is rolled to y 90 and z 145, rounded to whole degrees, and both it
		// and its follower sink below y -30.
		Assert.Contains ("Dead=True", Play.Object (run [6], "SharkBody"));
		float[] roll = Play.Vector (Play.Object (run [6], "Shark"), "rot");
		Assert.Equal (90f, roll [1], 0);
		Assert.Equal (145f, roll [2], 0);
		Assert.True (Play.Vector (Play.Object (run [6], "SharkFollow")) [1] < -30f);
		Assert.True (Play.Vector (Play.Object (run [6], "Shark")) [1] < -30f);
	}

	[Fact]
	public void G5_RunnerFleesBoatsSailBlockadeBobsTestDownSinks ()
	{
		// There are six snapshots: at 1 s, at 2 s, after 2.5 s of swimming right, after a 0.5 s
		// stop, then 4 s later and 15 s later.
		string[] run = Play.Run (Play.Prefs (), "wait 1;show;wait 1;show;axis Horizontal 1;wait 2.5;show;axis Horizontal 0;wait 0.5;show;wait 4;show;wait 15;show", Scene);
		// TestDown drops exactly 60 in y between the 1 s and 2 s snapshots.
		Assert.Equal (60f, Play.Vector (Play.Object (run [1], "TestDown")) [1] - Play.Vector (Play.Object (run [2], "TestDown")) [1]);
		// The runner only gains SharkSeen once the shark nears, then flees past x 40.5 and, by the
		// last snapshot, beyond z -24.
		Assert.DoesNotContain ("SharkSeen", Play.Object (run [2], "Runner"));
		Assert.Contains ("SharkSeen=True", Play.Object (run [3], "Runner"));
		Assert.True (Play.Vector (Play.Object (run [4], "Runner")) [0] > 40.5f);
		Assert.True (Play.Vector (Play.Object (run [6], "Runner")) [2] > -24f);

		// Skip(1) leaves out run[0]. Across all six snapshots the blockade's height stays within 2
		// to 2.5 yet varies by more than 0.4, which is the bobbing.
		float[] blockade = run.Skip (1).Select (s => Play.Vector (Play.Object (s, "Blockade")) [1]).ToArray ();
		Assert.All (blockade, y => Assert.InRange (y, 2f, 2.5f));
		Assert.True (blockade.Max () - blockade.Min () > 0.4f);

		// Both float markers are at x -20 in run[4]; by run[6] only the first has moved on to -40.
		Assert.Equal (-20f, Play.Vector (Play.Object (run [4], "BoatFloat_1")) [0], 1);
		Assert.Equal (-20f, Play.Vector (Play.Object (run [4], "BoatFloat_2")) [0], 1);
		Assert.Equal (-40f, Play.Vector (Play.Object (run [6], "BoatFloat_1")) [0], 1);
		Assert.Equal (-20f, Play.Vector (Play.Object (run [6], "BoatFloat_2")) [0], 1);
		Assert.NotEqual (Play.Vector (Play.Object (run [5], "Boat_1")) [1], Play.Vector (Play.Object (run [6], "Boat_1")) [1]);
		Assert.NotEqual (0f, Play.Vector (Play.Object (run [6], "Boat_1"), "rot") [2]);
	}
}
