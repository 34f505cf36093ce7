/*
 * Sends a reminder as the app is paused. It reloads spawn times from Time.xml and picks an entry
 * whose HHmm value is not earlier than now, or tomorrow's first. If that time minus the current
 * time is five minutes or less, it sends a local notification saying a creature appears in five
 * minutes. Awake also fills enemiesTimeList2 at startup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;


public class NotificationTest : MonoBehaviour
{

    public bool isPush;
    private int Index;

    /// <summary>
    /// One spawn time from Time.xml. createnemytime is the hour and minute strings joined and
    /// parsed, and randstrat and randend come from randStart and randEnd.
    /// </summary>
    public struct CreateEnemyTimeInfo2
    {
        public int createnemytime;
        public int TimeH;
        public int TimeM;
        public int TimeS;
        public int randstrat;
        public int randend;
    }

    // Use this for initialization
    void Awake()
    {
        enemiesTimeList2 = new List<CreateEnemyTimeInfo2>();
        InitCreateEnemyTimeXml1();
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            // The list is rebuilt on every pause, so changes to Time.xml since Awake are picked
            // up.
            enemiesTimeList2 = new List<CreateEnemyTimeInfo2>();
            InitCreateEnemyTimeXml1();

            {
                int cha;
                // Minutes from now to the chosen time: at 09:25, with TimeH 9 and TimeM 30, this
                // gives 570 - 565 = 5, which passes the check below.
                cha = enemiesTimeList2[GetIndex1()].TimeH * 60 + enemiesTimeList2[GetIndex1()].TimeM - ((int.Parse(DateTime.Now.ToString("HH"))) * 60 + int.Parse(DateTime.Now.ToString("mm")));
                if (cha < 0)
                {
                    cha += 24 * 60;
                }

                if (cha <= 5)
                {

                    LocalNotification.SendNotification(1, 5, "神怪就快出现啦！", "“再过5分钟，神怪就出现啦！快来捕捉~”", new Color32(0xff, 0x44, 0x44, 255),
                        true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
                }
            }
        }
    }
    //加载刷新怪物xml中的时间信息
    private void InitCreateEnemyTimeXml1()
    {
        //读xml  
        string temp = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            temp = Application.persistentDataPath + "/Time.xml";
            if (!File.Exists(temp))
            {
                string oldPath = string.Empty;
                oldPath = "jar:file://" + Application.dataPath + "!/assets/Time.xml";

                WWW www = new WWW(oldPath);
                while (!www.isDone) { }
                File.WriteAllBytes(temp, www.bytes);
            }
        }
        else
        {
            temp = Application.streamingAssetsPath + "/Time.xml";
        }

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(temp);
        XmlNodeList nodeList = xmlDoc.SelectSingleNode("CreateEnemyTime").ChildNodes;
        foreach (XmlElement xl1 in nodeList)
        {
            CreateEnemyTimeInfo2 createEnemyInfo = new CreateEnemyTimeInfo2();
            string H = xl1.GetAttribute("timeH");
            string M = xl1.GetAttribute("timeM");
            string S = xl1.GetAttribute("timeS");
            // The strings are joined before parsing, so timeH 9 and timeM 30 give 930, the same
            // form GetIndex1 builds.
            createEnemyInfo.createnemytime = int.Parse(H + M);
            createEnemyInfo.TimeH = int.Parse(H);
            createEnemyInfo.TimeM = int.Parse(M);
            createEnemyInfo.TimeS = int.Parse(S);
            createEnemyInfo.randstrat = int.Parse(xl1.GetAttribute("randStart"));
            createEnemyInfo.randend = int.Parse(xl1.GetAttribute("randEnd"));
            enemiesTimeList2.Add(createEnemyInfo);
        }
    }

    //获取Index

    private int GetIndex1()
    {
        int cha;
        // At 09:25 this is "0925", parsed as 925, which is at most 930, so that entry is chosen.
        // After the day's last time, the first entry (tomorrow's) is chosen.
        cha = int.Parse(DateTime.Now.ToString("HH") + DateTime.Now.ToString("mm"));

        for (int i = 0; i < enemiesTimeList2.Count; i++)
        {
            if (cha <= enemiesTimeList2[i].createnemytime)
            {
                Index = i;
                return Index;
            }
        }
        Index = 0;
        return Index;
    }


    public List<CreateEnemyTimeInfo2> enemiesTimeList2;
}
