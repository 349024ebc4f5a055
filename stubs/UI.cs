// Stand-in for Unity's UI (UnityEngine.UI): the slider, image and text that the scripts read and set.
using System;

namespace UnityEngine.UI {
	public class Slider : Behaviour {
		public float minValue, maxValue = 1;
		float current;
		public float value { get { return current; } set { current = Math.Clamp(value, minValue, maxValue); } }
		public float normalizedValue { get { return maxValue == minValue ? 0 : (current - minValue) / (maxValue - minValue); } }
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
	}
}
