// The example program: plays the engine's part for the game. It builds each scene the scripts load
// (Scenes), starts at SplashScreen as the engine would, and runs the game from typed commands,
// one a line on standard input (Commands), until the input ends or the game quits.
// Options: --touch reads input as a phone does (touches) instead of the editor's keys and mouse;
// --prefs FILE keeps the saved preferences in FILE; --log prints the scripts' Debug.Log lines.
using System;
using UnityEngine;

for (int i = 0; i < args.Length; i++)
{
	if (args[i] == "--touch")
		EngineHost.Platform = RuntimePlatform.Android;
	else if (args[i] == "--prefs" && i + 1 < args.Length)
		EngineHost.PrefsFile = args[++i];
	else if (args[i] == "--log")
		EngineHost.Log = Console.Out;
	else
	{
		Console.Error.WriteLine("usage: example [--touch] [--prefs FILE] [--log] < commands\ncommands: " + Commands.Help);
		return 2;
	}
}
Scenes.Register();
EngineHost.Load("SplashScreen");
string line;
while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
	Commands.Run(line);
return 0;
