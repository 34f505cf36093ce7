/*
 * Covers the title and home scenes: the title's random creature, the copy of streaming assets into
 * the save folder, the bullet count and the growing bullets that add to it, the countdown and
 * reminder for the next spawn window, the sound switch each scene applies, and what leaving home
 * saves and hands on to the camera. Time-dependent tests build their windows from Now, so the
 * windows stay valid while the test runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Home : Play
{
    [Fact]
    public void Title_ShowsARandomCreatureAndGoOpensHome()
    {
        Enter("Start");
        // Any of the nine creature pictures may appear, so only the pattern is checked.
        Assert.Matches("^神怪[1-9]$", Picture("creature"));
        Assert.Equal(7 / 12f, Get<Camera>("Main Camera").aspect);
        Assert.True(Player.Find("creature").activeSelf);
        Click("go");
        Assert.Equal("HP", Player.Scene);
    }

    [Fact]
    public void AndroidStorage_CopiesEachFileOnceAndNeverOverwritesASave()
    {
        // The streaming assets are read before the run so the last assertion can prove nothing was
        // written back into them.
        string[] files = Directory.GetFiles(Application.streamingAssetsPath);
        string[] assets = files.Select(File.ReadAllText).ToArray();
        // A save already in the folder must survive the copy, which is why the count still shows
        // 42.
        SaveBullets(42);
        Enter("Start");
        Click("go");
        Frames(1);
        Assert.Equal("42", Text("num"));
        foreach (string name in new[] { "enemy.xml", "soundDown.xml", "AnimatorPlayLevel.xml", "Time.xml" })
            Assert.Equal(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, name)), File.ReadAllText(Path.Combine(save, name)));
        // Muting and then moving on shows that a later scene load doesn't overwrite the changed
        // save with the shipped file.
        Click("sound");
        Click("go");
        Assert.Equal("false", Saved("soundDown.xml").GetAttribute("asd"));
        Assert.Equal("42", Saved("Bullet.xml").GetAttribute("sum"));
        Assert.Equal(assets, files.Select(File.ReadAllText));
    }

    [Fact]
    public void BulletCount_ShowsTheSavedSumAndSavesItWhenAsked()
    {
        SaveBullets(7);
        Enter("HP");
        Assert.Equal("7", Text("num"));
        var count = Get<zhongshu>("zongshu");
        // isLoad is picked up on the next frame, which saves num and refreshes the shown count.
        count.num = 9;
        count.isLoad = true;
        Frames(1);
        Assert.Equal("9", Saved("Bullet.xml").GetAttribute("sum"));
        Assert.Equal("9", Text("num"));
    }

    [Fact]
    public void GrowingBullets_PickedWhenGrownFlyToTheTargetAndCount()
    {
        // dashu1 starts almost grown and dashu2 starts at zero.
        Save("AnimatorPlayLevel.xml", "<AnimatorPlayLevel><animatorplaylevel name=\"dashu1\" time=\"9.5\" /><animatorplaylevel name=\"dashu2\" time=\"0\" /></AnimatorPlayLevel>");
        Enter("HP");
        Assert.Equal("大叔一号1", Picture("dashu1"));
        // Player.Click is called directly because Click would assert; a plant that hasn't grown
        // must refuse the click.
        Assert.False(Player.Click(Player.Find("dashu1")));
        Frames(40);
        Assert.Equal("大叔一号4", Picture("dashu1"));
        // Once the plant is grown, a click plays its sound and sends the bullet flying. Thirty
        // frames later the bullet has been counted, and the plant is back at y 0 with its first
        // picture.
        Click("dashu1");
        Assert.True(Get<AudioSource>("dashu1").isPlaying);
        Frames(30);
        Assert.Equal("6", Text("num"));
        Assert.Equal(0, Get<Transform>("dashu1").position.y);
        Assert.Equal("大叔一号1", Picture("dashu1"));
        Click("collect");
        // dashu1's time restarted after picking, while dashu2 kept growing from 0 during the test.
        Assert.InRange(float.Parse(Saved("AnimatorPlayLevel.xml").GetAttribute("time")), 0, 0.1f);
        Assert.InRange(float.Parse(Saved("AnimatorPlayLevel.xml", 1).GetAttribute("time")), 1, 1.5f);
    }

    [Fact]
    public void GrowingBullets_PickedWithSoundOffMakeNoSound()
    {
        Save("soundDown.xml", "<SoundDown><sounddown asd=\"false\" /></SoundDown>");
        Save("AnimatorPlayLevel.xml", "<AnimatorPlayLevel><animatorplaylevel name=\"dashu1\" time=\"10\" /></AnimatorPlayLevel>");
        Enter("HP");
        Click("dashu1");
        Assert.False(Get<AudioSource>("dashu1").isPlaying);
    }

    [Theory]
    [InlineData(70, "01 : 09", false)]
    [InlineData(5, "00 : 04", true)]
    [InlineData(-1, "23 : 58", false)]
    public void Countdown_ShowsTheTimeToTheNextSpawnAndAsksForAReminderWithinTenMinutes(int minutes, string shown, bool push)
    {
        int now = Now();
        // The window starts at second 00, so the countdown shows one minute less plus the
        // remaining seconds: at 10:05:20, a window at 11:15 is 01 : 09 : 40 away. At -1 the only
        // window has passed and the next is tomorrow's, 23 : 58 away. Only the five-minute case
        // asks for a reminder.
        SaveTime(now + minutes, now + minutes);
        Enter("HP");
        Assert.Matches("^" + shown + " : [0-5][0-9]$", Text("countdown"));
        Assert.Equal(push, Get<NotificationTest>("push").isPush);
    }

    [Fact]
    public void SpawnReminder_SentOnPauseOnlyWhenTheNextSpawnIsAtMostFiveMinutesAway()
    {
        int now = Now();
        SaveTime(now + 6, now + 6);
        Enter("HP");
        // The pause checks the next spawn at that moment; with it six minutes away, nothing is
        // sent.
        Player.Pause(true);
        Assert.Empty(LocalNotification.Sent);
        SaveTime(now + 5, now + 5);
        // Unpausing sends nothing, but the next pause, with the window now five minutes away,
        // sends one.
        Player.Pause(false);
        Assert.Empty(LocalNotification.Sent);
        Player.Pause(true);
        Assert.Single(LocalNotification.Sent);
        // The day's last spawn has passed: the next is tomorrow's first.
        SaveTime(now - 1, now - 1);
        Player.Pause(false);
        Player.Pause(true);
        // Tomorrow's first window is a day away, so no second reminder is sent.
        Assert.Single(LocalNotification.Sent);
        // The next spawn is the day's last.
        Save("Time.xml", "<CreateEnemyTime>" + Window(now - 1, now - 1) + Window(now + 5, now + 5) + "</CreateEnemyTime>");
        Player.Pause(false);
        Player.Pause(true);
        // The past window is skipped and the one five minutes ahead counts, so a second reminder
        // is sent.
        Assert.Equal(2, LocalNotification.Sent.Count);
    }

    // The first click switches from the saved state: in HP from on to muted, in Collect from muted to on.
    [Fact]
    public void SoundSwitch_FirstClickSwitchesTheSavedStateAndEachSceneAppliesIt()
    {
        Enter("HP");
        Assert.True(Get<AudioSource>("music").isPlaying);
        Assert.Equal("声音按钮", Picture("sound"));
        Click("sound");
        Assert.False(Get<AudioSource>("music").isPlaying);
        Assert.Equal("静音按钮", Picture("sound"));
        Assert.Equal("false", Saved("soundDown.xml").GetAttribute("asd"));
        Enter("Camera");
        // Camera and then Collect both start muted because of the saved false.
        Assert.False(Get<AudioSource>("music").isPlaying);
        Enter("Collect");
        Assert.False(Get<AudioSource>("music").isPlaying);
        Click("sound");
        Assert.True(Get<AudioSource>("music").isPlaying);
        Assert.Equal("声音按钮", Picture("sound"));
        Assert.Equal("true", Saved("soundDown.xml").GetAttribute("asd"));
    }

    [Theory]
    [InlineData("go", "Camera")]
    [InlineData("collect", "Collect")]
    public void LeavingHome_SavesCountAndGrowthAndPassesTheCountOnToTheCamera(string button, string scene)
    {
        Enter("HP");
        Get<zhongshu>("zongshu").num = 4;
        Frames(59);
        Click(button);
        Assert.Equal(scene, Player.Scene);
        Assert.Equal("4", Saved("Bullet.xml").GetAttribute("sum"));
        // Enter's frame, the 59 frames and the click's frame give about sixty frames of growth,
        // which the check expects to be near 1.
        Assert.InRange(float.Parse(Saved("AnimatorPlayLevel.xml").GetAttribute("time")), 0.9f, 1.1f);
        Frames(1);
        // One more frame lets the camera show the count handed over from home.
        if (scene == "Camera")
            Assert.Equal("4", Text("count"));
    }

    [Fact]
    public void Shenyin_ClickLogsItsLine()
    {
        TextWriter error = Console.Error;
        var log = new StringWriter();
        // Console.Error is swapped out to capture the scene's log. It is restored in finally so
        // that a failure doesn't leave later tests writing into this writer.
        Console.SetError(log);
        try
        {
            Enter("HP");
            Click("shenyin");
        }
        finally
        {
            Console.SetError(error);
        }
        Assert.Contains("ASDASDASDss", log.ToString());
    }
}
