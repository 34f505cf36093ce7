/*
 * Drives the camera scene through Play's helpers. Whether a creature spawns depends on the window
 * in Time.xml and on the record in isyouguai.xml, a shot spends a bullet only while a creature is
 * in view, and hits equal to the creature's hp catch it and open Collect. Each test writes its
 * save files first, then clicks and runs frames, and finally checks scene objects and the XML
 * written back.
 */
using UnityEngine;
using Vuforia;
using Xunit;

public class CameraScene : Play
{
    [Fact]
    public void Spawning_ACreatureOfTheWindowShowsIsRememberedAndShowsAgainOnComingBack()
    {
        EnterCamera(0);
        Assert.Equal("神怪1", Get<SpriteRenderer>("Enemy").sprite.name);
        Assert.Equal("true", Saved("isyouguai.xml").GetAttribute("isyou"));
        Assert.Equal("1001", Saved("isyouguai.xml").GetAttribute("Id"));
        Click("back");
        Assert.Equal("HP", Player.Scene);
        int now = Now();
        // now / 60 * 60 is the start of this hour, so at minute 605 the window runs from 600 to
        // 659. Its range of 1002 to 1003 can't roll creature 1001, so seeing that creature's
        // picture again shows the saved record was used.
        SaveTime(now / 60 * 60, now / 60 * 60 + 59, 1002, 1003);
        Frames(1);
        Click("go");
        Frames(1);
        Assert.Equal("神怪1", Get<SpriteRenderer>("Enemy").sprite.name);
    }

    [Fact]
    public void Spawning_NoneOutsideAWindow()
    {
        // With window false, EnterCamera sets the only window thirty minutes ahead, so no window
        // is open now.
        EnterCamera(0, window: false);
        Assert.Null(Player.Find("Enemy"));
        Assert.Equal("false", Saved("isyouguai.xml").GetAttribute("isyou"));
    }

    [Fact]
    public void Spawning_RecordClearedOnceTheDaysLastWindowHasPassed()
    {
        int now = Now();
        Save("isyouguai.xml", "<Isyouguai><isyouguai isyou=\"true\" Id=\"1001\" currentime=\"0\" currentBool=\"true\" asd=\"0\" name=\"\" /></Isyouguai>");
        // The only window ended a minute ago, which makes it the day's last. Now keeps the minute
        // at 1 or more, so now - 1 is never negative.
        SaveTime(now - 1, now - 1);
        Enter("Camera");
        Frames(1);
        Assert.Null(Player.Find("Enemy"));
        Assert.Equal("false", Saved("isyouguai.xml").GetAttribute("isyou"));
    }

    [Fact]
    public void Shooting_SpendsABulletAndTheBulletFliesToTheCreatureAndHits()
    {
        EnterCamera(2);
        Player.Touch();
        // By sixty frames after the touch, the focus mode and the creature's lujing value are
        // expected to be set.
        Frames(60);
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.focusMode);
        Assert.InRange(Get<Animator>("Enemy").GetInteger("lujing"), 1, 5);
        Get<Transform>("ARCamera").forward = new Vector3(1, 0, 0);
        Click("shoot");
        // After the shot, the creature's forward is checked against the x direction given to the
        // camera above.
        Assert.Equal(1, Get<Transform>("Enemy").forward.x);
        Assert.Equal("1", Text("count"));
        Assert.Equal(1, Get<shouguai>("shoot").Enemy_HP);
        Assert.False(Get<AudioSource>("Enemy").isPlaying);
        // The bullet is followed until it is gone, capped at 200 frames so a bullet that never
        // lands can't hang the test. Only after the hit does Bullet_Sum count it and the
        // creature's sound start.
        for (int i = 0; i < 200 && Player.Find("bullet(Clone)") != null; i++)
            Player.Frame();
        Frames(1);
        Assert.Null(Player.Find("bullet(Clone)"));
        Assert.Equal(1, Get<gonggaoban>("Enemy").Bullet_Sum);
        Assert.True(Get<AudioSource>("Enemy").isPlaying);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(2, false)]
    public void Shooting_WithNoBulletsOrNothingInViewShakesAndSpendsNothing(int bullets, bool window)
    {
        // One case has zero bullets with a creature in view, the other has bullets with nothing in
        // view. The enabled Animator on shoot is the shake.
        EnterCamera(bullets, window);
        Click("shoot");
        Assert.True(Get<Animator>("shoot").enabled);
        Assert.Equal(bullets.ToString(), Text("count"));
        Assert.Equal(0, Get<shouguai>("shoot").Enemy_HP);
        Assert.Null(Player.Find("bullet(Clone)"));
    }

    [Fact]
    public void Catching_HitsEqualToHpCatchTheCreatureAndOpenTheCollection()
    {
        EnterCamera(5);
        Click("shoot");
        // Creature 1001 has hp 3, so after two hits the scene stays Camera and the third hit
        // catches it.
        Click("shoot");
        Assert.Equal("Camera", Player.Scene);
        Click("shoot");
        Assert.Equal("Collect", Player.Scene);
        // The first enemy.xml element is marked discovered while the second stays hidden. asd 1
        // and the name form the just-caught record that Collect reads on entering.
        Assert.Equal("true", Saved("enemy.xml").GetAttribute("isvisible"));
        Assert.Equal("false", Saved("enemy.xml", 1).GetAttribute("isvisible"));
        Assert.Equal("1", Saved("isyouguai.xml").GetAttribute("asd"));
        Assert.Equal("小火狐", Saved("isyouguai.xml").GetAttribute("name"));
    }

    [Fact]
    public void LeavingCamera_SavesTheBulletsLeft()
    {
        EnterCamera(3);
        Click("shoot");
        Click("back");
        Assert.Equal("HP", Player.Scene);
        Assert.Equal("2", Saved("Bullet.xml").GetAttribute("sum"));
        Frames(1);
        Click("go");
        // As in EnterCamera, three frames bring the creature into view; without them the shot
        // would spend nothing and the sum would stay 2.
        Frames(3);
        Click("shoot");
        Click("collect");
        Assert.Equal("Collect", Player.Scene);
        Assert.Equal("1", Saved("Bullet.xml").GetAttribute("sum"));
    }

    [Fact]
    public void Vuforia_DigitalEyewearInstanceIsTheScenesOne()
    {
        EnterCamera(0, window: false);
        DigitalEyewearBehaviour first = DigitalEyewearBehaviour.Instance;
        // The static Instance is the component on this scene's ARCamera, and reloading the scene
        // replaces it with the new scene's component.
        Assert.Same(Get<DigitalEyewearBehaviour>("ARCamera"), first);
        Enter("Camera");
        Assert.Same(Get<DigitalEyewearBehaviour>("ARCamera"), DigitalEyewearBehaviour.Instance);
        Assert.NotSame(first, DigitalEyewearBehaviour.Instance);
    }
}
