/*
 * Plays the game in the console as the Unity player would: dotnet run --project example -- [SAVE_FOLDER] [SCENE].
 * Reads commands, one a line, until input ends (frames N, click NAME [K], touch, pause, resume)
 * and shows the screen after each.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Setup(args.Length > 0 ? args[0] : "save");
Player.Load(args.Length > 1 ? args[1] : "Start");
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    // As in the Unity player, a script's exception is logged and play goes on.
    try
    {
        switch (words[0])
        {
            case "frames":
                for (int i = int.Parse(words[1]); i > 0; i--)
                    Player.Frame();
                break;
            case "click":
                if (!Player.Click(Player.Find(words[1], words.Length > 2 ? int.Parse(words[2]) : 1)))
                {
                    Console.WriteLine("can't click " + words[1]);
                    continue;
                }
                Player.Frame();
                break;
            case "touch":
                Player.Touch();
                Player.Frame();
                break;
            case "pause":
            case "resume":
                Player.Pause(words[0] == "pause");
                break;
            default:
                Console.WriteLine("commands: frames N, click NAME [K], touch, pause, resume");
                continue;
        }
    }
    catch (Exception e)
    {
        Console.Error.WriteLine(e);
    }
    Show();
}

// The scene's name, then a line for each active object that shows something.
static void Show()
{
    Console.WriteLine("== " + Player.Scene);
    foreach (GameObject o in Player.Objects.Where(o => o.activeInHierarchy))
    {
        Text text = o.GetComponent<Text>();
        Sprite sprite = o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite;
        Button button = o.GetComponent<Button>();
        AudioSource audio = o.GetComponent<AudioSource>();
        string shown = (text != null ? " \"" + text.text + "\"" : "") + (sprite != null ? " [" + sprite.name + "]" : "")
            + (button != null && !button.enabled ? " off" : "") + (audio != null && audio.isPlaying ? " sound" : "");
        if (shown != "" || button != null)
            Console.WriteLine(o.name + shown);
    }
}
