/*
 * Restores the enemy card at startup and clears its flag on request, using isyouguai.xml as stored
 * state. Start reads the first record; when its asd attribute is 1, it looks the enemy up by name
 * through LoadIfo and fills obj's image and nested Text children with that enemy's picture, name
 * and texts. Setting isV from elsewhere makes the next Update write asd back to 0 and clear isV,
 * so the card stays hidden on the next launch.
 */
using System.IO;
using UnityEngine;
using System.Xml;
using UnityEngine.UI;

/// <summary>
/// 形象图片
/// </summary>
public class shuaguaihouxianshi : MonoBehaviour
{
    public GameObject obj;
    public GameObject ENEMY_INFO;
    public bool isV;
    private EnemyInfo EnemyInFo = new EnemyInfo(); 


    // Use this for initialization
    void Start()
    {
        IsYouGuai child = InitisyouguaiXml();

        //如果怪物刷出来  下次启动程序显示怪物的形象
        if (child.showCard == 1)
        {
            EnemyInFo = ENEMY_INFO.gameObject.GetComponent<LoadIfo>().FindEnemyForName(InitisyouguaiXml().name);
            Debug.Log(InitisyouguaiXml().name);
            obj.gameObject.SetActive(true);
            // The child path is fixed: child 0 holds the image, its child 0 the name, the next
            // level enemyTxt and one deeper tucaoTex; changing the prefab hierarchy breaks these
            // lookups.
            obj.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>(EnemyInFo.Image);
            obj.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = EnemyInFo.name;
            obj.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = EnemyInFo.tucaoTex;
            obj.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = EnemyInFo.enemyTxt;
        }
    }

    void Update()
    {
        if (isV)
        {
            DepictisyouguaiXML();
            isV = false;
        }
    }


    private void DepictisyouguaiXML()
    {
        string path = string.Empty;

        if (Application.platform == RuntimePlatform.Android)
        {
            path = Application.persistentDataPath + "/isyouguai.xml";

            // The bundled file is copied out of the APK only when no saved copy exists, so later
            // runs keep the edited file.
            if (!File.Exists(path))
            {
                string myPath = string.Empty;

                myPath = "jar:file://" + Application.dataPath + "!/assets/" + "isyouguai.xml";

                WWW www = new WWW(myPath);

                while (!www.isDone) { }
                File.WriteAllBytes(path, www.bytes);
            }
        }
        else
        {
            path = Application.streamingAssetsPath + "/" + "isyouguai.xml";
        }

        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        XmlNodeList nodes = doc.SelectSingleNode("Isyouguai").ChildNodes;
        foreach (XmlElement xe in nodes)
        {
            if (xe.Name == "isyouguai")
            {
                // Every isyouguai element gets asd set to 0, not only the first one read at
                // startup.
                xe.SetAttribute("asd", "0");//怪物插入场景使得asd==1  下次打开程序直接插入
            }
        }
        doc.Save(path);
    }

    private IsYouGuai InitisyouguaiXml()
    {
        IsYouGuai iso = new IsYouGuai();
        string path=string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            path = Application.persistentDataPath + "/isyouguai.xml";

            if (!File.Exists(path))
            {
                string myPath = string.Empty;

                myPath = "jar:file://" + Application.dataPath + "!/assets/" + "isyouguai.xml";

                WWW www = new WWW(myPath);

                while (!www.isDone) { }
                File.WriteAllBytes(path, www.bytes);
            }
        }
        else
        {
            path = Application.streamingAssetsPath + "/" + "isyouguai.xml";
        }
      
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        XmlNodeList nodes = doc.SelectSingleNode("Isyouguai").ChildNodes;
        // Only the first child element is read, because the loop returns on its first pass; an
        // empty Isyouguai element leaves every field at its default, so showCard is 0 and no card
        // shows.
        foreach (XmlElement xe in nodes)
        {
            iso.isyou = bool.Parse(xe.GetAttribute("isyou"));
            iso.ID = int.Parse(xe.GetAttribute("Id"));
            iso.currentime = int.Parse(xe.GetAttribute("currentime"));
            iso.currentBool = xe.GetAttribute("currentBool");
            iso.showCard = int.Parse(xe.GetAttribute("asd"));
            iso.name = xe.GetAttribute("name");
            return iso;
        }
        return iso;
    }
}
