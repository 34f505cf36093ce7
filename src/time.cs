/*
 * Shows a countdown to the next scheduled enemy spawn. Start loads the schedule from Time.xml into
 * enemiesTimeList1, sets Index, and reads Enemy_visible and isPlay from PlayerPrefs. Each frame
 * Update finds the target entry again with GetIndex1 and writes the remaining time to txtTime as
 * hh : mm : ss. Once ten or fewer minutes remain, it sets the push flag on NotificationTest.
 * Entries are matched in file order, so Time.xml must list them in ascending time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 加载射怪界面
/// </summary>
public class time : MonoBehaviour
{
    public GameObject txtTime;

    public bool NextSenceTime;
    private string Child_Sum;
    private bool isLoadEnemyInfo;
    public GameObject sum;
    


    private string pre_time;
   
    public int isPlay;
    public GameObject[] Bullet;


    /// <summary>
    /// createnemytime holds the hour and minute text joined and parsed, so 09 and 30 give 930, the
    /// same HHmm form built from the clock.
    /// </summary>
    public struct CreateEnemyTimeInfo
    {
        public int createnemytime;
        public int TimeH;
        public int TimeM;
        public int TimeS;
        public int timeDown;
        public int randstrat;
        public int randend;
    }

    public CreateEnemyTimeInfo EnemyTimeInfo1 = new CreateEnemyTimeInfo();
    public List<CreateEnemyTimeInfo> enemiesTimeList1;
    private int Index = new int();

    public TextAsset textFil_time;
    public GameObject PushInfo;
    private int aa = 59;
    public bool isStop=true;
    void Start ()
    {
      
        enemiesTimeList1 = new List<CreateEnemyTimeInfo>();
        InitCreateEnemyTimeXml1();
        FindCurTimeCount1();
        if (PlayerPrefs.GetInt("Enemy_visible", 0) > 0)
        {
            NextSenceTime = true;
        }
        else
        {
            NextSenceTime = false;
        }
        isPlay = PlayerPrefs.GetInt("isPlay");
    }

    private void InitCreateEnemyTimeXml1()
    {
        string path = string.Empty;

        if (Application.platform == RuntimePlatform.Android)
        {
            path = Application.persistentDataPath + "/Time.xml";

            if (!File.Exists(path))
            {
                string myPath = string.Empty;

                myPath = "jar:file://" + Application.dataPath + "!/assets/" + "Time.xml";

                WWW www = new WWW(myPath);

                while (!www.isDone) { }
                File.WriteAllBytes(path, www.bytes);
            }
        }
        else
        {
            path = Application.streamingAssetsPath + "/" + "Time.xml";
        }
       


        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        XmlNodeList nodes = doc.SelectSingleNode("CreateEnemyTime").ChildNodes;
        foreach (XmlElement xe in nodes)
        {
            CreateEnemyTimeInfo cetime;
            cetime = new CreateEnemyTimeInfo();
            string H = xe.GetAttribute("timeH");
            string M = xe.GetAttribute("timeM");
            string S = xe.GetAttribute("timeS");
            string timeDown = xe.GetAttribute("timeDown");
            // The joined strings compare correctly only when minutes have two digits: timeH 9 with
            // timeM 05 gives 905.
            cetime.createnemytime = int.Parse(H + M);
            cetime.TimeH = int.Parse(H);
            cetime.TimeM = int.Parse(M);
            cetime.TimeS = int.Parse(S);
            cetime.timeDown = int.Parse(timeDown);
            cetime.randstrat = int.Parse(xe.GetAttribute("randStart"));
            cetime.randend = int.Parse(xe.GetAttribute("randEnd"));
            enemiesTimeList1.Add(cetime);

        }
    }

    private void FindCurTimeCount1()
    {
        int loadFightTimeing;
        string hourminute = DateTime.Now.ToString("HH") + System.DateTime.Now.ToString("mm");
        loadFightTimeing = int.Parse(hourminute);
        int loadFightTimeing1;
        for (int i = 0; i < enemiesTimeList1.Count; i++)
        {
            loadFightTimeing1 = enemiesTimeList1[i].createnemytime;
            // Picks the first entry at or after now; at 14:20 (1420) with entries 930, 1400 and
            // 1800, the match is 1800 at index 2.
            if(loadFightTimeing <= loadFightTimeing1)
            {
                Index = i;
                return;
            }
        }
        if (loadFightTimeing > enemiesTimeList1.Last().createnemytime)//如果大于最后一个时间点则回到第0个的时间点
        {
            Index = 0;
        }
    }

    private int GetIndex1()
    {
        int loadFightTimeing;
        string hourminute = DateTime.Now.ToString("HH") + System.DateTime.Now.ToString("mm");
        loadFightTimeing = int.Parse(hourminute);
        int loadFightTimeing1;
        for (int i = 0; i < enemiesTimeList1.Count; i++)
        {
            loadFightTimeing1 = enemiesTimeList1[i].createnemytime;
            if (loadFightTimeing <= loadFightTimeing1)
            {
                Index = i;
                return Index;
            }
        }
        Index = 0;//如果大于最后一个时间点则回到第0个的时间点
        return Index;
    }

    void Update()
    {
        // The difference is in minutes: target 18:00 at 14:20 gives 1080 - 860 = 220.
        int toalTime = enemiesTimeList1[GetIndex1()].TimeH * 60 + enemiesTimeList1[GetIndex1()].TimeM
            - (int.Parse(System.DateTime.Now.ToString("HH")) * 60 + int.Parse(System.DateTime.Now.ToString("mm")));
        if (toalTime < 0)//第0个时间点在明天
        {
            // Target 09:30 at 23:00 gives 570 - 1380 = -810, plus 1440 = 630.
            toalTime += 24 * 60;
        }
        //10分钟通知下
        if (toalTime<=10)
        {
            // The flag is set every frame inside the ten-minute window and is not cleared here.
            PushInfo.GetComponent<NotificationTest>().isPush = true;
        }
        // One minute is taken off because the seconds field counts down the current minute: 220
        // minutes left at 14:20:15 shows 03 : 39 : 44.
        int tH = (toalTime - 1) / 60;
        int tM = (toalTime - 1) % 60;
        int tS = 60-int.Parse(System.DateTime.Now.ToString("ss"))-1;
        string hours, seconds, minutes;

        if (tH < 10)
        {
            hours = "0" + tH.ToString();
        }
        else
        {
            hours = tH.ToString();
        }
        if (tM < 10)
        {
            minutes = "0" + tM.ToString();
        }
        else
        {
            minutes = tM.ToString();
        }
        if (tS < 10)
        {
            seconds = "0" + tS.ToString();
        }
        else
        {
            seconds = tS.ToString();
        }

        // When the target minute is the current one, toalTime is 0, so tM is -1 and the padding
        // gives 0-1; the display is then forced to zero minutes and seconds.
        if (minutes=="0-1")
        {
            minutes = "00";
            seconds = "00";
        }
        txtTime.GetComponent<Text>().text = hours + " : " + minutes + " : " + seconds;
    }
   
}
