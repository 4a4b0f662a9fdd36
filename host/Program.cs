// The start: builds the scene, then plays one typed command a line until the input ends or the game quits.
// Arguments switch GamemanagerScript's SkipTutorial, DeleteProgress and Debugging on.
using System;

var scene = new Scene(args);
scene.Play(0.5f);
Console.Write(scene.Show());
string line;
while (!scene.Quit && (line = Console.ReadLine()) != null)
    if (line.Trim().Length > 0)
        Console.Write("> " + line.Trim() + "\n" + scene.Run(line));
