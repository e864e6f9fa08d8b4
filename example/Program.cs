// The host's part: starts the stand-in engine, loads the first scene (Launch), runs the frame
// loop and reads commands from standard input:
//   click <object path>   tap an object (a UI button fires its onClick)
//   wait <seconds>        run the frame loop for that much game time
//   show                  print the live objects and what they show
//   quit                  quit the application (OnApplicationQuit) and exit
// Saves go to the folder given as the first argument, else to ./save.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string save = args.Length > 0 ? args[0] : System.IO.Path.Combine(Directory.GetCurrentDirectory(), "save");
        Engine.Start(save);
        Engine.LoadScene("Launch");
        Engine.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(' ', 2);
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                case "click":
                    if (!Engine.Click(GameObject.Find(arg))) Console.WriteLine("no active object at " + arg);
                    Engine.Step();
                    break;
                case "wait":
                    Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Console.Write(Engine.Describe());
                    break;
                case "quit":
                    Engine.Quit();
                    return;
                case "":
                    break;
                default:
                    Console.WriteLine("commands: click <path>, wait <seconds>, show, quit");
                    break;
            }
        }
        Engine.Quit();
    }
}
