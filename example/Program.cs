// The game's part and no more: loads the mod's Instantly addons in the editor, then reads one command a line
// and after each draws a frame.
using KSP;
using Toolbar;
using UnityEngine;

HighLogic.LoadedScene = GameScenes.EDITOR;
var addons = AddonLoader.Load(typeof(preflightchecklist.PreFlightChecklist).Assembly, KSPAddon.Startup.Instantly);
string line;
while((line = Console.ReadLine()) != null){
	var words = line.Split(' ', 2);
	switch(words[0]){
		case "scene": HighLogic.LoadedScene = Enum.Parse<GameScenes>(words[1]); break;
		case "click": ToolbarManager.Instance.Visible.ToList().ForEach(button => button.Click()); break;
		case "tick": GUI.click = words[1]; break;
		case "drag":
			var d = words[1].Split(' ').Select(float.Parse).ToArray();
			GUI.drag = new Vector2{ x = d[0], y = d[1] };
			break;
	}
	Console.WriteLine($"> {line} ({HighLogic.LoadedScene})");
	Print(ToolbarManager.Instance.Visible);
	RenderingManager.Draw().ForEach(Console.WriteLine);
}
addons.ForEach(AddonLoader.Destroy);
Console.WriteLine("> end");
Print(ToolbarManager.Instance.buttons);

static void Print(IEnumerable<IButton> buttons){
	foreach(var button in buttons){
		Console.WriteLine($"button {button.name} \"{button.ToolTip}\" {button.TexturePath}");
	}
}
