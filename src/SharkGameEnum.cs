using UnityEngine;

/// <summary>
/// Names of the values the game saves in PlayerPrefs.
/// </summary>
public class SharkGameEnum {

	public const string _noOfOpen = "NoOfOpen";
	public const string _ratedGame = "RatedGame";
	public const string _inGameCash = "InGameCash";
	public const string _islandUnlocked = "IslandUnlocked";

	/// <summary>
	/// Bought flags of sharks 2 to 5; shark 1 needs none.
	/// </summary>
	public static readonly string[] _sharkBought = {"Shark2Bought", "Shark3Bought", "Shark4Bought", "Shark5Bought"};

}
