/*
 * Holds game-wide state in static fields. Values set in one scene, such as the chosen shark, the
 * destination scene and the popup or tap flags, keep their values through later scene loads until
 * code changes them.
 */
using UnityEngine;

public class StaticVariables{

    public static int _levelScore;

    public static bool _sharkDead;

    /// <summary>
    /// Shark index from 1 to 5, set by SharkSelection.
    /// </summary>
    public static int _sharkSelected;

    public static int _currentLevel;
    public static int _presentKillTask=1;
    public static int _nextLevel;

    public static string _levelToLoad;

    public static int _levelSelected;
    /// <summary>
    /// Either "LevelSelection" or "UnderWaterScene". It decides where a shark choice leads.
    /// </summary>
    public static string _goToMenu;
    public static string _cumFrom;

    /// <summary>
    /// While true, SharkSelection ignores clicks and buttons and counts down its timer before
    /// clearing this flag.
    /// </summary>
    public static bool _nextButtonTap;

    public static string _loadScene;

    public static int _selectedCamAngle;

    public static bool _retryMission;

    public static int _limitInc = 2;

    //Level Buttons       

   

    public static int _lvl1played;
    public static int _lvl2played;
    public static int _lvl3played;
    public static int _lvl4played;

    public static int _lvl5played;

    public static int sv_showShark;
    public static int sv_showLevel;

    public static bool sv_allSharksUnlocked;
    public static bool sv_allLevelsUnlocked;

    public static bool sv_gameStarted;

    public static bool sv_noRate;

    /// <summary>
    /// While true, SharkSelection rejects every pick, whether by click or by button.
    /// </summary>
    public static bool popUpEnabled;

    public static int SelectedTheme;

}
