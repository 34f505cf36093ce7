/*
 * Runs the timed enemy spawn. Time.xml gives the minutes when an enemy may appear and disappear,
 * enemy.xml holds the enemy records, and isyouguai.xml keeps the current spawn across scenes. Each
 * Update compares the HHmm clock with the active schedule entry, spawns one random enemy per
 * window by writing isyouguai.xml, and shows whichever enemy that file names. When shouguai's
 * Enemy_HP reaches the enemy's HP, the enemy is marked visible in enemy.xml and the Collect scene
 * loads. Start must fill both lists before Update indexes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class isshuaguai : MonoBehaviour
{
    public GameObject Enemy;
    public GameObject num;
    public GameObject back;
    public GameObject Butter_HP;
    /// <summary>
    /// These hold PlayerPrefs values as strings. Bullet_sum is refreshed each frame from num's
    /// first child Text.
    /// </summary>
    public string Enemy_visible;
    public string Bullet_sum;
    public string RealTime;
    private string Time;
    private string R_Time;
    private int isPlay;
    private bool isjiao;
    private bool isjia;
    public TextAsset textFil_enemy;
    public TextAsset textFil_time;
    public EnemyInfo1 enemyInfo;
    public List<EnemyInfo1> enemiesList1;
    public CreateEnemyTime EnemyTimeInfo;
    public List<CreateEnemyTime> enemiesTimeList;
    /// <summary>
    /// The enemy currently on screen; its HP is compared with shouguai's Enemy_HP to detect the
    /// kill.
    /// </summary>
    private EnemyInfo1 EnemyInfo_Now = new EnemyInfo1();
    /// <summary>
    /// Position in enemiesTimeList of the active window; GetIndex rewrites it every frame through
    /// RangeEnemy.
    /// </summary>
    private int Index = 0;
    private int isRange;
    private int PreTime;
    private bool isOk;
    /// <summary>
    /// While set, Update writes Bullet_sum into Bullet.xml every frame; fanhui1 sets it before
    /// leaving the scene.
    /// </summary>
    public bool isReadBulletSumXml;
    private bool shifozaicishuaguai;

    // Use this for initialization
    private void Start()
    {
        isReadBulletSumXml = false;
        // Integers from PlayerPrefs are kept as text and parsed back when Update saves them.
        Enemy_visible = PlayerPrefs.GetInt("Enemy_visible", 0).ToString();
        Bullet_sum = PlayerPrefs.GetInt("Bullet_sum", 0).ToString();
        RealTime = PlayerPrefs.GetString("RealTime");
        isPlay = PlayerPrefs.GetInt("isPlay");
        enemiesList1 = new List<EnemyInfo1>();
        enemiesTimeList = new List<CreateEnemyTime>();
        InitEnemyXml();
        InitCreateEnemyTimeXml();
        FindCurTimeCount();
    }

    /// <summary>
    /// Adds one EnemyInfo1 per child of the ENEMY root. On Android the packaged file is copied once
    /// into persistentDataPath through a jar URL, since APK assets cannot be opened as files; other
    /// platforms read StreamingAssets directly. Every XML method below uses the same path logic.
    /// </summary>
    private void InitEnemyXml()
    {
        string filepath = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            filepath = Application.persistentDataPath + "/enemy.xml";
            if (!File.Exists(filepath))
            {
                string url = string.Empty;
                url = "jar:file://" + Application.dataPath + "!/assets/" + "enemy.xml";
                WWW www = new WWW(url);
                while (!www.isDone)
                {
                }
                File.WriteAllBytes(filepath, www.bytes);
            }
        }
        else
        {
            filepath = Application.streamingAssetsPath + "/enemy.xml";
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(filepath);
        XmlNodeList nodeList = xmlDoc.SelectSingleNode("ENEMY").ChildNodes;
        foreach (XmlElement node in nodeList)
        {
            EnemyInfo1 enemyInfo = new EnemyInfo1();
            enemyInfo.Image = node.GetAttribute("Image");
            enemyInfo.name = node.GetAttribute("name");
            enemyInfo.ID = int.Parse(node.GetAttribute("id"));
            enemyInfo.HP = int.Parse(node.GetAttribute("hp"));
            enemyInfo.isVisible = bool.Parse(node.GetAttribute("isvisible"));
            enemyInfo.enemyTxt = node.GetAttribute("text");
            enemiesList1.Add(enemyInfo);
        }
    }

    /// <summary>
    /// Builds one CreateEnemyTime per child of the CreateEnemyTime root, turning text times into
    /// HHmm integers.
    /// </summary>
    private void InitCreateEnemyTimeXml()
    {
        string filepath = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            filepath = Application.persistentDataPath + "/Time.xml";
            if (!File.Exists(filepath))
            {
                string url = string.Empty;
                url = "jar:file://" + Application.dataPath + "!/assets/" + "Time.xml";
                WWW www = new WWW(url);
                while (!www.isDone)
                {
                }
                File.WriteAllBytes(filepath, www.bytes);
            }
        }
        else
        {
            filepath = Application.streamingAssetsPath + "/Time.xml";
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(filepath);
        XmlNodeList nodeList = xmlDoc.SelectSingleNode("CreateEnemyTime").ChildNodes;
        foreach (XmlElement node in nodeList)
        {
            CreateEnemyTime TimeInfo = new CreateEnemyTime();
            string timeH = node.GetAttribute("timeH");
            string timeM = node.GetAttribute("timeM");
            string timeDown = node.GetAttribute("timeDown");
            string timeS = node.GetAttribute("timeS");

            // The time is built by concatenating strings before parsing, so the attributes must be
            // zero-padded to match the clock. For example, timeH "09" and timeM "05" give 905, the
            // same as the clock at 09:05, and adding timeS "15" gives 90515.
            TimeInfo.createnemytime = int.Parse(timeH + timeM);
            TimeInfo.createnemytime1 = int.Parse(timeH + timeM + timeS);
            // guaiwuxiaoshi is the window's end in HHmm, from timeH and timeDown; timeH "14" and
            // timeDown "45" give 1445.
            TimeInfo.guaiwuxiaoshi = int.Parse(timeH + timeDown);
            // randStart and randEnd bound the enemy ID drawn by RangeEnemy.
            TimeInfo.randstrat = int.Parse(node.GetAttribute("randStart"));
            TimeInfo.randend = int.Parse(node.GetAttribute("randEnd"));
            enemiesTimeList.Add(TimeInfo);
        }
    }

    /// <summary>
    /// Sets Index when the current HHmm equals an entry's start minute. After the last entry's
    /// start it falls back to 0; otherwise Index keeps its value.
    /// </summary>
    private void FindCurTimeCount()
    {
        int time;
        int i;
        // The clock becomes an HHmm integer, so 14:05 gives 1405 and compares directly with the
        // parsed schedule times.
        time = int.Parse(DateTime.Now.ToString("HH") + DateTime.Now.ToString("mm"));
        for (i = 0; i < enemiesTimeList.Count - 1; i++)
        {
            if (time == enemiesTimeList[i].createnemytime)
            {
                Index = i;
                return;
            }
        }
        if (time > enemiesTimeList.Last().createnemytime)
        {
            Index = 0;
        }
    }

    /// <summary>
    /// Returns the first entry whose end is at or after now; with ends 1000 and 1500 at 1200, it
    /// returns 1. Past every end, no entry matches, so Index becomes 0 and is then replaced by the
    /// last index.
    /// </summary>
    private int GetIndex()
    {
        int time;
        int i;
        time = int.Parse(DateTime.Now.ToString("HH") + DateTime.Now.ToString("mm"));
        for (i = 0; i < enemiesTimeList.Count; i++)
        {
            if (time <= enemiesTimeList[i].guaiwuxiaoshi)
            {
                Index = i;
                Debug.Log(enemiesTimeList[Index].guaiwuxiaoshi);
                return Index;
            }
        }
        if (time > enemiesTimeList.Last().guaiwuxiaoshi)
        {
            Index = 0;
        }
        if (Index == 0)
        {
            Index = enemiesTimeList.Count - 1;
        }
        return Index;
    }

    /// <summary>
    /// Returns a copy of the first record with a matching ID, with isVisible not copied. For an
    /// unknown ID it returns a new EnemyInfo1 with none of its fields copied.
    /// </summary>
    public EnemyInfo1 FindIDForName(int ID)
    {
        EnemyInfo1 enemy = new EnemyInfo1();
        foreach (EnemyInfo1 enemyInfo in enemiesList1)
        {
            if (enemyInfo.ID == ID)
            {
                enemy.name = enemyInfo.name;
                enemy.enemyTxt = enemyInfo.enemyTxt;
                enemy.HP = enemyInfo.HP;
                enemy.Image = enemyInfo.Image;
                enemy.ID = enemyInfo.ID;
                return enemy;
            }
        }
        return enemy;
    }

    /// <summary>
    /// GetIndex runs twice here and updates Index each time. Integer Range excludes the upper
    /// bound, so randStart 1001 and randEnd 1005 give 1001 to 1004.
    /// </summary>
    private int RangeEnemy()
    {
        return UnityEngine.Random.Range(enemiesTimeList[GetIndex()].randstrat, enemiesTimeList[GetIndex()].randend);
    }

    // Update is called once per frame
    private void Update()
    {
        int time;
        time = int.Parse(DateTime.Now.ToString("HH") + DateTime.Now.ToString("mm"));
        // Calling RangeEnemy first makes GetIndex refresh Index, so the next two lines read the
        // current window. A new id is drawn every frame but is used only when a line below writes
        // it.
        int id = RangeEnemy();
        int createnemytime = enemiesTimeList[Index].createnemytime;
        int guaiwuxiaoshi = enemiesTimeList[Index].guaiwuxiaoshi;
        Debug.Log(Index);
        // Inside the window, a spawn needs the saved state to have isyou false and currentBool
        // "false". The write at the end of this block sets both to true, so one enemy spawns per
        // window.
        if (time >= createnemytime && time <= guaiwuxiaoshi)
        {
            IsYouGuai youguai = InitisyouguaiXml();
            if (youguai.isyou != true)
            {
                IsYouGuai youguai1 = InitisyouguaiXml();
                if (youguai1.currentBool == "false")
                {
                    Enemy.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(FindIDForName(id).Image);
                    EnemyInfo_Now = FindIDForName(id);
                    Enemy.gameObject.SetActive(true);
                    PreTime = createnemytime;
                    // isRange counts spawns and is capped at 2 further down.
                    isRange++;
                    DepictisyouguaiXML("true", id.ToString(), createnemytime.ToString(), "true", "0");
                }
            }
        }
        // Once the window has passed, the saved state is cleared; Id "0000" reads back as 0.
        if (guaiwuxiaoshi < time)
        {
            DepictisyouguaiXML("false", "0000", "0", "false", "0");
        }
        // Whenever the file says an enemy is present, it is shown from the saved Id, so a saved
        // spawn appears again after the scene reloads. isOk then enables the end and kill checks
        // below.
        IsYouGuai youguai2 = InitisyouguaiXml();
        if (youguai2.isyou)
        {
            Enemy.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(FindIDForName(InitisyouguaiXml().ID).Image);
            EnemyInfo_Now = FindIDForName(InitisyouguaiXml().ID);
            Enemy.gameObject.SetActive(true);
            isOk = true;
        }
        if (isOk)
        {
            // This test includes the end minute, which the strict reset test above excludes, so at
            // exactly that minute the enemy is hidden while isyou stays true.
            if (guaiwuxiaoshi <= time)
            {
                Enemy.gameObject.SetActive(false);
                DepictisyouguaiXML("true", id.ToString(), createnemytime.ToString(), "true", "0");
            }
            // A kill is detected when Enemy_HP equals the enemy's HP. The state is then saved with
            // showCard 1 and the enemy's name, the enemy's entry in enemy.xml gets isvisible true,
            // and the Collect scene loads.
            if (Butter_HP.GetComponent<shouguai>().Enemy_HP == EnemyInfo_Now.HP)
            {
                Enemy.gameObject.SetActive(false);
                DepictisyouguaiXML("true", id.ToString(), createnemytime.ToString(), "true", "1", EnemyInfo_Now.name);
                string filepath = string.Empty;
                if (Application.platform == RuntimePlatform.Android)
                {
                    filepath = Application.persistentDataPath + "/enemy.xml";
                    if (!File.Exists(filepath))
                    {
                        string url = string.Empty;
                        url = "jar:file://" + Application.dataPath + "!/assets/" + "enemy.xml";
                        WWW www = new WWW(url);
                        while (!www.isDone)
                        {
                        }
                        File.WriteAllBytes(filepath, www.bytes);
                    }
                }
                else
                {
                    filepath = Application.streamingAssetsPath + "/enemy.xml";
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filepath);
                XmlNodeList nodeList = xmlDoc.SelectSingleNode("ENEMY").ChildNodes;
                foreach (XmlElement node in nodeList)
                {
                    Debug.Log(node.Name);
                    // The id is compared as text, so ID 1003 matches id="1003" but not "01003".
                    if (node.Name == "Info" && node.GetAttribute("id") == EnemyInfo_Now.ID.ToString())
                    {
                        Debug.Log(EnemyInfo_Now.ID.ToString());
                        node.SetAttribute("isvisible", "true");
                        Debug.Log("写入");
                        isOk = false;
                    }
                }
                xmlDoc.Save(filepath);
                Application.LoadLevel("Collect");
            }
        }
        if (isRange >= 2)
        {
            isRange = 2;
        }
        // isPlay follows fanhui's isBack each frame and is saved to PlayerPrefs below.
        if (back.GetComponent<fanhui>().isBack)
        {
            isPlay = 1;
        }
        else
        {
            isPlay = 0;
        }
        if (isReadBulletSumXml)
        {
            WriteBulletSumXml(Bullet_sum);
        }
        // Bullet_sum is read after the optional XML write, so that write uses the previous frame's
        // value, or the PlayerPrefs value on the first frame.
        Bullet_sum = num.transform.GetChild(0).GetComponent<Text>().text;
        // These parses throw if the stored text is not an integer.
        PlayerPrefs.SetInt("Enemy_visible", int.Parse(Enemy_visible));
        PlayerPrefs.SetInt("Bullet_sum", int.Parse(Bullet_sum));
        PlayerPrefs.SetInt("isPlay", isPlay);
    }

    /// <summary>
    /// Reads only the first child of the Isyouguai root, mapping asd to showCard. With no children,
    /// the new IsYouGuai is returned without any fields set.
    /// </summary>
    private IsYouGuai InitisyouguaiXml()
    {
        IsYouGuai youguai = new IsYouGuai();
        string filepath = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            filepath = Application.persistentDataPath + "/isyouguai.xml";
            if (!File.Exists(filepath))
            {
                string url = string.Empty;
                url = "jar:file://" + Application.dataPath + "!/assets/" + "isyouguai.xml";
                WWW www = new WWW(url);
                while (!www.isDone)
                {
                }
                File.WriteAllBytes(filepath, www.bytes);
            }
        }
        else
        {
            filepath = Application.streamingAssetsPath + "/isyouguai.xml";
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(filepath);
        XmlNodeList nodeList = xmlDoc.SelectSingleNode("Isyouguai").ChildNodes;
        foreach (XmlElement node in nodeList)
        {
            youguai.isyou = bool.Parse(node.GetAttribute("isyou"));
            youguai.ID = int.Parse(node.GetAttribute("Id"));
            youguai.currentime = int.Parse(node.GetAttribute("currentime"));
            youguai.currentBool = node.GetAttribute("currentBool");
            youguai.showCard = int.Parse(node.GetAttribute("asd"));
            youguai.name = node.GetAttribute("name");
            return youguai;
        }
        return youguai;
    }

    /// <summary>
    /// Overwrites every attribute of each isyouguai element, then saves. Callers pass text in the
    /// form InitisyouguaiXml parses back: bool text for isyou, and integers for Id, currentime and
    /// asd.
    /// </summary>
    private void DepictisyouguaiXML(string isyou, string ID, string currentime, string currentBool, string showCard, string name = null)
    {
        string filepath = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            filepath = Application.persistentDataPath + "/isyouguai.xml";
            if (!File.Exists(filepath))
            {
                string url = string.Empty;
                url = "jar:file://" + Application.dataPath + "!/assets/" + "isyouguai.xml";
                WWW www = new WWW(url);
                while (!www.isDone)
                {
                }
                File.WriteAllBytes(filepath, www.bytes);
            }
        }
        else
        {
            filepath = Application.streamingAssetsPath + "/isyouguai.xml";
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(filepath);
        XmlNodeList nodeList = xmlDoc.SelectSingleNode("Isyouguai").ChildNodes;
        foreach (XmlElement node in nodeList)
        {
            if (node.Name == "isyouguai")
            {
                node.SetAttribute("isyou", isyou);
                node.SetAttribute("Id", ID);
                node.SetAttribute("currentime", currentime);
                node.SetAttribute("currentBool", currentBool);
                node.SetAttribute("asd", showCard);
                node.SetAttribute("name", name);
            }
        }
        xmlDoc.Save(filepath);
    }

    /// <summary>
    /// Sets sum on each bullet element of Bullet.xml and saves; it runs every frame while
    /// isReadBulletSumXml is set.
    /// </summary>
    private void WriteBulletSumXml(string sum)
    {
        string filepath = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            filepath = Application.persistentDataPath + "/Bullet.xml";
            if (!File.Exists(filepath))
            {
                string url = string.Empty;
                url = "jar:file://" + Application.dataPath + "!/assets/" + "Bullet.xml";
                WWW www = new WWW(url);
                while (!www.isDone)
                {
                }
                File.WriteAllBytes(filepath, www.bytes);
            }
        }
        else
        {
            filepath = Application.streamingAssetsPath + "/Bullet.xml";
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(filepath);
        XmlNodeList nodeList = xmlDoc.SelectSingleNode("Bullet").ChildNodes;
        foreach (XmlElement node in nodeList)
        {
            if (node.Name == "bullet")
            {
                node.SetAttribute("sum", sum);
            }
        }
        xmlDoc.Save(filepath);
    }
}
