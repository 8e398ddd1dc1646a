using Xunit;

public class MenuTests
{
	[Fact]
	public void M1_MenuOpensCountingRunsWithSavedCashAndVideoCount ()
	{
		string prefs = Play.Prefs ("InGameCash=750");
		string[] first = Play.Run (prefs, "wait 1;show;wait 11;show");
		Assert.Equal ("1", Play.Value (first [1], "pref", "NoOfOpen"));
		Assert.Equal ("1", Play.Value (first [2], "pref", "NoOfOpen"));
		Assert.Contains ("text \"750\"", Play.Object (first [1], "CashText"));
		Assert.Contains ("text \"Watch 5 Videos to\\nUnlock the Shark\"", Play.Object (first [1], "Text_5Video"));
		Assert.Contains ("alpha 0.00", Play.Object (first [1], "BoughtPopup"));
		Assert.Contains ("alpha 0.00", Play.Object (first [1], "NoMoneyPopup"));
		Assert.Equal (0.3f, Play.Vector (Play.Object (first [2], "PlayBtn")) [1], 2);
		Assert.Equal (new[] { 0f, 0f, -20f }, Play.Vector (Play.Object (first [2], "Main Camera")));
		Assert.Contains ("rect 0,0,1136,640", Play.Object (first [1], "Background"));
		Assert.NotEqual (Play.Object (first [1], "Bubbles"), Play.Object (first [2], "Bubbles"));
		Assert.NotEqual (Play.Vector (Play.Object (first [1], "MenuShark")), Play.Vector (Play.Object (first [2], "MenuShark")));

		string[] second = Play.Run (prefs, "wait 1;show");
		Assert.Equal ("2", Play.Value (second [1], "pref", "NoOfOpen"));
	}
}
