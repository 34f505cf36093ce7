using System;
using System.IO;
using System.Threading;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example does: the scenes of example/Scenes.cs on the stand-in's loop, as
// Android, with a fresh save folder for each test.
public abstract class Play : IDisposable
{
    protected readonly string save = Directory.CreateTempSubdirectory("game").FullName;

    protected Play()
    {
        Player.Reset();
        Scenes.Setup(save);
    }

    public void Dispose()
    {
        Player.Reset();
        Directory.Delete(save, true);
    }

    protected static void Frames(int n)
    {
        for (; n > 0; n--)
            Player.Frame();
    }

    // Loads a scene and runs its first frame.
    protected static void Enter(string scene)
    {
        Player.Load(scene);
        Player.Frame();
    }

    protected static void Click(string name, int k = 1)
    {
        Assert.True(Player.Click(Player.Find(name, k)), "can't click " + name);
        Player.Frame();
    }

    protected static T Get<T>(string name, int k = 1)
    {
        return Player.Find(name, k).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    protected static string Picture(string name, int k = 1)
    {
        return Get<Image>(name, k).sprite.name;
    }

    protected void Save(string file, string xml)
    {
        File.WriteAllText(Path.Combine(save, file), xml);
    }

    // The index-th element under the root of a file in the save folder.
    protected XmlElement Saved(string file, int index = 0)
    {
        var doc = new XmlDocument();
        doc.Load(Path.Combine(save, file));
        return (XmlElement)doc.DocumentElement.ChildNodes[index];
    }

    // The minute of the day, away from the end of a minute and from midnight, so that windows
    // built around it hold while a test runs.
    protected static int Now()
    {
        while (DateTime.Now.Second >= 58 || DateTime.Now.TimeOfDay.TotalMinutes < 1)
            Thread.Sleep(500);
        return DateTime.Now.Hour * 60 + DateTime.Now.Minute;
    }

    // One spawn window, from minute start of the day to end in the same hour; past 24:00 it
    // stands for a time after all of today's.
    protected void SaveTime(int start, int end, int from = 1001, int to = 1002)
    {
        Save("Time.xml", "<CreateEnemyTime>" + Window(start, end, from, to) + "</CreateEnemyTime>");
    }

    protected static string Window(int start, int end, int from = 1001, int to = 1002)
    {
        return $"<time timeH=\"{start / 60:00}\" timeM=\"{start % 60:00}\" timeS=\"00\" timeDown=\"{end % 60:00}\" randStart=\"{from}\" randEnd=\"{to}\" />";
    }

    protected void SaveBullets(int sum)
    {
        Save("Bullet.xml", $"<Bullet><bullet sum=\"{sum}\" /></Bullet>");
    }

    // From home into the camera scene, with a window open this hour for creature 1001 (hp 3), or
    // none, until the creature is in view.
    protected void EnterCamera(int bullets, bool window = true)
    {
        int now = Now();
        SaveBullets(bullets);
        if (window)
            SaveTime(now / 60 * 60, now / 60 * 60 + 59);
        else
            SaveTime(now + 30, now + 30);
        Enter("HP");
        Click("go");
        Frames(3);
    }
}
