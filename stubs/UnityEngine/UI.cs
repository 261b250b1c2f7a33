// Stand-in for Unity: the UI, TextMeshPro, Audio and Jobs types the scripts name. Nothing is drawn.
// Not Unity's code.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Color color = Color.white;
		/// <summary>Not Unity API here: stands for the RectTransform's size in pixels.</summary>
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Rect GetPixelAdjustedRect() => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Slider : Behaviour {
		public float value;
	}
}

namespace TMPro {
	public class TextMeshProUGUI : UnityEngine.Behaviour {
		public string text = "";
		public void SetText(string sourceText) => text = sourceText;
	}
}

// The scripts import these two namespaces and use nothing from them.
namespace UnityEngine.Audio {
	public class AudioMixer : Object { }
}

namespace UnityEngine.Jobs {
	public struct TransformAccessArray { }
}
