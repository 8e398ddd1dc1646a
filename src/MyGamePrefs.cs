/*
 * Holds one string constant, SelectedLevel, shared as a key name.
 */
using UnityEngine;

public class MyGamePrefs {

	public const string SelectedLevel = "SelectedLevel";

}
