// The start: scene "main" on a screen of WIDTH HEIGHT (default 1024 768), played by the commands typed
// on standard input, one a line, until Quit or the end of the input.
using System;
using UnityEngine;

if (args.Length == 2)
{
	Screen.width = int.Parse(args[0]);
	Screen.height = int.Parse(args[1]);
}
engine game = new engine();
string line;
while (!game.quit && (line = Console.ReadLine()) != null) game.command(line);
if (!game.quit) game.stop();
