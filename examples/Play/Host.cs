// The start: a short host that plays the engine's part. It registers the scenes' builders, loads
// "menu", then carries out one typed command a line (see the README) until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	public const float Frame = 0.02f;

	public static void Main()
	{
		Scenes.Register();
		Console.WriteLine(Run("load menu"));
		for (string line; (line = Console.ReadLine()) != null;)
		{
			try
			{
				Console.WriteLine(Run(line));
			}
			catch (FormatException)
			{
				Console.WriteLine("not a number in: " + line);
			}
		}
	}

	public static GameObject Find(string name)
	{
		return Object.FindObjectsOfType<Transform>(true).Select(t => t.gameObject).FirstOrDefault(g => g.name == name);
	}

	/// <summary>Carries out one command; an action is followed by one frame, as the game runs on.</summary>
	public static string Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = w.Length > 0 ? w[0] : "";
		if (command == "load" && w.Length == 2) SceneManager.LoadScene(w[1]);
		else if (command == "wait" && w.Length == 2)
		{
			int frames = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Frame);
			for (int i = 0; i < frames; i++) SceneManager.Step(Frame);
			return "waited " + frames + " frames";
		}
		else if (command == "show" && w.Length == 1)
			return string.Join("\n", Object.FindObjectsOfType<Text>().Where(t => t.enabled).Select(t => t.gameObject.name + ": " + t.text));
		else if (command == "prefs") return string.Join("\n", PlayerPrefs.All.Select(p => p.Key + " = " + p.Value));
		else
		{
			GameObject go = w.Length > 1 ? Find(w[1]) : null, other = w.Length > 2 ? Find(w[2]) : null;
			if (go == null) return "no such command or object: " + line;
			if (command == "show") return Describe(go);
			if (!go.activeInHierarchy) return w[1] + " is not active";
			if (command == "click" && w.Length >= 3) go.SendMessage(w[2], w.Length > 3 ? Arg(string.Join(" ", w.Skip(3))) : null);
			else if (command == "slide" && w.Length == 3)
			{
				Slider slider = go.GetComponent<Slider>();
				if (!slider || !slider.interactable) return w[1] + " can't be moved";
				slider.value = float.Parse(w[2], CultureInfo.InvariantCulture);
			}
			else if (other == null) return "no such command or object: " + line;
			else if (command == "enter")
			{
				Collider collider = Object.FindObjectsOfType<Collider>(true).FirstOrDefault(c => c.gameObject == other || c.transform.parent == other.transform);
				if (collider == null) return w[2] + " has no collider";
				go.SendMessage("OnTriggerEnter", collider);
			}
			else if (command == "hit") go.SendMessage("OnCollisionEnter", new Collision(other));
			else return "no such command: " + line;
		}
		SceneManager.Step(Frame);
		return "ok, scene " + SceneManager.GetActiveScene().name;
	}

	static object Arg(string text)
	{
		if (int.TryParse(text, out int i)) return i;
		if (bool.TryParse(text, out bool b)) return b;
		return text;
	}

	static string Describe(GameObject go)
	{
		string said = go.name + (go.activeInHierarchy ? " active" : " inactive") + ", position " + go.transform.position + ", rotation " + go.transform.rotation.eulerAngles;
		for (int i = -1; i < go.transform.childCount; i++)
		{
			GameObject part = i < 0 ? go : go.transform.GetChild(i).gameObject;
			string of = i < 0 ? ", " : ", " + part.name + " ";
			Text text = part.GetComponent<Text>();
			Slider slider = part.GetComponent<Slider>();
			Image image = part.GetComponent<Image>();
			if (text) said += of + "text " + (text.enabled && part.activeSelf ? "" : "(hidden) ") + text.text;
			if (slider) said += of + "slider " + slider.value + (slider.interactable ? "" : " (locked)");
			if (image) said += of + "image " + image.sprite?.name;
		}
		return said;
	}
}
