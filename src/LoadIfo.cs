/*
 * Builds the creature collection list. Awake parses each child of the ENEMY root in enemy.xml into
 * enemiesList, then instantiates one item prefab per entry under this object. Each entry shows its
 * Image sprite when isvisible is true and its mosaic sprite otherwise. The Find methods hand back
 * field copies, so callers cannot alter the stored entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

/// <summary>  
/// 敌人信息脚本  
/// </summary>  
public class LoadIfo : MonoBehaviour
{
    public int num;
    public TextAsset textFile;
    public EnemyInfo enemyInfo;
    public Texture2D image;
    public GameObject item;
    private float rows;
    public List<EnemyInfo> enemiesList;


    void Awake()
    {
        // The list must exist before InitXml adds to it, and InstantiateEnemy needs InitXml to
        // have filled it.
        enemiesList = new List<EnemyInfo>();
        InitXml();
        InstantiateEnemy();
    }



    /// <summary>  
    /// 读取XML文件  
    /// </summary>  
    private void InitXml()
    {
        //若有存档,则读取存档,若无存档则读取enemy.xml
        string temp = string.Empty;
        // The APK copy goes to persistentDataPath only when none exists there yet, so an existing
        // save is never overwritten.
        if (Application.platform == RuntimePlatform.Android)
        {
            temp = Application.persistentDataPath + "/enemy.xml";
            if (!File.Exists(temp))
            {
                string oldPath = string.Empty;
                oldPath = "jar:file://" + Application.dataPath + "!/assets/enemy.xml";

                WWW www = new WWW(oldPath);
                while (!www.isDone) { }
                File.WriteAllBytes(temp, www.bytes);
            }
        }
        else
        {
            temp = Application.streamingAssetsPath + "/enemy.xml";
        }

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(temp);
        XmlNodeList nodeList = xmlDoc.SelectSingleNode("ENEMY").ChildNodes;
        // Each child must be an element with id, hp and isvisible. GetAttribute gives an empty
        // string for a missing one, which makes int.Parse or bool.Parse throw and stops Awake.
        foreach (XmlElement xl1 in nodeList)
        {
            EnemyInfo enemyInfo = new EnemyInfo();

            enemyInfo.xiyou = xl1.GetAttribute("xiyou");
            enemyInfo.Image = xl1.GetAttribute("Image");
            enemyInfo.name = xl1.GetAttribute("name");
            enemyInfo.ID = int.Parse(xl1.GetAttribute("id"));
            enemyInfo.HP = int.Parse(xl1.GetAttribute("hp"));
            enemyInfo.isVisible = bool.Parse(xl1.GetAttribute("isvisible"));
            enemyInfo.tucaoTex = xl1.GetAttribute("tucaotext");
            enemyInfo.enemyTxt = xl1.GetAttribute("text");
            enemyInfo.MosaicImage = xl1.GetAttribute("mosaicImage");
            enemiesList.Add(enemyInfo);
        }
    }


    /// <summary>  
    /// 通过不同的敌人名称寻找不同的敌人  
    /// </summary>  
    public EnemyInfo FindEnemyForName(string temp)
    {
        // Fills a new EnemyInfo from the first entry with that name, leaving xiyou and MosaicImage
        // unset. With no match the blank instance is returned, never null.
        EnemyInfo temp2 = new EnemyInfo();
        foreach (EnemyInfo enemyinfo in enemiesList)
        {
            if (enemyinfo.name == temp)
            {

                temp2.name = enemyinfo.name;
                temp2.enemyTxt = enemyinfo.enemyTxt;
                temp2.HP = enemyinfo.HP;

                temp2.tucaoTex = enemyinfo.tucaoTex;
                temp2.Image = enemyinfo.Image;

                temp2.ID = enemyinfo.ID;
                temp2.isVisible = enemyinfo.isVisible;

                return temp2;
            }
        }
        return temp2;
    }

    public EnemyInfo FindEnemyForID(string ID)
    {
        // Matches on the id field and copies the same fields as FindEnemyForName.
        EnemyInfo temp2 = new EnemyInfo();
        foreach (EnemyInfo enemyinfo in enemiesList)
        {
            if (enemyinfo.ID.ToString() == ID)
            {

                temp2.name = enemyinfo.name;
                temp2.enemyTxt = enemyinfo.enemyTxt;
                temp2.HP = enemyinfo.HP;

                temp2.tucaoTex = enemyinfo.tucaoTex;
                temp2.Image = enemyinfo.Image;

                temp2.ID = enemyinfo.ID;
                temp2.isVisible = enemyinfo.isVisible;

                return temp2;
            }
        }
        return temp2;
    }

    /// <summary>  
    /// 实例化敌人相关内容  
    /// </summary>  
    private void InstantiateEnemy()
    {
        for (int i = 0; i < enemiesList.Count; i++)
        {
            // Passing false to SetParent keeps the prefab's local values. Child 0 must hold the
            // name Text, and its child 0 the xiyou Image.
            GameObject menber = Instantiate(item);
            //设置menber的父物体  
            menber.transform.SetParent(transform, false);

            //判断是否可见
            string name;
            name = enemiesList[i].Image;
            if (enemiesList[i].isVisible == true)
            {
                // If no sprite has that name, Resources.Load returns null and the Image is left
                // without a sprite.
                menber.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>(name);
            }
            else
            {
                menber.transform.GetComponent<Image>().sprite = Resources.Load<Sprite>(enemiesList[i].MosaicImage);
            }
            menber.transform.GetChild(0).GetComponent<Text>().text = enemiesList[i].name;
            menber.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(enemiesList[i].xiyou);
        }
    }
}
