// Stand-in for the Unity engine's scene loading and frame loop (not rebuilt). Scenes are built in
// code: the host registers a builder for each name, then runs frames with Step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool loading;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Scene active;

		public static void Register(string name, Action builder) { builders[name] = builder; }
		public static Scene GetActiveScene() { return active; }

		/// <summary>Drops the current scene's objects, builds the named one, then wakes its active objects.</summary>
		public static void LoadScene(string name)
		{
			if (!builders.TryGetValue(name, out Action build))
			{
				Debug.LogError("Scene '" + name + "' is not in the build");
				return;
			}
			foreach (GameObject go in objects) go.destroyed = true;
			objects = new List<GameObject>();
			active.name = name;
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToList())
				if (go.activeInHierarchy) go.Wake(true);
		}

		/// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		/// <summary>One frame: Start where due, Update, then the render calls with the scene's camera.</summary>
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (Behaviour b in Running())
				if (!b.started && Runs(b))
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (Behaviour b in Running()) if (b.started && Runs(b)) b.Call("Update");
			Camera.current = Running().OfType<Camera>().FirstOrDefault();
			foreach (Behaviour b in Running()) if (Runs(b)) b.Call("OnWillRenderObject");
		}

		static List<Behaviour> Running()
		{
			return Object.FindObjectsOfType<Behaviour>().Where(b => b.enabled).ToList();
		}

		static bool Runs(Behaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}
	}
}
