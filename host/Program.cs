// The start command: `dotnet run --project host [--save DIR]`, then one command a line on standard input.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		int at = Array.IndexOf(args, "--save");
		Boot.Start(at >= 0 && at + 1 < args.Length ? args[at + 1] : "save");
		for (string line; (line = Console.ReadLine()) != null;)
		{
			Console.Write(Boot.Do(line));
			if (line.Trim() == "quit") break;
		}
	}
}
