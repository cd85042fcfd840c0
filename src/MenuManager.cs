using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Saved progress, with one entry per location in each of the per-location arrays.
/// </summary>
[System.Serializable]
public struct PlayerData
{
	public int LevelCurrent;
	public int LevelEnded;
	public int LevelMax;
	public int Score;
	public int GAMEMODE;
	public int Location;

	public int[] LevelsCurrent;
	public int[] LevelsEnded;
	public int[] LevelsMax;
}

/// <summary>
/// Полностью управляет сохранением/загрузкой, контролирует меню,
/// загрузку уровней, меняет прогресс и звёзды на них
/// </summary>
public class MenuManager : MonoBehaviour {

	public const int mainMenuSelector = 0, locationsSelector = 1, levelsSelector = 2;

	// является ли уровень выживательным режимом
	private bool isSurvival;

	public RectTransform MainMenu;
	public RectTransform LocationsMenu;
	public RectTransform LevelMenu;

	// спрайты зарактеристик уровней
	public Sprite blocked;
	public Sprite unlocked;
	public Sprite[] star;
	public GameObject[] lvlButtons;
	public GameObject[] locationButtons;

	// надпись загрузки
	public GameObject textLoading;

	// тут как раз игра загружает сохранения
	public PlayerData playerInfo;

	// Use this for initialization
	void Start () 
	{
		// The arrays are sized to the location buttons before loading, because LoadPlayerData
		// indexes them by location. LevelsMax is never allocated here.
		playerInfo.LevelsCurrent = new int[locationButtons.Length];
		playerInfo.LevelsEnded   = new int[locationButtons.Length];
		LoadPlayerData ();

		if (PlayerPrefs.HasKey ("levels")) 
		{
			// The "levels" flag asks the menu to open straight on level select. It is cleared
			// right away so that later visits start at the main menu.
			if (PlayerPrefs.GetInt ("levels", 0) == 1) 
			{
				SelectMenu (levelsSelector);
				UpdateStars(lvlButtons.Length);
				PlayerPrefs.SetInt ("levels",0);
			}
			else 
			{
				SelectMenu (mainMenuSelector);
			} 
		} 
	}

	/// <summary>
	/// выбор меню из главного
	/// </summary>
	void SelectMenu(int i)
	{
	    LevelMenu.gameObject.SetActive(i == levelsSelector);
		LocationsMenu.gameObject.SetActive(i == locationsSelector);
		MainMenu.gameObject.SetActive(i == mainMenuSelector);
	}

	/// <summary>
	/// Монитор инфы с уровней 
	/// </summary>
	private void LoadPlayerData()
	{
		for (int i = 0; i < locationButtons.Length; i++)
		{
			if(PlayerPrefs.HasKey ("LevelCurrent" + i))
			{
				playerInfo.LevelsCurrent[i] = PlayerPrefs.GetInt ("LevelCurrent" + i);
			}

			if (PlayerPrefs.HasKey ("LevelEnded" + i)) 
			{
				playerInfo.LevelsEnded[i] = PlayerPrefs.GetInt ("LevelEnded" + i);
			} 
			else 
			{
				playerInfo.LevelsEnded[i] = 0;
			}
		}

		if (PlayerPrefs.HasKey ("Score"))
		{
			playerInfo.Score = PlayerPrefs.GetInt ("Score");
		}

		if (PlayerPrefs.HasKey ("GAMEMODE"))
		{
			playerInfo.GAMEMODE = PlayerPrefs.GetInt ("GAMEMODE");
		}

		if (PlayerPrefs.HasKey ("Location"))
		{
			playerInfo.Location = PlayerPrefs.GetInt ("Location");
		}
		

	}

	/// <summary>
	/// Выбор режима
	/// </summary>
	/// <param name="mode">режим</param>
	public void SetGameMode(int mode)
	{
		playerInfo.GAMEMODE = mode;
	}

	/// <summary>
	/// Выбор локации
	/// </summary>
	/// <param name="locNum">номер локации</param>
	public void SelectLocation (int locNum)
	{
		playerInfo.Location = locNum;

		UpdateStars (lvlButtons.Length);
	}

