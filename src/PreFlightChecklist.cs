/*
 * Adds a toolbar button that shows and hides a draggable pre-flight checklist window in the editor
 * scenes. The constructor registers the button and a post-draw callback. OnDraw runs through that
 * callback and draws the window only while the button's click handler has set the visible flag.
 * OnWindow lays out the labelled groups of toggles and reads and writes each tick in checkArray.
 * OnDestroy removes the button and the callback.
 */
using UnityEngine;
using KSP;

namespace preflightchecklist{
	[KSPAddon(KSPAddon.Startup.Instantly, false)]
	public class PreFlightChecklist : MonoBehaviour{
		/// <summary>
		/// Static, so every instance shares one position. It starts at the top-left corner and is
		/// 330 wide by 240 tall, which leaves room for the 320 by 210 scroll view.
		/// </summary>
		private static Rect _windowPosition = new Rect(0, 0, 330, 240);

		/// <summary>
		/// Null until Start copies the game skin's window style into it.
		/// </summary>
		private static GUIStyle _windowStyle = null;

		private Toolbar.IButton openChecklistButton;

		private bool visible;

		private Vector2 scrollPosition;

		/// <summary>
		/// One slot per checklist item. Slot order does not follow screen order: Interplanetary
		/// uses 10 and 11, and Probe Part uses 42.
		/// </summary>
		private bool[] checkArray = new bool[45];

		/// <summary>
		/// The button and the draw callback are set up here in the constructor, so both exist
		/// before Awake and Start run.
		/// </summary>
		internal PreFlightChecklist(){
			openChecklistButton = Toolbar.ToolbarManager.Instance.add("preFlightChecklist", "pfcButton");
			openChecklistButton.TexturePath = "PreFlightChecklist/checkbox";
			openChecklistButton.ToolTip = "Pre-Flight Checklist";
			// The button appears only in the EDITOR and SPH scenes.
			openChecklistButton.Visibility = new Toolbar.GameScenesVisibility(GameScenes.EDITOR, GameScenes.SPH);
			RenderingManager.AddToPostDrawQueue(0, new Callback(OnDraw));
			openChecklistButton.OnClick += (e) => {
				    // OnDraw draws only while visible is true, so a click flips the flag rather
				    // than removing the callback.
					visible = !visible;
			};
		}

		public void Awake(){
			// Clears every slot, so each new instance starts with nothing ticked.
			for(int i=0; i<checkArray.Length; i++){
				checkArray[i] = false;
			}
		}

		public void Start() {
			// Works on a copy, so the game's shared skin is left unchanged.
			_windowStyle = new GUIStyle(HighLogic.Skin.window);
		}

		private void OnDraw(){
			if (visible) {
				// GUI.Window returns the rectangle after any drag. Storing it back keeps the
				// window where the user left it. The ID 1234 keeps this window apart from other
				// GUI windows.
				_windowPosition = GUI.Window(1234, _windowPosition, OnWindow, "Pre-Flight Checklist", _windowStyle);
			}
		}

		 private void OnWindow(int windowID){
			
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(320), GUILayout.Height(210));
			// Two columns side by side. The left holds General, Airplane and Electricity. The
			// right holds Rover, Launch Vehicle, Science and Interplanetary.
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			GUILayout.Label("General");
			// Toggle returns the state after this frame's click, and writing it back is what keeps
			// the tick.
			checkArray[0] = GUILayout.Toggle(checkArray[0], "Struts");
			checkArray[1] = GUILayout.Toggle(checkArray[1], "Fuel Lines");
			checkArray[2] = GUILayout.Toggle (checkArray [2], "Fuel");
			checkArray[3] = GUILayout.Toggle (checkArray [3], "RCS / Fuel");
			checkArray[4] = GUILayout.Toggle (checkArray [4], "SAS");
			checkArray[5] = GUILayout.Toggle(checkArray[5], "Tweakables Tweaked");
			checkArray[6] = GUILayout.Toggle(checkArray[6], "Docking Port");
			checkArray[7] = GUILayout.Toggle(checkArray[7], "Staging in Order");
			checkArray[8] = GUILayout.Toggle(checkArray[8], "Action Groups");
			checkArray[9] = GUILayout.Toggle(checkArray[9], "Lights");
			checkArray[42] = GUILayout.Toggle(checkArray[42], "Probe Part");

			GUILayout.Label("Airplane");
			checkArray[12] = GUILayout.Toggle(checkArray[12], "Wings");
			checkArray[13] = GUILayout.Toggle(checkArray[13], "COL Behind COM");
			checkArray[14] = GUILayout.Toggle(checkArray[14], "Air Intake");
			checkArray[15] = GUILayout.Toggle(checkArray[15], "Nosecone / Aerodynamics");
			checkArray[16] = GUILayout.Toggle(checkArray[16], "Jet Engine");

			GUILayout.Label("Electricity");
			checkArray[17] = GUILayout.Toggle(checkArray[17], "Battery");
			checkArray[18] = GUILayout.Toggle(checkArray[18], "Static Solar Panel");
			checkArray[19] = GUILayout.Toggle(checkArray[19], "PB-NUK Generator");
			GUILayout.EndVertical();

			GUILayout.BeginVertical();
			GUILayout.Label("Rover");
			checkArray[20] = GUILayout.Toggle(checkArray[20], "Wheels");
			checkArray[21] = GUILayout.Toggle(checkArray[21], "Wide Base");
			checkArray[22] = GUILayout.Toggle(checkArray[22], "Low COM");
			checkArray[23] = GUILayout.Toggle(checkArray[23], "Command Seat");
			GUILayout.Label("Launch Vehicle");
			checkArray[24] = GUILayout.Toggle(checkArray[24], "Stabilizer Fins");
			checkArray[25] = GUILayout.Toggle(checkArray[25], "Escape System");
			checkArray[26] = GUILayout.Toggle(checkArray[26], "Boosters");
			checkArray[27] = GUILayout.Toggle(checkArray[27], "Clear Separation");
			checkArray[28] = GUILayout.Toggle(checkArray[28], "Launch Clamps");

			GUILayout.Label("Science");
			checkArray[29] = GUILayout.Toggle(checkArray[29], "Accelerometer");
			checkArray[30] = GUILayout.Toggle(checkArray[30], "Thermometer");
			checkArray[31] = GUILayout.Toggle(checkArray[31], "Science Jr.");
			checkArray[32] = GUILayout.Toggle(checkArray[32], "Sensor Cone");
			checkArray[33] = GUILayout.Toggle(checkArray[33], "Mystery Goo");
			checkArray[34] = GUILayout.Toggle(checkArray[34], "Gravioli Detector");
			checkArray[35] = GUILayout.Toggle(checkArray[35], "Barmeter");
			checkArray[36] = GUILayout.Toggle(checkArray[36], "Communication");

			GUILayout.Label("Interplanetary");
			checkArray[10] = GUILayout.Toggle(checkArray[10], "Atomic Rocket");
			checkArray[11] = GUILayout.Toggle(checkArray[11], "Enough Fuel");
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.EndScrollView();
			// Called last with no rectangle, so the whole window can be dragged while the toggles
			// above still get their clicks.
			GUI.DragWindow();
		
		}

		/// <summary>
		/// Removes the toolbar button and the draw callback when this component is destroyed.
		/// </summary>
		internal void OnDestroy(){
			openChecklistButton.Destroy();
			// A new delegate for the same method and instance compares equal to the one added, so
			// this removes the registered callback.
			RenderingManager.RemoveFromPostDrawQueue(0, new Callback(OnDraw));
		}
	}
}
