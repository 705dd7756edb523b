// The start: plays a level from a map file and a string of moves (see the README).
using System;
using System.IO;
using UnityEngine;

Level.Boot();
Level level = new Level(File.ReadAllLines(args[0]));
Console.WriteLine(level.Board());
foreach (char move in args.Length > 1 ? args[1] : "") {
	level.Play(move);
	Console.WriteLine("-- " + move);
	Console.WriteLine(level.Board());
}
//	as Unity does on quit
PlayerPrefs.Save();
int index = GameManager.instance.levelIndex;
Console.WriteLine("Level " + index + ": " + Common.GetLevelStar(index) + " stars, " + Common.GetToTalStars() + " in total");
