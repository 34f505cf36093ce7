/*
 * Declares plain value structs that carry data between scripts: enemy display records, enemy spawn
 * timing settings and the stored state of whether an enemy has appeared. They hold no behaviour;
 * callers fill and read the fields directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//射怪的界面数据类
public struct EnemyInfo
{
    public string Image;
    public string name;
    public int ID;
    public int HP;
    public bool isVisible;
    public string tucaoTex;
    public string enemyTxt;
    public string MosaicImage;
    public string xiyou;
}
public struct EnemyInfo1
{
    public string Image;
    public string name;
    public int ID;
    public int HP;
    public bool isVisible;
    public string enemyTxt;
}

public struct CreateEnemyTime
{
    public int createnemytime;
    public int createnemytime1;
    public int guaiwuxiaoshi;
    public int randstrat;
    public int randend;
}

public struct IsYouGuai
{
    public int ID;
    public bool isyou;
    public int currentime;
    public string currentBool;
    /// <summary>
    /// Filled from the asd attribute of isyouguai.xml; a value of 1 makes shuaguaihouxianshi show
    /// the enemy card at startup.
    /// </summary>
    public int showCard;
    public string name;
}
