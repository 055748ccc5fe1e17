// The start: dotnet run --project example [level], then commands on standard input.
using System;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? int.Parse(args[0]) : Scenes.Menu);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			Host.Execute(line, Console.Out);
		if (Engine.QuitRequested) Console.WriteLine("(the game quit)");
	}
}
