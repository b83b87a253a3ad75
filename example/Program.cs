// Starts the game and reads the player's commands from standard input, one a line (see README).
using System;

var session = new Session();
foreach (var line in session.Output())
	Console.WriteLine(line);
string command;
while (!session.Quit && (command = Console.ReadLine()) != null)
{
	try
	{
		foreach (var line in session.Run(command))
			Console.WriteLine(line);
	}
	catch (Exception e)
	{
		// As Unity's console would: the error is shown and the game goes on.
		Console.WriteLine("error: " + e.Message);
	}
}
