// The start: loads the saved PlayerPrefs, builds the scene, then plays one typed command a line until
// the input ends or the game quits.
// Arguments switch GamemanagerScript's SkipTutorial, DeleteProgress and Debugging on.
using System;
using System.IO;
using UnityEngine;

var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
var prefs = Path.Combine(appData, "Ninjaman", "PlayerPrefs.txt");
var scene = new Scene(1080, 1920, prefs, args);
scene.Play(0.5f);
Console.Write(scene.Show());
string line;
while (!scene.Quit && (line = Console.ReadLine()) != null)
    if (line.Trim().Length > 0)
        Console.Write("> " + line.Trim() + "\n" + scene.Run(line));
// The game ends: PlayerPrefs are written to disk, as Unity does on quit.
PlayerPrefs.Save();
