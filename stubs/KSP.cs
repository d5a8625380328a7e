// Stand-in for the game KSP's API, with only the members that the mod calls, and the game's part of loading
// addons, which the start and the tests share.
using System.Reflection;
using UnityEngine;

namespace KSP{
	public delegate void Callback();
	public enum GameScenes{ EDITOR, FLIGHT, SPH }

	public class KSPAddon(KSPAddon.Startup startup, bool once) : Attribute{
		public enum Startup{ Instantly }
		public Startup startup = startup;
		public bool once = once;
	}

	public static class HighLogic{
		public static GUISkin Skin = new GUISkin();
		public static GameScenes LoadedScene;
	}

	public static class RenderingManager{
		internal static SortedDictionary<int, Callback> queue = new SortedDictionary<int, Callback>();

		public static void AddToPostDrawQueue(int queueSpot, Callback drawFunction){
			queue[queueSpot] = queue.GetValueOrDefault(queueSpot) + drawFunction;
		}

		public static void RemoveFromPostDrawQueue(int queueSpot, Callback drawFunction) => queue[queueSpot] -= drawFunction;

		/// <summary>Draws one frame by calling the queue in spot order, and returns its lines.</summary>
		public static List<string> Draw() => GUI.Frame(() => queue.Values.ToList().ForEach(callback => callback?.Invoke()));
	}

	public static class AddonLoader{
		/// <summary>Clears the toolbar and draw queue, as a new game does, then creates each addon with startup.</summary>
		public static List<MonoBehaviour> Load(Assembly assembly, KSPAddon.Startup startup){
			Toolbar.ToolbarManager.Instance.buttons.Clear();
			RenderingManager.queue.Clear();
			var addons = assembly.GetTypes().Where(type => type.GetCustomAttribute<KSPAddon>()?.startup == startup)
				.Select(type => (MonoBehaviour)Activator.CreateInstance(type, true)).ToList();
			addons.ForEach(addon => Send(addon, "Awake"));
			addons.ForEach(addon => Send(addon, "Start"));
			return addons;
		}

		public static void Destroy(MonoBehaviour addon) => Send(addon, "OnDestroy");

		private static void Send(MonoBehaviour addon, string message){
			addon.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(addon, null);
		}
	}
}
