using System;
using UnityEngine;

// The start: does what Unity does on a device. It opens the menu scene, runs its frames, then
// presses the buttons named on the command line in order, as taps, and after each press prints
// what the screen's texts show. Usage: dotnet run --project examples -- [button ...]
Application.platform = RuntimePlatform.Android;
Scenes.Install();
Application.LoadLevel("UIMain");
Show("start");
foreach (string button in args)
{
    if (!Scenes.Press(button)) Console.WriteLine("No button " + button + " on this screen");
    Show(button);
}

static void Show(string step)
{
    EngineHost.Run(3f, 1f / 30f);
    Console.WriteLine("== " + step + " (scene " + Application.loadedLevelName + ")");
    foreach (string line in Scenes.Texts()) Console.WriteLine("   " + line);
}
