/*
 * Runs the player at 800x480 and checks three screens. After one frame, scene 0 shows the loading
 * text over a full-screen black texture. Scene 0 is still shown at frame 20, and by frame 23
 * another scene is up after level 2 loads.
 */
using Xunit;

public class BootTests
{
	[Fact]
	public void LoadingSceneShowsItsTextThenLoadsTheGarage()
	{
		string output = Play.Run(Play.NewPrefs(), "frames 1; show; frames 19; show; frames 3; show", "--screen 800x480");
		string[] screens = output.Split("scene ");
		Assert.StartsWith("0", screens[1]);
		Assert.Contains("Loading... Please wait..", screens[1]);
		Assert.Contains("texture AgBlack (x:0.00, y:0.00, width:800.00, height:480.00)", screens[1]);
		Assert.StartsWith("0", screens[2]);
		Assert.False(screens[3].StartsWith("0"));
		Assert.Contains("Load 2 Level", output);
	}
}
