/*
 * Carries the bullet count and timer state into PlayerPrefs and switches to the Camera scene on
 * click. Each frame it copies the shown count from obj's Text and stores testok as 0 while the
 * time component is stopped, 1 otherwise. OnClick saves the count and the current short time, then
 * sets the load flags on zhongshu and on each click component in Bullet before loading the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 子弹数量捡弹记录预留
/// </summary>
public class shou : MonoBehaviour {
    public string testInt;
    public string testok;
    public GameObject senceManager;
    public GameObject time_shou;
    public GameObject obj;
    private int a;
    public string RealTime;
    public GameObject[] Bullet;
    public int temp;
    private float bofangshijian;
    void Start ()
    {
        testok = PlayerPrefs.GetInt("testok", 0).ToString();
        testInt= PlayerPrefs.GetInt("testInt", 0).ToString();
        RealTime = PlayerPrefs.GetString("RealTime");
        temp = PlayerPrefs.GetInt("isPlay");
        bofangshijian = PlayerPrefs.GetFloat("bofangshijian");
    }
	
	void Update ()
    {
        testInt = obj.GetComponent<Text>().text;
        if (time_shou.GetComponent<time>().isStop)
        {
            a = 0;
        }
        else
        {
            a = 1;
        }
        testok = a.ToString();
        PlayerPrefs.SetInt("testok", int.Parse(testok));
    }
    public void OnClick()
    {
        obj.transform.parent.GetComponent<zhongshu>().isLoad = true;
        // int.Parse throws if the displayed text is not a whole number.
        PlayerPrefs.SetInt("testInt", int.Parse(testInt));
       
        RealTime = DateTime.Now.ToShortTimeString();
        PlayerPrefs.SetString("RealTime", RealTime);
        foreach (var item in Bullet)
        {
            item.GetComponent<click>().isLoadXml = true;
        }
        Application.LoadLevel("Camera");
    }
}
