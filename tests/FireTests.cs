using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Starts the host as a player would, types the commands and returns what it printed.
	static string[] Run(params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using (Process host = Process.Start(start))
		{
			host.StandardInput.Write(string.Join("\n", commands) + "\n");
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return output.Split('\n');
		}
	}

	[Fact]
	public void HoldingFire1SpawnsBulletsAlongTheScreenCentreRay()
	{
		string[] output = Run("click 600 280", "turn 0 90 0", "press Fire1", "wait 0.04", "release Fire1", "wait 0.1");
		Assert.Equal(3, output.Count(l => l.StartsWith("spawned")));
		Assert.Equal(3, output.Count(l => l == "spawned Bullet(Clone) at (0.5, 0.8, 0.3) moving (100.0, 0.0, 0.0)"));
	}
}
