// The start: plays Unity's part for the game's scripts. It loads "MainMenu", then takes one line
// of input at a time: a tap ("Type.Method args", or "Type#N.Method args" for the Nth of a type),
// "wait S", "finish" or "show" (see Scenes.Run).
using System;
using UnityEngine;

Scenes.Register();
Application.LoadLevel("MainMenu");
Scenes.Pass();
for (string line; (line = Console.ReadLine()) != null;)
{
	Console.WriteLine("> " + line);
	try { Scenes.Run(line); }
	catch (Exception e) { Console.WriteLine("! " + e.GetBaseException().Message); }
}
