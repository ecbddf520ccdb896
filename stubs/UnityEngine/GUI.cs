// Stand-in of the Unity engine (Unity 4 API): immediate-mode GUI and texture drawing. During Repaint
// what is drawn is recorded in Host.screen.
namespace UnityEngine {

	public enum EventType {
		MouseUp = 1,
		KeyDown = 4,
		Repaint = 7
	}

	public class Event {
		public static Event current { get; internal set; }

		public EventType type { get; set; }
		// GUI pixels, top-left origin.
		public Vector2 mousePosition { get; set; }
		public char character { get; set; }
	}

	public class GUIStyleState {
		public Color textColor { get; set; }
	}

	public class GUIStyle {
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public bool wordWrap { get; set; }
	}

	public static class GUI {
		public delegate void WindowFunction (int id);

		// True for a MouseUp inside the rect.
		public static bool Button (Rect position, string text) {
			Host.Draw("Button", text, position, null);
			return Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition);
		}

		// A KeyDown adds its character up to maxLength; a backspace removes one.
		public static string TextField (Rect position, string text, int maxLength) {
			Event e = Event.current;
			if(e.type == EventType.KeyDown && e.character == '\b' && text.Length > 0){
				text = text.Substring(0, text.Length - 1);
			} else if(e.type == EventType.KeyDown && e.character != '\b' && text.Length < maxLength){
				text += e.character;
			}
			Host.Draw("TextField", text, position, null);
			return text;
		}

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) {
			Host.Draw("Window", text, clientRect, null);
			GUILayout.BeginArea(clientRect);
			func(id);
			GUILayout.EndArea();
			return clientRect;
		}
	}

	// Layout is not computed: what is drawn takes the rect of the area or window around it.
	public static class GUILayout {
		static Rect area;

		public static Vector2 BeginScrollView (Vector2 scrollPosition) { return scrollPosition; }
		public static void EndScrollView () { }
		public static void Label (string text, GUIStyle style) { Host.Draw("Label", text, area, null); }
		public static void BeginArea (Rect screenRect) { area = screenRect; }
		public static void EndArea () { area = new Rect(); }
	}

	public static class GUIUtility {
		internal static float angle;

		// Turns what is drawn next; the record keeps the angle.
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) {
			GUIUtility.angle += angle;
		}
	}

	public static class Graphics {
		public static void DrawTexture (Rect screenRect, Texture texture) {
			Host.Draw("Texture", null, screenRect, texture);
		}
	}
}
