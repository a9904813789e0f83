// City traffic and lanes (J30) and the police pursuit (J31), played through the player as a person
// would. The traffic is random, so these tests play as a person does who watches the road: a
// session with the player that sends a few commands, reads the screen (or one object with `show`)
// and chooses the next ones.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class TrafficTests
{
	const string Grid = "UI%20Root/Camera/Bottom/MenuExample/Grid/", Center = "UI%20Root/Camera/Center/";
	// The main menu's race point, its quick point; the beginner quarter-mile and mile cells.
	const string Quick = "frames 30; tap " + Grid + "1/Sprite; frames 5; tap " + Grid + "2/Sprite; frames 5";
	const string QuarterMile = "click 250 575", Mile = "click 1015 573";
	// The garage's right arrow: the player's second car; back to the main menu.
	const string SecondCar = "frames 30; tap " + Grid + "2/Sprite; frames 30; tap " + Grid + "6/Sprite; frames 30; key Escape; frames 30";
	const string AboutPoliceClose = "tap " + Center + "AboutPoliceWindow/Button";
	const string Restart = "tap " + Center + "Interface/Top/PauseButton; frames 2; tap " + Grid + "2/Sprite; frames 60";

	static readonly Lazy<string> Returning = new Lazy<string>(Play.ReturningPlayer);

	/// <summary>
	/// A copy of a returning player's save (starter car, 4 000$, debt 100 000$).
	/// </summary>
	static string Save()
	{
		string prefs = Play.NewPrefs();
		File.Copy(Returning.Value, prefs);
		return prefs;
	}

	/// <summary>
	/// A returning player who also owns CAR and has played the given races since the last pursuit
	/// and since a visual change: a save from before the hash key (none, nor a version), which the
	/// game takes in and marks at its next start.
	/// </summary>
	static string PursuitSave(string car, int racesAfterPursuit, int racesAfterVisual)
	{
		string prefs = Save();
		string text = File.ReadAllText(prefs);
		text = Regex.Replace(text, "[^\n]*\t(HashKey|VersionString)\t[^\n]*\n", "");
		text = Set(text, "History:Cars", "Kopeyka!!;" + car + "!!");
		text = Set(text, "History:CarsCount", "2");
		text = Set(text, "History:RacesAfterPolicePursuit", racesAfterPursuit.ToString());
		text = Set(text, "History:RacesAfterVisualChanges", racesAfterVisual.ToString());
		File.WriteAllText(prefs, text);
		return prefs;
	}

	static string Set(string text, string key, string value)
	{
		return Regex.Replace(text, "\t" + Regex.Escape(key) + "\t[^\n]*\n", "\t" + key + "\t" + value + "\n");
	}

	/// <summary>
	/// The x and z of the object that a `show PATH` printed, or null.
	/// </summary>
	static float[] Position(string output)
	{
		Match m = Regex.Match(output, @"position \((-?[\d.]+), -?[\d.]+, (-?[\d.]+)\)");
		if (!m.Success) return null;
		return new[] { float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) };
	}

	/// <summary>
	/// The lane (0 left .. 4 right, 3.5 m apart around x 0) at x.
	/// </summary>
	static int Lane(float x) { return (int)Math.Round((x + 7f) / 3.5f); }

	/// <summary>
	/// The player, started with a save and driven a few commands at a time: Do sends commands
	/// (joined by "; ") and returns what they printed.
	/// </summary>
	sealed class Session : IDisposable
	{
		readonly Process player;
		int marks;

		public Session(string prefs)
		{
			var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\" --prefs \"" + prefs + "\"")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				UseShellExecute = false,
				WorkingDirectory = Path.GetTempPath()
			};
			player = Process.Start(start);
		}

		public string Do(string commands)
		{
			// A `show` of no object ends the answer.
			string mark = "end-of-answer-" + (++marks);
			player.StandardInput.Write(commands.Replace("; ", "\n") + "\nshow " + mark + "\n");
			player.StandardInput.Flush();
			var output = new StringBuilder();
			string line;
			while ((line = player.StandardOutput.ReadLine()) != null && !line.EndsWith("no object " + mark))
				output.Append(line).Append('\n');
			return output.ToString();
		}

		public void Dispose()
		{
			player.StandardInput.Write("quit\n");
			player.StandardInput.Close();
			player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			player.Dispose();
		}
	}

	[Fact]
	public void J30_LaneChangesBrushTheRivalThenCrashIntoOncomingTraffic()
	{
		using (var s = new Session(Save()))
		{
			s.Do("frames 30; " + Quick + "; " + QuarterMile + "; frames 118");
			// The launch and D twice, two lanes to the right into the rival's lane while it is
			// alongside: the side contact sends the car back to the lane it was leaving (x 0).
			string output = s.Do("key LeftShift; frames 10; key D; key D; frames 60; show Kopeyka(Clone); show Kopeyka(Clone)/SparksParticleSystem(Clone)");
			Assert.Equal(0f, Position(output)[0]);
			Assert.Contains("current_line = 3\n", output);
			Assert.Contains("BlockedTurn = 0\n", output);
			// The contact's sparks went with it.
			Assert.Contains("no object Kopeyka(Clone)/SparksParticleSystem(Clone)", output);
			// One tap of A: one lane to the left (x -3.5); another: the left lane, where the traffic
			// comes the other way.
			string left = s.Do("key A; key Space; frames 25; show Kopeyka(Clone)");
			Assert.Equal(-3.5f, Position(left)[0]);
			Assert.Contains("current_line = 2\n", left);
			output += left + s.Do("key A; frames 25; show Kopeyka(Clone)");
			Assert.Equal(-7f, Position(output.Substring(output.LastIndexOf("Kopeyka(Clone) active")))[0]);
			string screen = "";
			for (int i = 0; i < 30 && !screen.Contains("CrashLabel: tap on screen to skip"); i++)
				screen = s.Do("key Space; frames 30; show");
			Assert.DoesNotContain("Exception", output + screen);
			// The crash: its background and label, the failure's message; a tap skips to the results.
			Assert.Contains("CrashBackground: crash_background\n", screen);
			Assert.Contains("CrashLabel: tap on screen to skip\n", screen);
			Assert.Contains("): Crashed...\n", screen);
			Assert.DoesNotContain("window ThumbedThroughWindow", screen);
			screen = s.Do("click 640 360; frames 2; show");
			Assert.Contains("window ThumbedThroughWindow", screen);
			Assert.Contains("): Crashed...\n", screen);
			Assert.Contains("Total: 0$", screen);
			Assert.DoesNotContain("CrashLabel", screen);
		}
	}

	[Fact]
	public void J30_ATurnBackDuringASideContactStaysInTheLaneTurnedBackTo()
	{
		using (var s = new Session(Save()))
		{
			s.Do("frames 30; " + Quick + "; " + QuarterMile + "; frames 118");
			// The launch and D to the middle lane (x 0), then D toward the rival alongside: the
			// contact holds the car between the lanes. A while it holds: back to the middle lane,
			// where the car stays when the contact ends. The rival's pace is random: a race where
			// no contact holds, or where it ends before the turn back (which then goes on to the
			// next lane), is played again.
			string output = "";
			for (int attempt = 0; attempt < 10 && (output == "" || output.Contains("current_line = 2\n")); attempt++)
			{
				if (attempt > 0) s.Do(Restart + "; frames 58");
				string contact = s.Do("key LeftShift; frames 10; key D; frames 30; key D; frames 9");
				for (int i = 0; i < 10 && !contact.Contains("BlockedTurn = 1\n"); i++)
					contact = s.Do("frames 1; show Kopeyka(Clone)");
				if (contact.Contains("BlockedTurn = 1\n"))
					output = s.Do("tap " + Center + "Interface/Lines/LineControl/TurnLeft; frames 40; show Kopeyka(Clone)");
			}
			Assert.Equal(0f, Position(output)[0]);
			Assert.Contains("current_line = 3\n", output);
			Assert.Contains("BlockedTurn = 0\n", output);
		}
	}

	[Fact]
	public void J31_PursuitSaveGivesAPoliceRace_TheCaughtPlayerIsFinedAndTheGarageTakesTheFine()
	{
		// The fifth power level (President, 284 hp) and 25 races since the last pursuit.
		using (var s = new Session(PursuitSave("President", 25, 0)))
		{
			s.Do(SecondCar + "; " + Quick + "; " + Mile + "; frames 60");
			// A police car in the first block of the road, else the race again.
			string cop = null;
			float[] at = null;
			for (int attempt = 0; attempt < 10 && at == null; attempt++)
			{
				string screen = s.Do("show");
				Assert.Contains("AboutPoliceWindow/Title: Be Careful, Cops!\n", screen);
				Assert.Contains("you will have to face a payment of 20% of all your money!", screen);
				s.Do(AboutPoliceClose + "; frames 110");
				foreach (string name in new[] { "PolicePatrol(Clone)(Clone)", "PoliceJeep(Clone)(Clone)" })
				{
					float[] p = Position(s.Do("show " + name));
					if (p != null && p[1] < 100f && (at == null || p[1] < at[1])) { at = p; cop = name; }
				}
				if (at == null) s.Do(Restart);
			}
			Assert.NotNull(at);
			// Its lamps flash: the blue one goes on and off.
			string lamps = "";
			for (int i = 0; i < 4; i++) lamps += s.Do("frames 1; show " + cop + "/flash_blue_lights");
			Assert.Contains("_GlowStrength=1 ", lamps);
			Assert.Contains("_GlowStrength=0 ", lamps);
			// The launch behind the rival, then into the police car's lane behind it, shifting on
			// the way, and after it wherever it goes.
			s.Do("frames 45; key LeftShift; frames 10");
			for (int i = 0; i < 6 && Lane(Position(s.Do("show President(Clone)"))[0]) < Lane(at[0]); i++)
				s.Do("key D; key Space; frames 25");
			string busted = "";
			for (int i = 0; i < 40 && !busted.Contains("BUSTED"); i++)
			{
				int turn = Lane(Position(s.Do("show " + cop))[0]) - Lane(Position(s.Do("show President(Clone)"))[0]);
				busted = s.Do((turn > 0 ? "key D; " : turn < 0 ? "key A; " : "") + "key Space; frames 30; show");
			}
			Assert.Contains("PolicePunishmentWindow/Title: BUSTED\n", busted);
			Assert.Contains("PolicePunishmentWindow/Fine: Fine: 800$\n", busted);
			Assert.DoesNotContain("Crashed...", busted);
			// Its close quits the race; the garage takes the fine and starts the count again.
			string garage = s.Do("tap " + Center + "PolicePunishmentWindow; frames 90; show; prefs");
			Assert.Contains("MenuName: main menu\n", garage);
			Assert.Contains("UserInfoPanel/Money: 3 200$\n", garage);
			Assert.Contains("History:RacesAfterPolicePursuit = 0\n", garage);
			Assert.Contains("History:NotFirstPolicePursuit = 1\n", garage);
			Assert.Contains("History:RaceCount = 1\n", garage);
			// The next race has no police.
			string next = s.Do(Quick + "; " + Mile + "; frames 60; show; show " + cop);
			Assert.DoesNotContain("AboutPoliceWindow", next);
			Assert.Contains("no object " + cop, next);
		}
	}

	/// <summary>
	/// The pursuit decision: a car above the fourth power level, and either more than 8 races since
	/// the last pursuit with more than 6 since a visual change, or more than 24 since the last
	/// pursuit. The first pursuit opens the about-police window at the race start.
	/// </summary>
	[Theory]
	[InlineData("President", 25, 0, true)]
	[InlineData("President", 24, 6, false)]
	[InlineData("President", 9, 7, true)]
	[InlineData("President", 9, 6, false)]
	[InlineData("President", 8, 30, false)]
	[InlineData("Contender", 30, 30, false)]
	public void PursuitComesWithPowerLevelAndRacesSinceThePursuitAndTheLastVisualChange(string car, int racesAfterPursuit, int racesAfterVisual, bool police)
	{
		string output = Play.Run(PursuitSave(car, racesAfterPursuit, racesAfterVisual), SecondCar + "; show; " + Quick + "; " + QuarterMile + "; frames 60; show");
		Assert.Contains("UserInfoPanel/CarName: " + car + "\n", output);
		string race = output.Substring(output.LastIndexOf("\nscene "));
		Assert.StartsWith("\nscene 2\n", race);
		Assert.Equal(police, race.Contains("AboutPoliceWindow/Title: Be Careful, Cops!"));
		Assert.Equal(!police, race.Contains("Interface/Tachometer/Speed"));
	}
}
