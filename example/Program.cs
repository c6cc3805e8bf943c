/*
 * Reads the scene and platform from the arguments, defaulting to level1 and android, then passes
 * each input line to Host.Do until input ends or the game quits.
 */
using System;
using UnityEngine;

string platform = args.Length > 1 ? args[1] : "android";
Host host = new Host(platform);
if ((platform != "android" && platform != "editor") || !host.Load(args.Length > 0 ? args[0] : "level1"))
{
	Console.WriteLine("usage: dotnet run --project example -- [level1|level_select|lv1..lv36|end_game] [android|editor]");
	return 1;
}
string line;
while (!Application.quit && (line = Console.ReadLine()) != null)
	host.Do(line);
return 0;
