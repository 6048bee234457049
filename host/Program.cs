using System;

namespace Host
{
	/// <summary>The start: for now it only reads the typed commands until quit.</summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			Console.WriteLine("no scenes registered yet");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim() == "quit") break;
			}
			return 0;
		}
	}
}
