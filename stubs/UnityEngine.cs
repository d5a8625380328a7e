// Stand-in for Unity's UnityEngine, with only the members that the mod calls. GUI draws each frame as lines
// of text and takes the host's input for it: a click on a toggle's label, and a drag of the window.
namespace UnityEngine{
	public class MonoBehaviour{}
	public struct Vector2{ public float x, y; }
	public struct Rect(float x, float y, float width, float height){ public float x = x, y = y, width = width, height = height; }
	public class GUIStyle{ public GUIStyle(GUIStyle other){} }
	public class GUISkin{ public GUIStyle window; }
	public class GUILayoutOption{}

	public static class GUI{
		public delegate void WindowFunction(int id);

		/// <summary>
		/// Input for the next frame. The first control that uses it takes it; what nothing takes is
		/// dropped at the frame's end.
		/// </summary>
		public static string click;
		public static Vector2? drag;
		internal static List<string> lines;
		private static Rect _window;

		public static List<string> Frame(Action draw){
			lines = new List<string>();
			draw();
			(click, drag) = (null, null);
			return lines;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style){
			lines.Add($"window {text} at {clientRect.x} {clientRect.y}");
			_window = clientRect;
			func(id);
			return _window;
		}

		public static void DragWindow(){
			if(drag is Vector2 d){
				(_window.x, _window.y, drag) = (_window.x + d.x, _window.y + d.y, null);
			}
		}
	}

	public static class GUILayout{
		public static GUILayoutOption Width(float width) => null;
		public static GUILayoutOption Height(float height) => null;
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
		public static void EndScrollView(){}
		public static void BeginHorizontal(){}
		public static void EndHorizontal(){}
		public static void BeginVertical(){}
		public static void EndVertical(){}
		public static void Label(string text) => GUI.lines.Add(text);

		public static bool Toggle(bool value, string text){
			if(GUI.click == text){
				(value, GUI.click) = (!value, null);
			}
			GUI.lines.Add((value ? "[x] " : "[ ] ") + text);
			return value;
		}
	}
}
