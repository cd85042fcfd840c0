// The scenes, built in code with the objects and references that the scripts' fields expect, as the
// scene files would hold them. Art is blank: a sprite is only a name. "game1" is not in the build.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		SceneManager.Register("menu", Menu);
		SceneManager.Register("level1", Race);
		SceneManager.Register("level2", Race);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.SetParent(parent ? parent.transform : null);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static GameObject[] Many(string name, int count, GameObject parent = null, bool active = true, int first = 0)
	{
		return Enumerable.Range(first, count).Select(i => Make(name + i, parent, active)).ToArray();
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static Slider Slide(string name, GameObject parent, float max, float value = 0)
	{
		Slider slider = Add<Slider>(name, parent);
		slider.maxValue = max;
		slider.value = value;
		return slider;
	}

	static void Menu()
	{
		MenuManager menu = Add<MenuManager>("Menu");
		menu.MainMenu = Add<RectTransform>("MainMenu");
		menu.LocationsMenu = Add<RectTransform>("LocationsMenu", null, false);
		menu.LevelMenu = Add<RectTransform>("LevelMenu", null, false);
		menu.blocked = new Sprite { name = "blocked" };
		menu.unlocked = new Sprite { name = "unlocked" };
		menu.star = Enumerable.Range(0, 5).Select(i => new Sprite { name = "star" + i }).ToArray();
		menu.lvlButtons = Many("Button", 6, menu.LevelMenu.gameObject, true, 1);
		foreach (GameObject button in menu.lvlButtons)
		{
			button.AddComponent<Image>();
			Add<Image>("Image", button);
			Label("Text", button, button.name.Substring(6));
		}
		menu.locationButtons = Many("Location", 2, menu.LocationsMenu.gameObject, true, 1);
		menu.textLoading = Label("Loading", null, "Loading...").gameObject;
		menu.textLoading.SetActive(false);
		menu.playerInfo.LevelsMax = new[] { 6, 6 };

		GameObject garage = Make("Garage");
		TrainSelect select = garage.AddComponent<TrainSelect>();
		select.Score = Label("Score", garage);
		select.trains = Many("Train", 7, garage);
		select.buttonNext = Make("Next", garage);
		select.buttonPrev = Make("Prev", garage, false);
		select.Play = Make("Play", garage);
		select.Buy = Make("Buy", garage);
		select.nameTrain = Label("Name", garage, "Crown");
		select.spent = Label("Price", garage, "0");
		select.sliders = Enumerable.Range(0, 4).Select(i => Slide("Upgrade" + i, garage, 5)).ToArray();
		select.money = Enumerable.Range(0, 4).Select(i => Label("Cost" + i, garage)).ToArray();
		select.buybutton = Many("BuyUpgrade", 4, garage);
		select.Health = Slide("Health", garage, 1000);
		select.Speed = Slide("Speed", garage, 10);
		select.CountGun = Slide("CountGun", garage, 10);
		select.Agility = Slide("Agility", garage, 10);
	}

	static void Race()
	{
		GameObject canvas = Make("CanvasGame");
		AwakeInst race = canvas.AddComponent<AwakeInst>();
		race.Allracetim = canvas.AddComponent<Timer>();
		race.Allracetim.enabled = false;
		race.Allracetim.timerLeft = Label("RaceTime", canvas, "00.00.00");
		race.TimerRace = 3;
		race.Obratniy = Label("Countdown", canvas, "3");
		race.ObratniyPodlozhka = Make("CountdownBack", canvas);
		Text laps = Label("Laps", canvas), place = Label("Place", canvas);
		GameObject win = Make("WinPanel", canvas, false), lose = Make("LosePanel", canvas, false);
		GameObject controls = Make("Controls", canvas), rccControls = Make("RccControls", canvas);
		race.VyborUprav = Make("VyborUprav", canvas, false);
		GameObject[] levels = Many("Level", 6, null, false, 1);
		race.Level1 = levels[0];
		race.Level2 = levels[1];
		race.Level3 = levels[2];
		race.Level4 = levels[3];
		race.Level5 = levels[4];
		race.Level6 = levels[5];
		race.Targets = Many("Spawn", 20);
		for (int i = 0; i < 20; i++) race.Targets[i].transform.position = new Vector3(i * 4, 0, 10);

		GameObject checkpoints = Make("Checkpoints");
		string[] names = { "cp1", "cp2", "finish" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject checkpoint = Make(names[i], checkpoints);
			checkpoint.transform.position = new Vector3(100 * (i % 2), 0, 100 * (i + 1));
			Add<Collider>("Trigger", checkpoint);
		}
		GameObject arrow = Make("Arrow");
		tgGame tg = Add<tgGame>("Game");
		tg.WinPanel = win;
		tg.LosePanel = lose;
		race.TG = tg;

		race.CarsAI = Many("AI", 3);
		race.CarsAIRCC = race.CarsAI.Select(ai => ai.AddComponent<RCCCarControllerV2>()).ToArray();
		AICheckpointReached[] aiProgress = race.CarsAI.Select(ai => ai.AddComponent<AICheckpointReached>()).ToArray();
		race.Cars = Many("Car", 7, null, false);
		race.CarsRCC = race.Cars.Select(car => car.AddComponent<RCCCarControllerV2>()).ToArray();
		Text winText = Label("WinOrLoseText", win), prize = Label("Honey", win), timeWin = Label("TimeWin", win);
		Text timeLose = Label("TimeLose", lose), loser = Label("Loser", lose);
		for (int i = 0; i < race.Cars.Length; i++)
		{
			race.Cars[i].tag = "Player";
			race.Cars[i].AddComponent<Collider>();
			CheckpointReached player = race.Cars[i].AddComponent<CheckpointReached>();
			player.strelka = arrow;
			player.lapsLabel = laps;
			player.PlaceText = place;
			player.LapsToWin = 2;
			player.tG = tg;
			player.aicar = race.CarsAI[0];
			player.aicar1 = race.CarsAI[1];
			player.aicar2 = race.CarsAI[2];
			player.AIOLOLO1 = aiProgress[0];
			player.AIOLOLO2 = aiProgress[1];
			player.AIOLOLO3 = aiProgress[2];
			player.WinOrLoseText = winText;
			player.Honey = prize;
			player.TimeWin = timeWin;
			player.TimeLose = timeLose;
			player.loser = loser;
			player.upravlenie = controls;
			player.RccUprav = rccControls;
			player.Eto = race.CarsRCC[i];
		}

		GameObject water = Make("Water", null, true, "Water");
		water.AddComponent<Collider>();
		water.AddComponent<WaterBase>().sharedMaterial = new Material { name = "Water" };
		water.AddComponent<GerstnerDisplace>();
		water.AddComponent<PlanarReflection>();
		GameObject sun = Make("Sun");
		sun.transform.rotation = Quaternion.Euler(50, 30, 0);
		water.AddComponent<SpecularLighting>().specularLight = sun.transform;
		Add<WaterTile>("Tile", water);
		Make("Terrain", Make("Island"), true, "Terrain").AddComponent<Collider>();

		CarInst traffic = Add<CarInst>("Traffic");
		traffic.gameObject.AddComponent<Collider>();
		traffic.Target = Make("TrafficTarget", traffic.gameObject).transform;
		traffic.Target.position = new Vector3(50, 0, 50);
		traffic.Cars = Enumerable.Range(0, 5).Select(i => SceneManager.Prefab(Make("TrafficCar" + i))).ToArray();
		foreach (GameObject car in traffic.Cars)
		{
			car.AddComponent<Collider>();
			CarStupdMove move = car.AddComponent<CarStupdMove>();
			move.SpeedCarX = 10;
			move.Reverse = car.name != "TrafficCar0";
		}
		Add<Inst>("Spawner").All = SceneManager.Prefab(Make("All"));
		Add<RotatorScript>("Rotator");

		ForFuckingSliders tuning = Add<ForFuckingSliders>("Tuning");
		tuning.rcc = race.CarsRCC[0];
		tuning.SpeedSlider = Slide("SpeedSlider", tuning.gameObject, 300, 120);
		tuning.SpeedSliderT = Label("SpeedText", tuning.gameObject);
		tuning.MaximSteerAngle = Slide("SteerSlider", tuning.gameObject, 60, 40);
		tuning.MaximSteerAngleT = Label("SteerText", tuning.gameObject);
		tuning.MaximSteerAngleAtSpeed = Slide("SteerAtSpeedSlider", tuning.gameObject, 60, 15);
		tuning.MaximSteerAngleAtSpeedT = Label("SteerAtSpeedText", tuning.gameObject);
		tuning.MaximEngineTorque = Slide("TorqueSlider", tuning.gameObject, 5000, 2000);
		tuning.MaximEngineTorqueT = Label("TorqueText", tuning.gameObject);
		Add<Camera>("Camera");
	}
}
