using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: does what Unity does on a device. It opens the menu scene, runs its frames, then
// presses the buttons named on the command line in order, as taps, and after each press prints
// what the screen's texts show. A number lets that many seconds of game time pass, printing the
// texts each second they change. Usage: dotnet run --project examples -- [button | seconds ...]
Application.platform = RuntimePlatform.Android;
Scenes.Install();
Application.LoadLevel("UIMain");
Show("start");
foreach (string button in args)
{
    if (float.TryParse(button, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
    {
        string shown = string.Join("\n", Scenes.Texts());
        for (int second = 1; second <= seconds; second++)
        {
            EngineHost.Run(1f, 1f / 30f);
            string now = string.Join("\n", Scenes.Texts());
            if (now == shown) continue;
            shown = now;
            Print("after " + second + " s");
        }
        continue;
    }
    if (!Scenes.Press(button)) Console.WriteLine("No button " + button + " on this screen");
    Show(button);
}

static void Show(string step)
{
    EngineHost.Run(3f, 1f / 30f);
    Print(step);
}

static void Print(string step)
{
    Console.WriteLine("== " + step + " (scene " + Application.loadedLevelName + ")");
    foreach (string line in Scenes.Texts()) Console.WriteLine("   " + line);
}
