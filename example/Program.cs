// The host's part: starts the stand-in engine, loads the first scene (Launch), runs the frame
// loop and reads commands from standard input:
//   click <object path>   tap an object (a UI button fires its onClick)
//   wait <seconds>        run the frame loop for that much game time
//   show                  print the live objects and what they show
//   drag <dx> <dy>        one finger moves that many pixels (one frame)
//   pinch <pixels>        two fingers move that much further apart (one frame)
//   scroll <amount>       the mouse wheel turns (one frame)
//   background            the game goes to the background and comes back (loses, then regains focus)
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
                case "drag":
                    string[] d = arg.Split(' ');
                    Input.SetTouches(new Touch { deltaPosition = new Vector2(Number(d[0]), Number(d[1])) });
                    Engine.Step();
                    break;
                case "pinch":
                    float p = Number(arg) / 2;
                    Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(-100 - p, 0), deltaPosition = new Vector2(-p, 0) },
                        new Touch { fingerId = 1, position = new Vector2(100 + p, 0), deltaPosition = new Vector2(p, 0) });
                    Engine.Step();
                    break;
                case "scroll":
                    Input.SetAxis("Mouse ScrollWheel", Number(arg));
                    Engine.Step();
                    break;
                case "background":
                    Engine.Focus(false);
                    Engine.Step();
                    Engine.Focus(true);
                    Engine.Step();
                    break;
                case "quit":
                    Engine.Quit();
                    return;
                case "":
                    break;
                default:
                    Console.WriteLine("commands: click <path>, wait <seconds>, show, drag <dx> <dy>, pinch <pixels>, scroll <amount>, background, quit");
                    break;
            }
        }
        Engine.Quit();
    }

    private static float Number(string text)
    {
        return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
    }
}
