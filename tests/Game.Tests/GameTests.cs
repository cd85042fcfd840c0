using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void WonLevelUnlocksTheNextInTheMenu()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("LevelCurrent0", 1);
		tgGame tg = new GameObject("tg").AddComponent<tgGame>();
		tg.WinPanel = new GameObject("win");
		tg.stars = 3;
		tg.Win();
		Sprite[] star = { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		GameObject[] buttons = new GameObject[3];
		SceneManager.Register("menu", () =>
		{
			MenuManager menu = new GameObject("menu").AddComponent<MenuManager>();
			menu.MainMenu = new GameObject("main").AddComponent<RectTransform>();
			menu.LocationsMenu = new GameObject("locations").AddComponent<RectTransform>();
			menu.LevelMenu = new GameObject("levels").AddComponent<RectTransform>();
			menu.star = star;
			menu.locationButtons = new GameObject[1];
			menu.playerInfo.LevelsMax = new[] { 6 };
			menu.lvlButtons = buttons;
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i] = new GameObject("b" + i);
				buttons[i].AddComponent<Image>();
				new GameObject("Image").AddComponent<Image>().transform.SetParent(buttons[i].transform);
				new GameObject("Text").AddComponent<Text>().transform.SetParent(buttons[i].transform);
			}
		});
		SceneManager.LoadScene("menu");
		SceneManager.Step(0.02f);
		Assert.Equal(star[3], buttons[0].transform.FindChild("Image").GetComponent<Image>().sprite);
		Assert.Equal(star[0], buttons[1].transform.FindChild("Image").GetComponent<Image>().sprite);
		Assert.Equal(star[4], buttons[2].transform.FindChild("Image").GetComponent<Image>().sprite);
		Assert.Equal(0, PlayerPrefs.GetInt("levels"));
	}
}
