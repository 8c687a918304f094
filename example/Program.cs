// The host's part, and no more: it builds what the game's scenes hold at the start (the boot
// scene's GameObject "Main" with ZaldeVex.Main, and the menu scene's UIControoler, which starts the
// Client object, the login and the UI manager) and runs the engine stand-in's frame loop in real
// time for the seconds given on the command line (3 by default). Debug output goes to the console.
using System.Globalization;
using UnityEngine;

class Program
{
    static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 3f;
        new GameObject("Main").AddComponent<ZaldeVex.Main>();
        new GameObject("UIControoler").AddComponent<UIControoler>();
        EngineLoop.Run(seconds, true);
        Debug.Log("Stopped after " + seconds + " s");
    }
}
