using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the game does, driven through the start's scenes and commands as a player would.</summary>
public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Global.TrainSelect = 0;
		Scenes.Register();
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	static string Output(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Run(lines);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static GameObject Get(string name) { return Host.Find(name); }
	static T Of<T>(string name) { return Get(name).GetComponent<T>(); }
	static string TextOf(string name) { return Of<Text>(name).text; }
	static Vector3 Position(string name) { return Get(name).transform.position; }
	static int Score { get { return PlayerPrefs.GetInt("Score"); } }
	static string Star(int button) { return Get("Button" + button).transform.FindChild("Image").GetComponent<Image>().sprite.name; }
	static void Lap(string car) { Run("enter " + car + " cp1", "enter " + car + " cp2", "enter " + car + " finish"); }

	static void StartRace()
	{
		PlayerPrefs.SetInt("Upravlene", 1);
		Run("load menu", "click Menu LoadLevel 1", "wait 3.1");
	}

	class Probe : MonoBehaviour
	{
		public List<string> calls = new List<string>();
		void OnEnable() { calls.Add("OnEnable"); }
		void OnDisable() { calls.Add("OnDisable"); }
	}

	[Fact]
	public void MenuOpensWithTheSavedProgress()
	{
		PlayerPrefs.SetInt("levels", 1);
		PlayerPrefs.SetInt("Score", 700);
		PlayerPrefs.SetInt("LevelEnded0", 1);
		Run("load menu");
		Assert.True(Get("LevelMenu").activeSelf);
		Assert.False(Get("MainMenu").activeSelf);
		Assert.Equal("star0", Star(2));
		Assert.Equal(0, PlayerPrefs.GetInt("levels"));
		Assert.Equal(700, Of<MenuManager>("Menu").playerInfo.Score);
		Run("load menu");
		Assert.True(Get("MainMenu").activeSelf);
		Assert.False(Get("LevelMenu").activeSelf);
	}

	[Fact]
	public void LevelButtonsShowTheStarsOfTheirLocation()
	{
		PlayerPrefs.SetInt("LevelEnded0", 2);
		PlayerPrefs.SetInt("LevelEnded1", 1);
		PlayerPrefs.SetInt("lvl1_1", 1);
		PlayerPrefs.SetInt("Upravlene", 1);
		Run("load menu", "click Menu SelectLocation 1", "click Menu LoadLevel 2", "wait 3.1");
		Assert.Equal("level2", SceneManager.GetActiveScene().name);
		Lap("Car0");
		Lap("Car0");
		Run("load menu");
		Assert.Equal(new[] { "star1", "star3", "star0", "star4" }, new[] { Star(1), Star(2), Star(3), Star(4) });
		Assert.False(Get("Button4").transform.FindChild("Text").gameObject.activeSelf);
		Assert.Equal("blocked", Of<Image>("Button4").sprite.name);
		Run("click Menu SelectLocation 0");
		Assert.Equal(new[] { "star0", "star0", "star0" }, new[] { Star(1), Star(2), Star(3) });
		Assert.True(Get("Button3").transform.FindChild("Text").gameObject.activeSelf);
	}

	[Fact]
	public void LoadLevelSavesTheChoiceAndTheRacePlaysIt()
	{
		PlayerPrefs.SetInt("LevelEnded0", 1);
		PlayerPrefs.SetInt("Upravlene", 1);
		Run("load menu");
		GameObject loading = Get("Loading");
		Run("click Menu SetGameMode 2", "click Menu LoadLevel 2");
		Assert.True(loading.activeSelf);
		Assert.Equal("level1", SceneManager.GetActiveScene().name);
		Assert.Equal(new[] { 2, 1, 2, 0 }, new[] { "LevelCurrent0", "LevelEnded0", "GAMEMODE", "Location" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.True(Get("Level2").activeSelf);
		Assert.Equal(Position("Spawn6"), Position("Car0"));
	}

	[Fact]
	public void LockedLevelsDoNotLoad()
	{
		Run("load menu", "click Menu LoadLevel 2");
		PlayerPrefs.SetInt("LevelEnded0", 6);
		Run("load menu", "click Menu LoadLevel 7");
		Assert.Equal("menu", SceneManager.GetActiveScene().name);
		Assert.False(Get("Loading").activeSelf);
		Assert.False(PlayerPrefs.HasKey("LevelCurrent0"));
	}

	[Fact]
	public void SurvivalAsksForTheGameScene()
	{
		string said = Output("load menu", "click Menu SwitchSurvival true", "click Menu LoadSurvival");
		Assert.Equal(10, PlayerPrefs.GetInt("LevelCurrent0"));
		Assert.True(Get("Loading").activeSelf);
		Assert.Contains("'game1' is not in the build", said);
	}

	[Fact]
	public void OpenGameURLHandsTheAddressOn()
	{
		Assert.Contains("OpenURL https://example.com/game", Output("load menu", "click Menu OpenGameURL https://example.com/game"));
	}

	[Fact]
	public void GarageBrowsesVehicles()
	{
		PlayerPrefs.SetFloat("Svalue02", 3);
		Run("load menu", "click Garage Next");
		Assert.True(Get("Train1").activeSelf);
		Assert.False(Get("Train0").activeSelf);
		Assert.Equal(new[] { "Premier", "5000" }, new[] { TextOf("Name"), TextOf("Price") });
		Assert.Equal(new float[] { 3, 3, 2, 1 }, new[] { "Health", "Speed", "Agility", "CountGun" }.Select(n => Of<Slider>(n).value));
		Assert.True(Get("Buy").activeSelf && Get("Prev").activeSelf);
		Assert.False(Get("Play").activeSelf || Of<Slider>("Upgrade0").interactable);
		Run("click Garage Next", "click Garage Next", "click Garage Next", "click Garage Next", "click Garage Next");
		Assert.False(Get("Next").activeSelf);
		Assert.Equal(9, Of<Slider>("CountGun").value);
		for (int i = 0; i < 6; i++) Run("click Garage Prev");
		Assert.False(Get("Prev").activeSelf);
		Assert.True(Get("Play").activeSelf && Of<Slider>("Upgrade2").interactable);
		Assert.Equal(3, Of<Slider>("Upgrade2").value);
	}

	[Fact]
	public void BuyShipTakesThePriceOnlyWhenScoreIsEnough()
	{
		PlayerPrefs.SetInt("Score", 5100);
		Run("load menu", "click Garage Next", "click Garage Next", "click Garage BuyShip");
		Assert.Equal(5100, Score);
		Assert.True(Get("Buy").activeSelf);
		Run("click Garage Prev", "click Garage BuyShip");
		Assert.Equal(100, Score);
		Assert.Equal("100", TextOf("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("store1"));
		Assert.True(Get("Play").activeSelf);
		Assert.False(Get("Buy").activeSelf || PlayerPrefs.HasKey("store2"));
	}

	[Fact]
	public void UpgradesAreBoughtWithScore()
	{
		PlayerPrefs.SetInt("Score", 3000);
		Run("load menu", "click Garage buyUP 2");
		Assert.Equal(new[] { 2750, 1 }, new[] { Score, (int)PlayerPrefs.GetFloat("Svalue02") });
		Run("slide Upgrade0 1");
		Assert.Equal("250", TextOf("Cost0"));
		Run("click Garage buyUP 0");
		Assert.Equal(2500, Score);
		Assert.Equal(PlayerPrefs.GetFloat("Svalue00"), Of<Slider>("Upgrade0").value);
		Assert.Equal("500", TextOf("Cost0"));
		Run("slide Upgrade0 3");
		Assert.Equal("1250", TextOf("Cost0"));
		Run("click Garage buyUP 0", "slide Upgrade0 0", "slide Upgrade1 3");
		Assert.Equal(new[] { 1250, 3 }, new[] { Score, (int)PlayerPrefs.GetFloat("Svalue00") });
		Assert.Equal(3, Of<Slider>("Upgrade0").value);
		Assert.Equal("1500", TextOf("Cost1"));
		Run("click Garage buyUP 1");
		Assert.Equal(1250, Score);
		Assert.False(PlayerPrefs.HasKey("Svalue01"));
	}

	[Fact]
	public void SaveLocalDataPutsUpgradesIntoTheStats()
	{
		PlayerPrefs.SetFloat("Svalue10", 2);
		PlayerPrefs.SetFloat("Svalue13", 4);
		Run("load menu", "click Garage SaveLocalData");
		Assert.Equal(2, Global.ships[1].boom);
		Assert.Equal(4, Global.ships[1].bullettime);
		Assert.Equal(0, Global.ships[1].damage);
	}

	[Fact]
	public void RaceStartsWithTheChosenVehicleOnTheChosenLevel()
	{
		PlayerPrefs.SetInt("LevelEnded0", 3);
		PlayerPrefs.SetInt("Upravlene", 1);
		Run("load menu", "click Garage Next", "click Garage Next", "click Menu LoadLevel 4");
		Assert.Equal(new[] { "Car2" }, Enumerable.Range(0, 7).Select(i => "Car" + i).Where(n => Get(n).activeSelf));
		Assert.True(Get("Level4").activeSelf);
		Assert.False(Get("Level1").activeSelf);
		Assert.Equal(new[] { 8, 9, 10, 11 }.Select(i => Position("Spawn" + i)), new[] { "Car2", "AI0", "AI1", "AI2" }.Select(Position));
		Assert.DoesNotContain(Object.FindObjectsOfType<RCCCarControllerV2>(), c => c.engineRunning);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ControlSchemeIsChosenOnce()
	{
		Run("load menu", "click Menu LoadLevel 1", "wait 1");
		Assert.True(Get("VyborUprav").activeSelf);
		Assert.Equal("3", TextOf("Countdown"));
		foreach ((string scheme, int saved) in new[] { ("Wheel", 1), ("Accel", 3), ("Strelki", 2) })
		{
			Run("click CanvasGame UpravlenieVybrano" + scheme);
			Assert.Equal(saved, PlayerPrefs.GetInt("Upravlene"));
		}
		Run("click CanvasGame UpravlenieVybrano", "wait 1");
		Assert.Equal("2", TextOf("Countdown"));
		Run("load level1");
		Assert.False(Get("VyborUprav").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CountdownStartsTheEnginesAndTheTimer()
	{
		PlayerPrefs.SetInt("Upravlene", 1);
		Run("load menu", "click Menu LoadLevel 1", "wait 1");
		Assert.Equal("2", TextOf("Countdown"));
		Assert.False(Of<RCCCarControllerV2>("Car0").engineRunning || Of<Timer>("CanvasGame").enabled);
		Of<AwakeInst>("CanvasGame").TimerRace = Host.Frame;
		Run("wait 0.02");
		Assert.Equal("0", TextOf("Countdown"));
		Assert.False(Of<Text>("Countdown").enabled);
		Assert.All(Object.FindObjectsOfType<RCCCarControllerV2>(), c => Assert.True(c.engineRunning));
		Assert.True(Of<Timer>("CanvasGame").enabled);
	}

	[Fact]
	public void RaceTimerShowsMinutesSecondsAndHundredths()
	{
		StartRace();
		Run("wait 2");
		Assert.Matches(@"^00\.02\.\d\d$", TextOf("RaceTime"));
	}

	[Fact]
	public void CheckpointsCountInOrderAndGiveThePlace()
	{
		StartRace();
		Run("enter AI0 cp1", "enter AI0 cp2", "enter Car0 finish", "enter Car0 cp2");
		Assert.Equal(0, Of<CheckpointReached>("Car0").currentCheckpoint);
		Run("enter Car0 cp1");
		Assert.Equal("Place: 2/4", TextOf("Place"));
		Assert.Equal("Laps:0/2", TextOf("Laps"));
		Assert.Equal(Quaternion.LookRotation(Position("cp2") - Position("Arrow")), Get("Arrow").transform.rotation);
		Lap("AI1");
		Run("enter Car0 cp2");
		Assert.Equal("Place: 3/4", TextOf("Place"));
		Run("enter Car0 finish");
		Assert.Equal("Laps:1/2", TextOf("Laps"));
	}

	[Fact]
	public void FirstPlaceWinsOnceAndUnlocksTheNextLevel()
	{
		StartRace();
		Lap("Car0");
		Lap("Car0");
		Assert.Equal(new[] { "First Place!", "1000$" }, new[] { TextOf("WinOrLoseText"), TextOf("Honey") });
		Assert.Matches(@"^00\.00\.\d\d$", TextOf("TimeWin"));
		Assert.Equal(new[] { 1000, 3, 1, 1 }, new[] { "Score", "lvl0_1", "LevelEnded0", "levels" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.True(Get("WinPanel").activeSelf);
		string time = TextOf("RaceTime");
		Run("wait 1");
		Assert.Equal(time, TextOf("RaceTime"));
		Lap("Car0");
		Assert.Equal(1000, Score);
	}

	[Theory]
	[InlineData(1, "Second Place!", 500, 2)]
	[InlineData(2, "Third Place!", 250, 1)]
	public void EachAICarAheadLowersThePrize(int ahead, string place, int prize, int stars)
	{
		StartRace();
		for (int i = 0; i < ahead * 2; i++) Lap("AI" + i / 2);
		Lap("Car0");
		Lap("Car0");
		Assert.Equal(new[] { place, prize + "$" }, new[] { TextOf("WinOrLoseText"), TextOf("Honey") });
		Assert.Equal(new[] { prize, stars }, new[] { Score, PlayerPrefs.GetInt("lvl0_1") });
	}

	[Fact]
	public void FourthPlaceLoses()
	{
		StartRace();
		for (int i = 0; i < 6; i++) Lap("AI" + i / 2);
		Lap("Car0");
		Lap("Car0");
		Assert.Equal("Fourth Place!", TextOf("Loser"));
		Assert.Matches(@"^00\.00\.\d\d$", TextOf("TimeLose"));
		Assert.True(Get("LosePanel").activeSelf);
		Assert.False(Get("WinPanel").activeSelf || PlayerPrefs.HasKey("lvl0_1"));
		Assert.Equal(new[] { 0, 1 }, new[] { Score, PlayerPrefs.GetInt("levels") });
	}

	[Fact]
	public void PlayerRespawnsAtTheCheckpointPassedLast()
	{
		StartRace();
		Probe probe = Get("Car0").AddComponent<Probe>();
		Run("hit Car0 Water");
		Assert.Equal(Position("finish"), Position("Car0"));
		Assert.Equal(new[] { "OnEnable", "OnDisable", "OnEnable" }, probe.calls);
		Run("enter Car0 cp1", "enter Car0 cp2", "hit Car0 Water");
		Assert.Equal(Position("cp2"), Position("Car0"));
		Run("enter Car0 Terrain");
		Assert.Equal(Position("cp2"), Position("Car0"));
		Run("enter Car0 finish", "enter Car0 Terrain");
		Assert.Equal(new Vector3(241.9605f, 18.38f, 717.0368f), Position("Car0"));
	}

	[Fact]
	public void AICarsCountLapsAndLeaveTheWater()
	{
		StartRace();
		Lap("AI0");
		Assert.Equal(1, Of<AICheckpointReached>("AI0").CurrentLaps());
		Run("hit AI0 Water");
		Assert.Equal(Position("finish"), Position("AI0"));
		Run("enter AI0 cp1", "hit AI0 Water");
		Assert.Equal(Position("cp1"), Position("AI0"));
	}

	[Fact]
	public void TrafficCarsDriveStopAndGo()
	{
		StartRace();
		Run("enter Traffic Car0", "wait 3.1");
		Assert.Empty(Object.FindObjectsOfType<CarStupdMove>());
		Run("enter Traffic Car0", "wait 1");
		GameObject car = Object.FindObjectsOfType<CarStupdMove>().Single().gameObject;
		Assert.Matches(@"^TrafficCar[0-4]\(Clone\)$", car.name);
		Assert.Equal(car.name == "TrafficCar0(Clone)" ? 39.8f : 60.2f, car.transform.position.z, 3);
		Run("hit " + car.name + " Car0");
		Vector3 stopped = car.transform.position;
		Run("wait 2.9");
		Assert.True(car);
		Assert.Equal(stopped, car.transform.position);
		Run("wait 0.2");
		Assert.False(car);
	}

	[Fact]
	public void TuningSlidersSetTheCarController()
	{
		StartRace();
		Run("slide SpeedSlider 150");
		RCCCarControllerV2 rcc = Of<RCCCarControllerV2>("Car0");
		Assert.Equal(new float[] { 150, 40, 15, 2000 }, new[] { rcc.maxspeed, rcc.steerAngle, rcc.highspeedsteerAngle, rcc.engineTorque });
		Assert.Equal(new[] { "MaxSpeed:150", "MaximSteerAngle:40", "MaximSteerAngleAtSpeed:15", "MaximEngineTorque:2000" },
			new[] { "SpeedText", "SteerText", "SteerAtSpeedText", "TorqueText" }.Select(TextOf));
	}

	[Fact]
	public void InstSpawnsItsPrefabOnce()
	{
		StartRace();
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "All(Clone)");
	}

	[Fact]
	public void RotatorTurnsDownAndWraps()
	{
		StartRace();
		RotatorScript rotator = Of<RotatorScript>("Rotator");
		rotator.Speed = -350;
		Run("wait 0.1");
		Assert.Equal(5, Get("Rotator").transform.localRotation.eulerAngles.x, 3);
		Run("wait 0.1");
		Assert.Equal(0, rotator.Speed);
		Assert.Equal(Quaternion.identity, Get("Rotator").transform.localRotation);
	}

	[Fact]
	public void WaterSwitchesKeywordsAndHandsOnRenderCalls()
	{
		StartRace();
		Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
		Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
		Of<GerstnerDisplace>("Water").enabled = false;
		Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
		Object.Instantiate(Get("Water"));
		Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
		Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
		Assert.Equal(Get("Sun").transform.forward, Of<WaterBase>("Water").sharedMaterial.GetVector("_WorldLightDir"));
		Assert.Equal(new object[] { Get("Tile").transform, Of<Camera>("Camera") }, new object[] { Of<WaterBase>("Water").tile, Of<WaterBase>("Water").tileCamera });
		Assert.Equal(Get("Tile").transform, Of<PlanarReflection>("Water").tile);
	}
}
