// Stand-in for the Toolbar plugin's API, with only the members that the mod calls; the host lists the buttons
// and clicks them.
using KSP;

namespace Toolbar{
	public class ClickEvent{}
	public delegate void ClickHandler(ClickEvent e);

	public interface IVisibility{
		bool Visible{ get; }
	}

	/// <summary>Visible only while the loaded scene is one of its scenes.</summary>
	public class GameScenesVisibility(params GameScenes[] gameScenes) : IVisibility{
		public bool Visible => gameScenes.Contains(HighLogic.LoadedScene);
	}

	public class ToolbarManager{
		public static ToolbarManager Instance = new ToolbarManager();
		public List<IButton> buttons = new List<IButton>();
		public IEnumerable<IButton> Visible => buttons.Where(button => button.Visibility.Visible);

		public IButton add(string ns, string id){
			buttons.Add(new IButton{ name = ns + "." + id });
			return buttons[^1];
		}
	}

	public class IButton{
		public string name, TexturePath, ToolTip;
		public IVisibility Visibility;
		public event ClickHandler OnClick;
		public void Click() => OnClick?.Invoke(new ClickEvent());
		public void Destroy() => ToolbarManager.Instance.buttons.Remove(this);
	}
}
