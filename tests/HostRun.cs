using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
	/// <summary>Runs the start (host) as a player would: typed commands in, screen text out.</summary>
	public static class HostRun
	{
		public static string NewSaveFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>Starts the host on the save folder, types the commands, and returns what it printed.</summary>
		public static string Run(string saveFolder, params string[] commands)
		{
			string host = Path.Combine(AppContext.BaseDirectory, "Host.dll");
			ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + host + "\" --data \"" + saveFolder + "\"")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
			};
			using (Process p = Process.Start(psi))
			{
				p.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
				p.StandardInput.Close();
				System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
				string output = p.StandardOutput.ReadToEnd();
				if (!p.WaitForExit(120000)) { p.Kill(true); throw new TimeoutException("host did not stop"); }
				return output + err.Result;
			}
		}
	
		/// <summary>
		/// Runs the host in this process, for tests that first make a stand-in answer otherwise
		/// through its test-only switch (a test's own call). Such tests stay in one class, one at a time.
		/// </summary>
		public static string RunHere(string saveFolder, params string[] commands)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			UnityEngine.EngineLoop.Output = output;
			try
			{
				Host.Program.Start(saveFolder);
				Host.Program.Run(new StringReader(string.Join("\n", commands)));
				UnityEngine.EngineLoop.Shutdown();
			}
			finally
			{
				Console.SetOut(console);
				UnityEngine.EngineLoop.Output = console;
			}
			return output.ToString();
		}
	}
}
