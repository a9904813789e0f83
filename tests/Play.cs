// Runs the player as a person would: its start command with a prefs file, commands on standard
// input, and what it prints on standard output.
using System;
using System.Diagnostics;
using System.IO;

public static class Play
{
	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
	}

	// The tutorial race from its first screen, each stage answered with the button it asks for:
	// Next twice, the launch, a shift at each "Shift now!", right, right, nitro, left; then the
	// wait for the garage.
	public const string Tutorial = "frames 60; tap " + Stages + "Stage1/NextButton; frames 5; tap " + Stages + "Stage2/NextButton; frames 30; "
		+ "tap " + Dash + "Pedals/StartButton; frames 100; tap " + Shift + "frames 100; tap " + Shift + "frames 100; tap " + Shift + "frames 100; "
		+ "tap " + Dash + "Lines/LineControl/TurnRight; frames 100; tap " + Shift + "frames 100; tap " + Dash + "Lines/LineControl/TurnRight; frames 100; "
		+ "tap " + Dash + "Pedals/NitroButton; frames 100; tap " + Dash + "Lines/LineControl/TurnLeft; frames 200";
	const string Stages = "UI%20Root/Camera/Center/Tutorial/", Dash = "UI%20Root/Camera/Center/Interface/", Shift = Dash + "Tachometer/ShiftButton; ";

	// A new save that has played a first start: the tutorial and the after-tutorial window's next.
	public static string ReturningPlayer()
	{
		string prefs = NewPrefs();
		Run(prefs, Tutorial + "; tap " + Stages + "NextButton; frames 10");
		return prefs;
	}

	public static string Run(string prefs, string commands, string options = "")
	{
		string player = Path.Combine(AppContext.BaseDirectory, "Player.dll");
		var start = new ProcessStartInfo("dotnet", "\"" + player + "\" --prefs \"" + prefs + "\" " + options)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false,
			WorkingDirectory = Path.GetTempPath()
		};
		using (Process p = Process.Start(start))
		{
			p.StandardInput.Write(commands.Replace("; ", "\n") + "\nquit\n");
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}
}
