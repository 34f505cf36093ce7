/*
 * The game's four scenes, built in code as the Unity editor's scene files would hold them, and the
 * player's setup: it plays as Android, with the save folder as persistent storage.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

public static class Scenes
{
    /// <summary>
    /// Registers the four scene builders under the names that Player.Load and Application.LoadLevel
    /// look up, so it must run before the first Load. A name that is not registered makes Load
    /// throw KeyNotFoundException. The builder registered as "Camera" is ARCamera.
    /// </summary>
    public static void Setup(string saveFolder)
    {
        Application.platform = RuntimePlatform.Android;
        // GetFullPath resolves a relative folder such as "save" against the current directory
        // once, so later code gets an absolute path. CreateDirectory does nothing if the folder
        // already exists.
        Application.persistentDataPath = Path.GetFullPath(saveFolder);
        Directory.CreateDirectory(Application.persistentDataPath);
        Player.Scenes["Start"] = Start;
        Player.Scenes["HP"] = HP;
        Player.Scenes["Camera"] = ARCamera;
        Player.Scenes["Collect"] = Collect;
    }

    /// <summary>
    /// The GameObject constructor appends the object to Player.Objects. The order of New calls
    /// below is therefore the order in which the screen lists objects and in which Player.Find
    /// counts objects that share a name. A child of an inactive parent is not active in the
    /// hierarchy.
    /// </summary>
    static GameObject New(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// A click from Player.Click reaches onClick only while this Button is enabled and its object
    /// is active in the hierarchy.
    /// </summary>
    static void Wire(GameObject go, Action onClick)
    {
        go.AddComponent<Button>().onClick.AddListener(onClick);
    }

    /// <summary>
    /// Because loop is set, the stub AudioSource reports isPlaying for as long as it stays enabled,
    /// whatever its played time.
    /// </summary>
    static GameObject Music()
    {
        GameObject music = New("music");
        music.AddComponent<AudioSource>().loop = true;
        return music;
    }

    static void Start()
    {
        GameObject camera = New("Main Camera");
        // The Camera sits on the same object as the shipei that references it.
        camera.AddComponent<shipei>().mainCamera = camera.AddComponent<Camera>();
        GameObject creature = New("creature");
        creature.AddComponent<Image>();
        creature.AddComponent<isShow>();
        New("start").AddComponent<rangImage>().obj = creature;
        GameObject go = New("go");
        Wire(go, go.AddComponent<GOEvent>().OnClick);
    }

    static void HP()
    {
        GameObject music = Music();
        GameObject sound = New("sound");
        sound.AddComponent<Image>();
        sound.AddComponent<opensounds>();
        var closi = sound.AddComponent<ClosiAudio>();
        closi.obj = music;
        Wire(sound, closi.OnClick);
        GameObject voice = New("shenyin");
        Wire(voice, voice.AddComponent<shenyin>().Onclick);
        GameObject zongshu = New("zongshu");
        // The tag lets GameObject.FindGameObjectWithTag return this object while it is active in
        // the hierarchy.
        zongshu.tag = "zongshu";
        GameObject num = New("num", zongshu);
        num.AddComponent<Text>();
        zongshu.AddComponent<zhongshu>().obj = num;
        GameObject target = New("target");
        target.transform.position = new Vector3(0, 100, 0);
        // One array is shared by the shou on go and the GOcollect on collect, so both hold the
        // same three objects, dashu1 to dashu3.
        var bullets = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject dashu = bullets[i] = New("dashu" + (i + 1));
            dashu.AddComponent<Image>();
            // At the stub's fixed 1/60 s frame, a 10-second length means normalizedTime reaches 1
            // after 600 frames of play while enabled and active.
            dashu.AddComponent<Animator>().length = 10;
            dashu.AddComponent<AudioSource>();
            var grow = dashu.AddComponent<click>();
            grow.Target = target;
            grow.soundPlay = sound;
            Wire(dashu, grow.OnClick);
        }
        GameObject countdown = New("countdown");
        countdown.AddComponent<Text>();
        GameObject timer = New("time");
        GameObject push = New("push");
        push.AddComponent<NotificationTest>();
        var clock = timer.AddComponent<time>();
        clock.txtTime = countdown;
        clock.PushInfo = push;
        GameObject go = New("go");
        var leave = go.AddComponent<shou>();
        leave.obj = num;
        leave.time_shou = timer;
        leave.Bullet = bullets;
        Wire(go, leave.OnClick);
        GameObject collect = New("collect");
        var toCollect = collect.AddComponent<GOcollect>();
        toCollect.obj = num;
        toCollect.Bullet = bullets;
        Wire(collect, toCollect.OnClick);
    }

    static void ARCamera()
    {
        GameObject camera = New("ARCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<DigitalEyewearBehaviour>();
        camera.AddComponent<DeviceTrackerBehaviour>();
        camera.AddComponent<HideExcessAreaBehaviour>();
        camera.AddComponent<CloudRecoBehaviour>();
        New("BackgroundPlane", camera).AddComponent<BackgroundPlaneBehaviour>();
        GameObject imageTarget = New("ImageTarget");
        imageTarget.AddComponent<ImageTargetBehaviour>();
        GameObject enemy = New("Enemy", imageTarget);
        // Enemy starts inactive, so its gonggaoban gets no Awake, Start or Update from
        // Player.Frame until something activates it. Its Animator and AudioSource do not advance
        // until then either.
        enemy.SetActive(false);
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        enemy.AddComponent<gonggaoban>().Camera = camera.transform;
        New("CylinderTarget").AddComponent<CylinderTargetBehaviour>();
        GameObject music = Music();
        GameObject audio = New("audio");
        audio.AddComponent<opensounds>();
        var down = audio.AddComponent<downaudio>();
        GameObject num = New("num");
        num.AddComponent<zhongshu1>();
        New("count", num).AddComponent<Text>();
        GameObject shoot = New("shoot");
        // With this Animator disabled, the player loop leaves its played time at zero.
        shoot.AddComponent<Animator>().enabled = false;
        shoot.AddComponent<AudioSource>();
        var fire = shoot.AddComponent<shouguai>();
        fire.aaa = num;
        Wire(shoot, fire.OnClick);
        GameObject bullet = New("bullet", shoot);
        bullet.transform.position = new Vector3(0, -300, 0);
        bullet.AddComponent<Image>();
        bullet.AddComponent<Animator>();
        // bianhuan's guai and obj both point at the same Enemy object.
        var fly = bullet.AddComponent<bianhuan>();
        fly.guai = enemy;
        fly.obj = enemy;
        // downaudio gets the looping music, the Enemy and the shoot object, in that order.
        down.obj = new[] { music, enemy, shoot };
        GameObject spawner = New("spawner");
        GameObject back = New("back");
        var spawn = spawner.AddComponent<isshuaguai>();
        spawn.Enemy = enemy;
        spawn.num = num;
        spawn.back = back;
        spawn.Butter_HP = shoot;
        back.AddComponent<fanhui>();
        // The back object carries both fanhui and fanhui1, but only fanhui1's OnClick is wired to
        // its Button, and fanhui1 refers to the spawner.
        var leave = back.AddComponent<fanhui1>();
        leave.obj = spawner;
        Wire(back, leave.OnClick);
        GameObject collect = New("collect");
        var toCollect = collect.AddComponent<OnClick>();
        toCollect.obj = spawner;
        Wire(collect, toCollect.OnClick1);
    }

    static void Collect()
    {
        GameObject music = Music();
        GameObject sound = New("sound");
        sound.AddComponent<Image>();
        sound.AddComponent<opensounds>();
        var switcher = sound.AddComponent<shenyins>();
        switcher.obj = music;
        sound.AddComponent<downsound>().obj = music;
        Wire(sound, switcher.OnClick);
        GameObject list = New("list");
        var info = list.AddComponent<LoadIfo>();
        GameObject prefabs = New("prefabs");
        // Because prefabs is inactive, item and everything under it are never active in the
        // hierarchy. They are not shown, found or clicked, and serve only as LoadIfo's item.
        prefabs.SetActive(false);
        GameObject item = info.item = New("item", prefabs);
        item.AddComponent<Image>();
        var open = item.AddComponent<butten>();
        Wire(item, open.OnClick);
        GameObject itemName = New("name", item);
        itemName.AddComponent<Text>();
        New("xiyou", itemName).AddComponent<Image>();
        GameObject card = New("card");
        card.SetActive(false);
        GameObject picture = New("picture", card);
        picture.AddComponent<Image>();
        // Two objects are named name, one under item and this one under picture. Both start
        // inactive, so Player.Find sees neither until card is activated, and then only this one.
        GameObject name = New("name", picture);
        name.AddComponent<Text>();
        GameObject text = New("text", name);
        text.AddComponent<Text>();
        New("tucao", text).AddComponent<Text>();
        GameObject close = New("close", card);
        var shut = close.AddComponent<butten1>();
        Wire(close, shut.OnClick);
        GameObject caught = New("caught");
        var show = caught.AddComponent<shuaguaihouxianshi>();
        // The card and list objects go to both shuaguaihouxianshi on caught and butten on item.
        // butten1 on close gets card as Parent and caught as obj, so these scripts share the same
        // objects.
        show.obj = card;
        show.ENEMY_INFO = list;
        shut.Parent = card;
        shut.obj = caught;
        open.obj = card;
        open.ENEMY_INFO = list;
        GameObject back = New("back");
        // Here fanhui is the wired handler of back, with caught as its obj, unlike ARCamera, where
        // fanhui1 is wired instead.
        var leave = back.AddComponent<fanhui>();
        leave.obj = caught;
        Wire(back, leave.OnClick);
    }
}
