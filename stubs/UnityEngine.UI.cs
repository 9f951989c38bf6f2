// Stand-in for Unity's UI package (UnityEngine.UI), which is not on these machines: only the members that src/,
// the example and the tests call, under Unity's own names. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour {
		float fill = 1;
		public Sprite sprite;

		// Clamped to 0..1, as the engine does.
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
	}

	public class Toggle : MonoBehaviour {
		public bool isOn;
	}
}
