/*
 * Starts the compiled host as its own process, types commands into it, and checks the lines it
 * prints: screens, volume, quality, level, links, spawned bullets and footstep timestamps. The
 * last test instead builds a menu inside the test process and runs a frame of the stub engine
 * directly. Because that test touches static engine state such as the scene list and GUI.screen,
 * tests run one at a time.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Starts the host as a player would, types the commands and returns the lines it printed.
	static string[] Run(params string[] commands)
	{
		// The host's Game.dll has to sit next to the test assembly.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using (Process host = Process.Start(start))
		{
			// Closing stdin after writing every command lets the host's read loop end by itself.
			host.StandardInput.Write(string.Join("\n", commands) + "\n");
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			// Output ends with a newline, so the last element is empty and output[^2] is the last
			// printed line.
			return output.Split('\n');
		}
	}

	/// <summary>
	/// Screens are printed only when they change, so indexes here count changes, not frames.
	/// </summary>
	static string[] Screens(string[] output) { return output.Where(l => l.StartsWith("screen:")).ToArray(); }

	static double[] StepTimes(string[] output)
	{
		// Each "plays" line starts with Time.time, so for "0.50 Player plays wood1 at volume 0.1"
		// this gives 0.5.
		return output.Where(l => l.Contains(" plays ")).Select(l => double.Parse(l.Split(' ')[0], CultureInfo.InvariantCulture)).ToArray();
	}

	const string MainPanel = "button New Game | button Options | button Exit", OptionsPanel = "button Audio | button Video | button Back";

	[Fact]
	public void MenuOpensOptionsInTheSameFrameGoesBackAndStartsANewGame()
	{
		string[] output = Run("lang eng", "click 600 400", "click 600 650", "wait 0.02", "click 600 280");
		string[] screens = Screens(output);
		Assert.EndsWith(MainPanel, screens[0]);
		// The options buttons are printed after the main ones on the same screen line, which means
		// both were drawn in the frame of the click.
		Assert.EndsWith(MainPanel + " | " + OptionsPanel, screens[1]);
		Assert.EndsWith(MainPanel, screens[3]);
		Assert.Equal("level 3", output[^2]);
	}

	[Fact]
	public void AudioSliderSetsTheVolume()
	{
		string[] output = Run("lang eng", "click 600 400", "click 600 300", "click 765 400", "click 600 650", "wait 0.02");
		Assert.Contains("volume 0.75", output);
		Assert.EndsWith(OptionsPanel, Screens(output).Last());
	}

	[Fact]
	public void VideoButtonsSetTheQualityLevel()
	{
		string[] output = Run("lang eng", "click 600 400", "click 600 420", "click 600 430", "click 600 690", "wait 0.02");
		string[] screens = Screens(output);
		Assert.Contains("button Fastest | button Fast | button Simple | button Good | button Beautiful | button Fantastic", screens[2]);
		Assert.Contains("quality 3", output);
		Assert.EndsWith(OptionsPanel, screens.Last());
	}

	[Fact]
	public void CornersOpenTheLinksAndExitEndsTheProgram()
	{
		// Once "quit" is printed the host stops reading, so the fourth click never runs and the
		// first link is opened only once.
		string[] output = Run("click 100 650", "click 1000 650", "click 600 520", "click 100 650");
		string[] expected = { "open https://telegram.me/applexofficial", "open bazaar://details?id=com.zalviro.ralrolia", "quit" };
		Assert.Equal(expected, output.Where(l => l.StartsWith("open") || l == "quit"));
	}

	[Fact]
	public void EnglishReplacesTheLabelsAndRussianKeepsThem()
	{
		// The Russian command leaves the screen unchanged, so only one screen line is printed.
		Assert.EndsWith(MainPanel, Assert.Single(Screens(Run("lang eng", "lang rus"))));
	}

	[Fact]
	public void HoldingFire1SpawnsBulletsAlongTheScreenCentreRay()
	{
		// Fire1 is held for three frames: the press frame plus two from "wait 0.04". The 90 degree
		// turn maps forward to +x, which gives velocity (100, 0, 0), while the spawn point stays
		// at the muzzle's fixed position.
		string[] output = Run("click 600 280", "turn 0 90 0", "press Fire1", "wait 0.04", "release Fire1", "wait 0.1");
		Assert.Equal(3, output.Count(l => l.StartsWith("spawned")));
		Assert.Equal(3, output.Count(l => l == "spawned Bullet(Clone) at (0.5, 0.8, 0.3) moving (100.0, 0.0, 0.0)"));
	}

	[Fact]
	public void JumpPostsCheckFireSemiOncePerPress()
	{
		// Jump stays held for six frames yet counts once. The second press counts again, which
		// gives 2.
		string[] output = Run("click 600 280", "press Jump", "wait 0.1", "release Jump", "press Jump");
		Assert.Equal(2, output.Count(l => l == "Listener got CheckFireSemi from FireButton"));
	}

	[Fact]
	public void FootstepsSoundLikeTheFloor()
	{
		string output = string.Join("\n", Run("click 600 280", "walk Wood 8", "wait 0.5", "walk Metal 12", "wait 0.5", "walk Untagged 8", "wait 0.5"));
		Assert.Matches(@"Player plays wood\d at volume 0\.1\n", output);
		Assert.Matches(@"Player plays metal\d at volume 0\.3\n", output);
		Assert.Matches(@"Player plays concrete\d at volume 0\.1\n", output);
	}

	[Fact]
	public void LookHintsShowForNearKeyAndMapObjects()
	{
		// screens[1] comes from facing K1, screens[2] from facing map after the 90 degree turn,
		// and screens[3] from facing KK at 6.5, which shows no box.
		string[] screens = Screens(Run("click 600 280", "wait 0.02", "turn 0 90 0", "turn 0 180 0"));
		Assert.Equal("screen: box ﺪﯿﻨﮐ ﺲﻤﻟ ﺍﺭ ﺪﯿﻠﮐ ﻪﻤﮐﺩ", screens[1]);
		Assert.Equal("screen: box ﺵﺎﺑ ﺩﻭﺯ ﻭﺮﺑ ﻮﺗ ﻢﻧﻮﻣ ﯽﻣ ﻦﻣ ﯼﺮﻫ", screens[2]);
		Assert.Equal("screen: ", screens[3]);
	}

	[Fact]
	public void FootstepsNeedSpeedAndGroundAndWaitForTheStepLength()
	{
		Assert.Empty(StepTimes(Run("click 600 280", "walk Concrete 6", "wait 0.5")));
		// Leaving the floor after 0.1 s allows exactly one step in the following second.
		Assert.Single(StepTimes(Run("click 600 280", "walk Wood 8", "wait 0.1", "walk", "wait 1")));
		foreach (var (speed, length) in new[] { ("8", 0.45), ("12", 0.25) })
		{
			double[] times = StepTimes(Run("click 600 280", "walk Wood " + speed, "wait 1"));
			Assert.True(times.Length > 2);
			// The extra 0.021 allows for steps landing on 0.02 s frame boundaries.
			for (int i = 1; i < times.Length; i++) Assert.InRange(times[i] - times[i - 1], length, length + 0.021);
		}
	}

	[Fact]
	public void AMenuThatIsNotTheMainMenuOpensOnTheOptionsPanel()
	{
		// The constructor adds the object to the static scene, and RunFrame then sends it Start,
		// Update and OnGUI within this test process.
		MainMenu menu = new GameObject("Menu").AddComponent<MainMenu>();
		menu.ismainmenu = false;
		menu.ChangeLanguage("eng");
		Application.RunFrame(0.02f, () => { });
		Assert.EndsWith(OptionsPanel, string.Join(" | ", GUI.screen));
	}
}
