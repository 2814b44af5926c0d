using System;
using UnityEngine;

// Starts the game at TitlePage, or at the scene named by the first argument, then runs the commands
// read from standard input, one a line, until the input ends.
Scenes.Register();
Application.LoadLevel(args.Length > 0 ? args[0] : "TitlePage");
for (string line; (line = Console.ReadLine()) != null;) Commands.Run(line);
