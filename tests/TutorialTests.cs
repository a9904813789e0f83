/*
 * Runs the game through Play.Run with a preferences string and a semicolon-separated command
 * script, then asserts on the returned text. Each test either splits that text at "scene " markers
 * or scans it in order, checking which scene loads, that tutorial stages appear in sequence, and
 * which labels, money values and History preferences result.
 */
using Xunit;

public class TutorialTests
{
	[Fact]
	public void FirstLaunchLoadsTheTutorialRaceInTheSystemLanguage()
	{
		string output = Play.Run(Play.NewPrefs(), "frames 60; show", "--language Russian");
		Assert.Contains("Load 2 Level", output);
		Assert.Contains("scene 2", output);
		Assert.Contains("Tutorial/Stage1/Text1:     Привет!", output);
		Assert.Contains("Tutorial/Stage1/NextButton/Label: Далее", output);
	}

	[Fact]
	public void TutorialStagesAnsweredEndInTheAfterTutorialWindowThenTheGarageMenu()
	{
		string output = Play.Run(Play.NewPrefs(), Play.Tutorial + "; show; tap UI%20Root/Camera/Center/Tutorial/NextButton; frames 10; show");
		int last = 0;
		for (int i = 1; i <= 11; i++)
		{
			// Searching from the previous match forces Stage1 through Stage11 to appear in order.
			// The trailing newline stops Stage1 from matching inside Stage10 or Stage11, and a
			// missing stage returns -1, which fails the check.
			int at = output.IndexOf("EnableStage Stage" + i + "\n", last);
			Assert.True(at >= last, "stage " + i);
			last = at;
		}
		Assert.Contains("tutor camera 1", output);
		Assert.Contains("Nitro True", output);
		// Element 0 holds the text before the first scene marker, so index 1 is the first scene
		// reported and begins with its number.
		string[] screens = output.Split("scene ");
		Assert.StartsWith("1", screens[1]);
		Assert.Contains("Tutorial/Text: My dad is going crazy!", screens[1]);
		Assert.Contains("MenuName: garage", screens[2]);
		Assert.Contains("CarName: Kopeyka", screens[2]);
	}

	[Fact]
	public void ReturningPlayerHasTheStarterCarAndTheRaceMenuTutorialReturnsWithoutTheGift()
	{
		string prefs = Play.ReturningPlayer();
		string output = Play.Run(prefs, "frames 60; show; tap UI%20Root/Camera/Bottom/MenuExample/Grid/1/Sprite; frames 30; "
			+ "tap UI%20Root/Camera/Bottom/MenuExample/Grid/3/Sprite; " + Play.Tutorial + "; show; prefs");
		string[] screens = output.Split("scene ");
		foreach (string screen in new[] { screens[1], screens[2] })
		{
			Assert.StartsWith("1", screen);
			Assert.Contains("MenuName: main menu", screen);
			Assert.Contains("Money: 4 000$", screen);
			Assert.Contains("Debt: 100 000$", screen);
		}
		Assert.Contains("EnableStage Stage11", output);
		Assert.DoesNotContain("My dad is going crazy!", output);
		Assert.Contains("History:Cars = Kopeyka!!\n", output);
		Assert.Contains("History:Debt = 100\n", output);
		Assert.Contains("History:TutorialPassed = 1", output);
	}
}
