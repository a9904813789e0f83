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