	/// <summary>
	/// Сохраняем данные о прохождении всех уровней(меняем/прибавляем данные)
	/// </summary>
	void SavePlayerData()
	{
		for (int i = 0; i < locationButtons.Length; i++)
		{
			PlayerPrefs.SetInt("LevelCurrent" + i, playerInfo.LevelsCurrent[i]);
			PlayerPrefs.SetInt("LevelEnded"   + i, playerInfo.LevelsEnded[i]);
		}

		PlayerPrefs.SetInt("GAMEMODE", playerInfo.GAMEMODE);
		PlayerPrefs.SetInt ("Location", playerInfo.Location);
	}

	/// <summary>
	/// загрузка уровня
	/// </summary>
	/// <param name="levelID">ID уровня</param>
	public void LoadLevel(int levelID)
	{
		int locationNum = playerInfo.Location;

		// A level can be entered only when it is no more than one past the last completed level
		// and not above the location's maximum. For example, with 2 levels ended, levels up to 3
		// are allowed.
		if (levelID <= playerInfo.LevelsEnded[locationNum] + 1 && 
			levelID <= playerInfo.LevelsMax[locationNum])
		{
			playerInfo.LevelsCurrent[locationNum] = levelID;
			SavePlayerData();

			textLoading.SetActive(true);

			Debug.Log("Loading level " + levelID.ToString() + " in location "+ locationNum);
			// The scene name depends on the location only, for example location 0 loads "level1".
			// The chosen level is passed on through the saved LevelCurrent value.
			Application.LoadLevel("level" + (playerInfo.Location + 1));
		}
	}

	/// <summary>
	/// переключатель Survival Mode
	/// </summary>
	/// <param name="on">buttonPress</param>
	public void SwitchSurvival(bool on)
	{
		isSurvival = on;
	}

	/// <summary>
	/// Level загрузка Survival Mode
	/// </summary>
	public void LoadSurvival()
	{
		int locationNum = playerInfo.Location;

		Debug.Log ("SURVIVAL MODE ACTIVATED");

		// The value 10 in LevelCurrent marks survival for the loaded scene.
		playerInfo.LevelsCurrent[locationNum] = 10;
		SavePlayerData ();

		textLoading.SetActive (true);

		
	Application.LoadLevel ("game" + (playerInfo.Location + 1));
		
	}

	/// <summary>
	/// смена спрайта на уровнях
	/// </summary>
	/// <param name="n">количество кнопок уровней</param>
	void UpdateStars(int n)
	{
		int locationNum = playerInfo.Location;

		for(int i = 0; i < n; i++)
		{
			// A button is locked when it is past the next playable level or at or above the level
			// cap. Star sprite 4 is the locked icon.
			if(i> playerInfo.LevelsEnded[locationNum] || i >= playerInfo.LevelsMax[locationNum])
			{
				lvlButtons[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[4];
				lvlButtons[i].transform.FindChild("Text").gameObject.SetActive(false);
				lvlButtons[i].GetComponent<Image>().sprite = blocked;
			}
			else if (i == playerInfo.LevelsEnded[locationNum])
			{
				lvlButtons[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[0];
				lvlButtons[i].transform.FindChild("Text").gameObject.SetActive(true);
				lvlButtons[i].GetComponent<Image>().sprite = unlocked;
			}
			else
			{
				int stars = 0;
				// Star keys are "lvl" + location + "_" + level, and levels are numbered from 1.
				string prefs = "lvl" + locationNum + "_" + (i+1).ToString();

				if (PlayerPrefs.HasKey(prefs))
				{
					stars = PlayerPrefs.GetInt(prefs);
				}

				// Only 0 to 3 stars map to sprites. A saved value outside that range keeps the
				// previous sprite.
				if(stars >= 0 && stars < 4)
				{
					lvlButtons[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[stars];
				}

				lvlButtons[i].transform.FindChild("Text").gameObject.SetActive(true);
				lvlButtons[i].GetComponent<Image>().sprite = unlocked;
			}
		}

	}

	/// <summary>
	/// Открытие ссылки
	/// </summary>
	/// <param name="sURL">адрес</param>
	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}
}
