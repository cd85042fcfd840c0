using UnityEngine;

/// <summary>
/// Ends a race: a win saves the stars of the level played and unlocks the next one, and either end
/// sets the menu to open on level select and shows its panel.
/// </summary>
public class tgGame : MonoBehaviour {
	public int stars;
	public GameObject WinPanel;
	public GameObject LosePanel;

	public void Win (){
		int location = PlayerPrefs.GetInt ("Location");
		int level = PlayerPrefs.GetInt ("LevelCurrent" + location);
		PlayerPrefs.SetInt ("lvl" + location + "_" + level, stars);
		if (level > PlayerPrefs.GetInt ("LevelEnded" + location)) {
			PlayerPrefs.SetInt ("LevelEnded" + location, level);
		}
		PlayerPrefs.SetInt ("levels", 1);
		WinPanel.SetActive (true);
	}
	public void Lose (){
		PlayerPrefs.SetInt ("levels", 1);
		LosePanel.SetActive (true);
	}
}
