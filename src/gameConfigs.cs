using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// The game's remote settings. The menu requests the config file once per run and hands its text here.
/// </summary>
public class gameConfigs {

	public static gameConfigs instance = new gameConfigs ();

	/// <summary>
	/// 0 until the config load starts.
	/// </summary>
	public int _loadState;

	//Each element without children is saved in PlayerPrefs under its own name
	public void xmlparseNSetData (string xmlText) {
		foreach (XElement element in XDocument.Parse (xmlText).Descendants ()) {
			if (!element.HasElements) {
				PlayerPrefs.SetString (element.Name.LocalName, element.Value);
			}
		}
	}
}
