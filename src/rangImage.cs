/*
 * Loads the enemy records from enemy.xml on Awake and shows a randomly drawn enemy's image on obj.
 * The file is located the same way as in the other XML readers, so on Android it is used from
 * persistentDataPath once copied there. FindIDForName turns the random ID into a record.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class rangImage : MonoBehaviour
{
    public GameObject obj;
    public List<EnemyInfoStart> enemiesList5;

    /// <summary>
    /// One enemy record, filled from the attributes of one child element of ENEMY.
    /// </summary>
    public struct EnemyInfoStart
    {
        public string Image;
        public string name;
        public int ID;
        public int HP;
        public bool isVisible;
        public string enemyTxt;
    }

    // Use this for initialization
    private void Awake()
    {
        enemiesList5 = new List<EnemyInfoStart>();
        InitEnemyXml();
        // Integer Range excludes the maximum, so IDs 1001 to 1009 can be drawn. An ID without a
        // record yields a default struct whose Image is null.
        int i = UnityEngine.Random.Range(1001, 1010);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>(FindIDForName(i).Image);
    }

    /// <summary>
    /// Copies the first record with a matching ID, except isVisible, which stays false; with no
    /// match every field keeps its default.
    /// </summary>
    public EnemyInfoStart FindIDForName(int ID)
    {
        EnemyInfoStart enemy = new EnemyInfoStart();
        foreach (EnemyInfoStart enemyInfo in enemiesList5)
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
        // Every child element is read, and a missing or non-numeric id or hp, or a non-boolean
        // isvisible, makes the parse throw.
        foreach (XmlElement node in nodeList)
        {
            EnemyInfoStart enemyInfo = new EnemyInfoStart();
            enemyInfo.Image = node.GetAttribute("Image");
            enemyInfo.name = node.GetAttribute("name");
            enemyInfo.ID = int.Parse(node.GetAttribute("id"));
            enemyInfo.HP = int.Parse(node.GetAttribute("hp"));
            enemyInfo.isVisible = bool.Parse(node.GetAttribute("isvisible"));
            enemyInfo.enemyTxt = node.GetAttribute("text");
            enemiesList5.Add(enemyInfo);
        }
    }
}
