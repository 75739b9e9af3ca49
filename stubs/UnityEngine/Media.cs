// A plain stand-in for the Unity engine, which can't be had here: art and sound are blank
// placeholders with names, and what is played and drawn is recorded for the start to print. It is
// not Unity's code.
namespace UnityEngine {
	public class Sprite : Object {
	}

	public class Texture2D : Object {
	}

	public class AudioClip : Object {
	}

	public class Font : Object {
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() {
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip) {
			if (clip) {
				Host.output.Add("sound " + clip.name);
			}
		}
	}

	public enum TextAnchor { UpperRight, LowerLeft }

	public enum ScaleMode { ScaleToFit }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
	}

	public static class GUI {
		public static void Label(Rect position, string text, GUIStyle style) {
			Host.gui.Add("label " + text);
		}

		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) {
			Host.gui.Add("texture " + image.name);
		}
	}
}
