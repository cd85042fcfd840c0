// Stand-in for the Unity engine's UI (not rebuilt): the texts, images and sliders that the game's
// scripts read and write.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue;
		public float maxValue = 1;
		public bool interactable = true;
		public SliderEvent onValueChanged = new SliderEvent();

		/// <summary>Kept within minValue..maxValue; a change runs the listeners.</summary>
		public float value
		{
			get { return current; }
			set
			{
				float v = Math.Clamp(value, minValue, maxValue);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}

		public class SliderEvent
		{
			readonly List<Action<float>> listeners = new List<Action<float>>();
			public void AddListener(Action<float> call) { listeners.Add(call); }
			internal void Invoke(float v) { foreach (Action<float> call in listeners.ToArray()) call(v); }
		}
	}
}
