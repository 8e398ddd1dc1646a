/*
 * Runs the menu through Play.Run without a scene name and checks counters, cash text, popups,
 * camera moves, shark browsing, buying, video unlocks, rating prompts and scene changes. Runs that
 * share one prefs string carry saved values forward, so tests such as M1 and M8 count runs by
 * calling Play.Run repeatedly with the same prefs. ToSelection is the common opening that reaches
 * the shark selection view. M2 also starts a local HTTP server and passes its address to Play.Run,
 * so the config download can be counted.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Waits 1 s, calls PlayButton and SharkSelection, then waits 2 s for the selection view to
	/// settle.
	/// </summary>
	const string ToSelection = "wait 1;click MenuManager.PlayButton;click MenuManager.SharkSelection;wait 2;";

	[Fact]
	public void M1_MenuOpensCountingRunsWithSavedCashAndVideoCount ()
	{
		string prefs = Play.Prefs ("InGameCash=750");
		string[] first = Play.Run (prefs, "wait 1;show;wait 11;show");
		// NoOfOpen counts runs, not time: it is still 1 after 11 more seconds and becomes 2 in the
		// next run with the same prefs.
		Assert.Equal ("1", Play.Value (first [1], "pref", "NoOfOpen"));
		Assert.Equal ("1", Play.Value (first [2], "pref", "NoOfOpen"));
		Assert.Contains ("text \"750\"", Play.Object (first [1], "CashText"));
		// The video text starts at 5, the count M7 works down from.
		Assert.Contains ("text \"Watch 5 Videos to\\nUnlock the Shark\"", Play.Object (first [1], "Text_5Video"));
		Assert.Contains ("alpha 0.00", Play.Object (first [1], "BoughtPopup"));
		Assert.Contains ("alpha 0.00", Play.Object (first [1], "NoMoneyPopup"));
		Assert.Equal (0.3f, Play.Vector (Play.Object (first [2], "PlayBtn")) [1], 2);
		Assert.Equal (new[] { 0f, 0f, -20f }, Play.Vector (Play.Object (first [2], "Main Camera")));
		Assert.Contains ("rect 0,0,1136,640", Play.Object (first [1], "Background"));
		// Bubbles and MenuShark must differ between the 1 s and 12 s snapshots.
		Assert.NotEqual (Play.Object (first [1], "Bubbles"), Play.Object (first [2], "Bubbles"));
		Assert.NotEqual (Play.Vector (Play.Object (first [1], "MenuShark")), Play.Vector (Play.Object (first [2], "MenuShark")));

		string[] second = Play.Run (prefs, "wait 1;show");
		Assert.Equal ("2", Play.Value (second [1], "pref", "NoOfOpen"));
	}

	[Fact]
	public void M2_PlayShowsTheThemePageAndLoadsTheConfigOncePerRun ()
	{
		// Binding to port 0 makes the OS pick a free loopback port. The listener is stopped at
		// once so that HttpListener can take that port.
		TcpListener free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop ();
		int requests = 0;
		// Every request gets the same XML body and bumps the counter. The using block stops the
		// server after the asserts.
		using (HttpListener server = new HttpListener ()) {
			server.Prefixes.Add ("http://127.0.0.1:" + port + "/");
			server.Start ();
			// A background thread does not keep the test process alive, and an
			// HttpListenerException from GetContext ends the loop.
			new Thread (() => {
				while (server.IsListening) {
					try {
						HttpListenerContext call = server.GetContext ();
						// Interlocked is used because the test thread reads the counter while this
						// thread writes it.
						Interlocked.Increment (ref requests);
						byte[] body = Encoding.UTF8.GetBytes ("<config><ads><interval>45</interval></ads><news>new shark</news></config>");
						call.Response.OutputStream.Write (body, 0, body.Length);
						call.Response.Close ();
					} catch (HttpListenerException) {
						return;
					}
				}
			}) { IsBackground = true }.Start ();

			// Play is called twice, 2 s apart, but exactly one request is expected. The interval
			// and news values from the XML must arrive as prefs.
			string[] run = Play.Run (Play.Prefs (), "wait 1;click MenuManager.PlayButton;wait 2;click MenuManager.PlayButton;wait 1;show", null, "127.0.0.1:" + port);
			Assert.Equal ("45", Play.Value (run [1], "pref", "interval"));
			Assert.Equal ("new shark", Play.Value (run [1], "pref", "news"));
			Assert.Equal (1, requests);
			Assert.NotNull (Play.Object (run [1], "ThemePanel"));
			Assert.Equal (0.3f, Play.Vector (Play.Object (run [1], "SurfaceBtn")) [1], 2);
			Assert.Equal (-1f, Play.Vector (Play.Object (run [1], "PlayBtn")) [1], 2);
		}
	}

	[Fact]
	public void M3_SoundButtonOnTheSettingsPageTogglesSound ()
	{
		// The first tap comes before the settings page opens, so run[0] records "SoundButton is
		// not on the screen". Later taps toggle the volume to 0 and then back to 1.
		string[] run = Play.Run (Play.Prefs (), "wait 1;tap SoundButton;click MenuManager.SettingsButton;wait 1.5;tap SoundButton;show;tap SoundButton;show");
		Assert.Contains ("SoundButton is not on the screen", run [0]);
		Assert.Contains ("Sound Off", run [0]);
		Assert.Contains ("volume 0", run [1]);
		Assert.EndsWith ("SoundOff", Play.Object (run [1], "SoundButton"));
		Assert.Contains ("volume 1", run [2]);
		Assert.EndsWith ("SoundOn", Play.Object (run [2], "SoundButton"));
	}

	[Fact]
	public void M4_StoreAndBackWithTheCameraEasingToEachSpot ()
	{
		// After 11 s each MenuManager click is paired with a CameraEffect move, and 4 s is allowed
		// for the camera to ease into place. The shows give the store, menu, theme and menu again.
		string[] run = Play.Run (Play.Prefs (), "wait 11;click MenuManager.StoreButton;click CameraEffect.GoToStore;wait 4;show;"
			+ "click MenuManager.MenuUI;click CameraEffect.GoToMenuFromStore;wait 4;show;click CameraEffect.GoToTheme;wait 4;show;click CameraEffect.GoToMenuFromTheme;wait 4;show");
		Assert.NotNull (Play.Object (run [1], "StorePanel"));
		Assert.Null (Play.Object (run [1], "MenuPanel"));
		Assert.Equal (0.3f, Play.Vector (Play.Object (run [1], "StoreBackBtn")) [1], 2);
		// The store spot has the camera's x at 38 to 40. Back at the menu it is 0 to 2, the theme
		// spot has z near -16, and the return from the theme has z at -20 to -19.9.
		Assert.InRange (Play.Vector (Play.Object (run [1], "Main Camera")) [0], 38f, 40f);
		Assert.Null (Play.Object (run [2], "StorePanel"));
		Assert.NotNull (Play.Object (run [2], "MenuPanel"));
		Assert.Equal (0.3f, Play.Vector (Play.Object (run [2], "PlayBtn")) [1], 2);
		Assert.InRange (Play.Vector (Play.Object (run [2], "Main Camera")) [0], 0f, 2f);
		Assert.InRange (Play.Vector (Play.Object (run [3], "Main Camera")) [2], -16.1f, -15.9f);
		Assert.InRange (Play.Vector (Play.Object (run [4], "Main Camera")) [2], -20f, -19.9f);
	}

	[Fact]
	public void M5_BrowseSharksWithLocksThenBackToThemeAndUnderwaterDisplay ()
	{
		string[] run = Play.Run (Play.Prefs (), ToSelection + "show;click MenuManager.NextButton;wait 2;show;click MenuManager.PrevButton;wait 2;show;"
			+ "click MenuManager.BackToTheme;wait 2;show;click MenuManager.SharkDisplay;wait 2;show");
		// The shown shark always sits at x -4.43. Shark 1 is open, with no lock, a select button
		// and no previous button, while shark 2 keeps its lock.
		Assert.Equal (-4.43f, Play.Vector (Play.Object (run [1], "Surface_1")) [0], 2);
		Assert.Contains ("Renderer on", Play.Object (run [1], "SharkMesh_1"));
		Assert.Contains ("GUITexture off", Play.Object (run [1], "Lock"));
		Assert.NotNull (Play.Object (run [1], "SelectBtn"));
		Assert.Null (Play.Object (run [1], "PrevBtn"));
		Assert.NotNull (Play.Object (run [1], "SharkLock_2"));

		Assert.Equal (-4.43f, Play.Vector (Play.Object (run [2], "Surface_2")) [0], 2);
		// After next, shark 1 slides out past x -50, and shark 2 takes the display spot, locked
		// and without a select button.
		Assert.True (Play.Vector (Play.Object (run [2], "Surface_1")) [0] < -50f);
		Assert.Contains ("GUITexture on", Play.Object (run [2], "Lock"));
		Assert.Null (Play.Object (run [2], "SelectBtn"));
		Assert.NotNull (Play.Object (run [2], "PrevBtn"));

		Assert.Equal (-4.43f, Play.Vector (Play.Object (run [3], "Surface_1")) [0], 2);
		Assert.Contains ("GUITexture off", Play.Object (run [3], "Lock"));

		Assert.Equal (0.3f, Play.Vector (Play.Object (run [4], "SurfaceBtn")) [1], 2);
		// Going back to the theme parks Surface_1 at x -63.02 and hides its mesh.
		Assert.Equal (-63.02f, Play.Vector (Play.Object (run [4], "Surface_1")) [0], 2);
		Assert.Contains ("Renderer off", Play.Object (run [4], "SharkMesh_1"));

		Assert.Equal (-4.43f, Play.Vector (Play.Object (run [5], "UnderWaterShark")) [0], 2);
		// Choosing the underwater display puts its shark on the display spot and stores the
		// underwater scene as _goToMenu.
		Assert.Equal ("UnderWaterScene", Play.Value (run [5], "static", "_goToMenu"));
	}

	[Fact]
	public void M6_BuyingTakesThePriceOrSaysNotEnoughMoney ()
	{
		string prefs = Play.Prefs ("InGameCash=15000");
		// Starting with 15000 cash and waiting another 2.6 s, the script buys shark 4 and then
		// tries shark 2. Each try gets snapshots 0.6 s and 1.3 s later, then the selection view is
		// reopened.
		string[] run = Play.Run (prefs, ToSelection + "wait 2.6;click MenuManager.BuyShark 4;wait 0.6;show;wait 0.7;show;click MenuManager.BuyShark 2;wait 0.6;show;wait 0.7;show;click MenuManager.SharkSelection;wait 0.1;show");
		// Shark 4 costs all 15000, so 15000 − 15000 = 0 is left. The bought popup shows at alpha 1
		// and has faded to 0 by the next snapshot.
		Assert.Equal ("0", Play.Value (run [1], "pref", "InGameCash"));
		Assert.Equal ("1", Play.Value (run [1], "pref", "Shark4Bought"));
		Assert.Contains ("alpha 1.00", Play.Object (run [1], "BoughtPopup"));
		Assert.Contains ("alpha 0.00", Play.Object (run [2], "BoughtPopup"));
		// Shark 2 costs 5000, per run[5]. With 0 cash the buy fails, no Shark2Bought pref is
		// written, and the no-money popup flashes instead.
		Assert.Equal ("0", Play.Value (run [3], "pref", "InGameCash"));
		Assert.Null (Play.Value (run [3], "pref", "Shark2Bought"));
		Assert.Contains ("alpha 1.00", Play.Object (run [3], "NoMoneyPopup"));
		Assert.Contains ("alpha 0.00", Play.Object (run [4], "NoMoneyPopup"));
		// After reopening, the bought shark shows empty price text, its buy button is off and its
		// lock is gone.
		Assert.EndsWith ("text \"\"", Play.Object (run [5], "Shark4Price"));
		Assert.Contains ("GUITexture off", Play.Object (run [5], "Buy4Btn"));
		Assert.Null (Play.Object (run [5], "SharkLock_4"));
		Assert.EndsWith ("text \"5000\"", Play.Object (run [5], "Shark2Price"));
		Assert.Contains ("GUITexture on", Play.Object (run [5], "Buy2Btn"));
	}

	[Fact]
	public void M7_FiveVideosUnlockShark2 ()
	{
		string watch = "click MenuManager.WatchVideo 1;";
		// Four videos are watched on shark 2 before the first show, and the fifth before the
		// second show.
		string[] run = Play.Run (Play.Prefs (), ToSelection + "click MenuManager.NextButton;wait 2;" + watch + watch + watch + watch + "show;" + watch + "wait 1.5;show");
		// videosWatched counts down from 5, so after four videos it reads 5 − 4 = 1. The fifth
		// video brings it to 0 and unlocks shark 2.
		Assert.Equal ("1", Play.Value (run [1], "pref", "videosWatched"));
		Assert.Contains ("text \"Watch 1 Videos to", Play.Object (run [1], "Text_5Video"));
		Assert.Null (Play.Value (run [1], "pref", "Shark2Bought"));
		Assert.Equal ("0", Play.Value (run [2], "pref", "videosWatched"));
		Assert.Equal ("1", Play.Value (run [2], "pref", "Shark2Bought"));
		Assert.Contains ("GUITexture off", Play.Object (run [2], "Lock"));
		Assert.NotNull (Play.Object (run [2], "SelectBtn"));
	}

	[Fact]
	public void M8_RatingPromptOnEverySecondRunUntilRated ()
	{
		string prefs = Play.Prefs ();
		// Prefs are shared, so the runs are counted. Run 1 has no RatePopup, runs 2 and 4 show
		// RatePrompt at alpha 0.5, and run 6 has no RatePopup again.
		Assert.Null (Play.Object (Play.Run (prefs, "wait 5;show") [1], "RatePopup"));
		string[] second = Play.Run (prefs, "wait 5;show;click MenuManager.RateNo;show");
		// RateNo only hides the prompt; it comes back two runs later.
		Assert.Contains ("GUITexture on alpha 0.50", Play.Object (second [1], "RatePrompt"));
		Assert.Null (Play.Object (second [2], "RatePrompt"));
		Play.Run (prefs, "wait 5");
		string[] fourth = Play.Run (prefs, "wait 5;show;click MenuManager.RateYes;show");
		Assert.NotNull (Play.Object (fourth [1], "RatePrompt"));
		Assert.Null (Play.Object (fourth [2], "RatePrompt"));
		// RateYes hides the prompt and saves RatedGame as "true".
		Assert.Equal ("true", Play.Value (fourth [2], "pref", "RatedGame"));
		Play.Run (prefs, "wait 5");
		Assert.Null (Play.Object (Play.Run (prefs, "wait 5;show") [1], "RatePopup"));
	}

	[Fact]
	public void M9_SharkPopupBlocksTapsOnTheModels ()
	{
		// Sharks 3 to 5 are bought, so the taps and clicks made while the popup is open are
		// refused only because of the popup.
		string[] run = Play.Run (Play.Prefs ("Shark3Bought=1", "Shark4Bought=1", "Shark5Bought=1"), ToSelection + "click MenuManager.ShowSharkPopup;tap Surface_1;click SharkSelection.Shark_1;"
			+ "click SharkSelection.Shark_3;click SharkSelection.Shark_4;click SharkSelection.Shark_5;show;click MenuManager.RemovePopUp;tap Surface_1;show");
		Assert.NotNull (Play.Object (run [1], "SharkPopup"));
		// The trailing newline makes the check match the scene named exactly Menu.
		Assert.Contains ("scene Menu\n", run [1]);
		Assert.Null (Play.Object (run [2], "SharkPopup"));
		// Once RemovePopUp closes it, the same tap on Surface_1 moves on to LoadingScene.
		Assert.Contains ("scene LoadingScene", run [2]);
	}

	[Fact]
	public void M10_PickingASharkLoadsItsNextScene ()
	{
		// This prefs string, with only shark 2 bought, serves the later two runs; the first run
		// also marks shark 3 bought.
		string prefs = Play.Prefs ("Shark2Bought=1");
		// The first tap on Surface_2, one second after NextButton, and the Shark_3 click leave the
		// menu in place. A second tap a second later loads level selection with _sharkSelected set
		// to 2.
		string[] run = Play.Run (Play.Prefs ("Shark2Bought=1", "Shark3Bought=1"), ToSelection + "click MenuManager.NextButton;wait 1;tap Surface_2;click SharkSelection.Shark_3;show;wait 1;tap Surface_2;wait 0.1;show");
		Assert.Contains ("scene Menu", run [1]);
		Assert.Contains ("scene SharkLevelSelection", run [2]);
		Assert.Equal ("2", Play.Value (run [2], "static", "_sharkSelected"));

		// Two next clicks reach shark 3, which these prefs leave locked, so its tap and clicks
		// keep the menu.
		string[] locked = Play.Run (prefs, ToSelection + "click MenuManager.NextButton;click MenuManager.NextButton;wait 2;tap Surface_3;click SharkSelection.Shark_1;click SharkSelection.Shark_3;show");
		Assert.Contains ("scene Menu", locked [1]);

		// Going through the underwater display, Shark_1 loads UnderWaterScene and stores 1 as the
		// selected shark.
		string[] underwater = Play.Run (prefs, "wait 1;click MenuManager.PlayButton;click MenuManager.SharkDisplay;wait 2;click SharkSelection.Shark_1;wait 0.1;show");
		Assert.Contains ("scene UnderWaterScene", underwater [1]);
		Assert.Equal ("1", Play.Value (underwater [1], "static", "_sharkSelected"));
	}
}
