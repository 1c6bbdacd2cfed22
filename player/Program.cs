// Starts the game as Unity's player does on a phone: registers the scenes, loads the first one
// (garag) and runs the frames, with typed commands in place of touches and keys. The one argument
// is the file that keeps the saved progress (PlayerPrefs); no file means a first run.
using System;
using UnityEngine;

PlayerPrefs.Open(args.Length > 0 ? args[0] : "playerprefs.txt");
Scenes.Register();
string last = null;
Engine.Reported += line =>
{
	// A call that a script repeats every frame is printed once a command.
	if (line != last)
		Console.WriteLine("* " + line);
	last = line;
};
Engine.Start("garag");
Console.Write(Commands.Describe());
string command;
while ((command = Console.ReadLine()) != null)
{
	last = null;
	if (!Commands.Run(command))
		break;
	Console.Write(Commands.Describe());
}
