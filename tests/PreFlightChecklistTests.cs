/*
 * Loads the addon assembly through AddonLoader in the editor scene, takes the single toolbar
 * button it registers, and drives it by clicking and rendering frames. Each frame feeds in at most
 * one click or drag and returns the drawn GUI as text lines, which the assertions read. xUnit
 * builds a new instance for every test, so each test starts from the constructor's setup.
 */
using KSP;
using preflightchecklist;
using Toolbar;
using UnityEngine;
using Xunit;

/// <summary>Loads the mod as the game does and drives it as a player would.</summary>
public class PreFlightChecklistTests{
	private MonoBehaviour addon;
	private IButton button;

	public PreFlightChecklistTests(){
		HighLogic.LoadedScene = GameScenes.EDITOR;
		addon = AddonLoader.Load(typeof(PreFlightChecklist).Assembly, KSPAddon.Startup.Instantly).Single();
		button = ToolbarManager.Instance.buttons.Single();
	}

	/// <summary>
	/// Sets both inputs on every call, so a call with no arguments clears the previous frame's
	/// click and drag. The click is matched by label text.
	/// </summary>
	private static List<string> Frame(string click = null, Vector2? drag = null){
		(GUI.click, GUI.drag) = (click, drag);
		return RenderingManager.Draw();
	}

	[Fact]
	public void LoadingAddsButtonVisibleOnlyInEditors(){
		Assert.Equal(("preFlightChecklist.pfcButton", "PreFlightChecklist/checkbox", "Pre-Flight Checklist"), (button.name, button.TexturePath, button.ToolTip));
		Assert.True(button.Visibility.Visible);
		HighLogic.LoadedScene = GameScenes.SPH;
		Assert.True(button.Visibility.Visible);
		HighLogic.LoadedScene = GameScenes.FLIGHT;
		Assert.False(button.Visibility.Visible);
	}

	[Fact]
	public void ClickOpensWindowAndClickAgainClosesIt(){
		button.Click();
		var frame = Frame();
		Assert.StartsWith("window Pre-Flight Checklist", frame[0]);
		// A freshly opened window shows 38 unticked boxes.
		Assert.Equal(38, frame.Count(line => line.StartsWith("[ ]")));
		Assert.DoesNotContain(frame, line => line.StartsWith("[x]"));
		button.Click();
		Assert.Empty(Frame());
		button.Click();
		Assert.Single(Frame(), line => line.StartsWith("window"));
	}

	[Fact]
	public void TickStaysThroughFramesAndReopeningUntilTickedAgain(){
		button.Click();
		Frame("Struts");
		button.Click();
		Frame();
		button.Click();
		Assert.Contains("[x] Struts", Frame());
		Assert.Contains("[ ] Struts", Frame("Struts"));
	}

	[Fact]
	public void DragMovesWindow(){
		button.Click();
		// Takes the last two words of the window line as x and y. For example, "at 100 50"
		// followed by a drag of (10, 20) should end in " at 110 70".
		var at = Frame()[0].Split(' ')[^2..].Select(float.Parse).ToArray();
		Frame(drag: new Vector2{ x = 10, y = 20 });
		Assert.EndsWith($" at {at[0] + 10} {at[1] + 20}", Frame()[0]);
	}

	[Fact]
	public void DestroyRemovesButtonAndWindow(){
		button.Click();
		AddonLoader.Destroy(addon);
		Assert.Empty(ToolbarManager.Instance.buttons);
		Assert.Empty(Frame());
	}

	[Fact]
	public void EachBoxTicksAlone(){
		button.Click();
		foreach(var label in Frame().Where(line => line.StartsWith("[ ]")).Select(line => line[4..])){
			Assert.Equal(["[x] " + label], Frame(label).Where(line => line.StartsWith("[x]")));
			// Clicks the label a second time to untick it, so the next label starts with nothing
			// ticked.
			Frame(label);
		}
	}
}
