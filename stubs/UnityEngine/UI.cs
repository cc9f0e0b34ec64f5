// Stand-in for the engine's UI (UnityEngine.UI graphics and buttons, Canvas, CanvasGroup, Sprite): values are kept, nothing is drawn.
namespace UnityEngine {
	public class Sprite : Object {
		// Host side: a blank sprite with a name.
		public Sprite(string name) { this.name = name; }
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public class Canvas : Behaviour {
		public RenderMode renderMode;
		public Camera worldCamera;
	}

	public class CanvasGroup : Component {
		public float alpha = 1f;
	}
}

namespace UnityEngine.UI {
	public struct SpriteState {
		public Sprite pressedSprite;
	}

	public class Graphic : Behaviour {
		public Color color = new Color(1f, 1f, 1f, 1f);
		// The fades end at once: the colour (and alpha too when useAlpha) takes the target value.
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) {
			color = new Color(targetColor.r, targetColor.g, targetColor.b, useAlpha ? targetColor.a : color.a);
		}
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) {
			color = new Color(color.r, color.g, color.b, alpha);
		}
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}
