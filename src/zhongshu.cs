/*
 * Keeps the bullet count num in Bullet.xml and shows it in obj's Text each frame. Awake loads the
 * saved count. Other scripts change num or set isLoad, and the next Update writes num back to the
 * file and clears the flag, so each set causes one save. On Android the file is first copied from
 * the APK to persistent storage; other platforms read and write the StreamingAssets copy directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Xml;

/// <summary>
/// 子弹数量
/// </summary>
public class zhongshu : MonoBehaviour {
    public int num;
    public bool isLoad;
    public GameObject obj;
    void Awake()
    {
        num = LoadXml();
        isLoad = false;
    }
    void Update()
    {
        if (isLoad)
        {
            WriteXml(num.ToString());
            isLoad = false;
        }
        // The label is rewritten from num every frame, so changes made by other scripts show on
        // the next frame.
        obj.GetComponent<Text>().text = num.ToString();
    }
    
    private void WriteXml(string sum)
    {
        string path;
        // Both branches apply the same edit and differ only in the path and the one-time copy.
        if (Application.platform == RuntimePlatform.Android)
        {
            path = Application.persistentDataPath + "/Bullet.xml";
            if (!File.Exists(path))
            {
                string myPath = string.Empty;
                myPath = "jar:file://" + Application.dataPath + "!/assets/" + "Bullet.xml";
                WWW www = new WWW(myPath);
                while (!www.isDone) { }
                File.WriteAllBytes(path, www.bytes);
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNodeList nodes = doc.SelectSingleNode("Bullet").ChildNodes;
            foreach (XmlElement xe in nodes)
            {
                if (xe.Name == "bullet")
                {
                    // Every bullet element receives the new sum, the string form of num.
                    xe.SetAttribute("sum", sum);
                }
            }
            doc.Save(path);
        }
        else
        {
            path = Application.streamingAssetsPath + "/" + "Bullet.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNodeList nodes = doc.SelectSingleNode("Bullet").ChildNodes;
            foreach (XmlElement xe in nodes)
            {
                if (xe.Name == "bullet")
                {
                    xe.SetAttribute("sum", sum);
                }
            }
            doc.Save(path);
        }
    }


    private int LoadXml()//加载子弹数量
    {
        
        int sum = 0;
        string path;
        if (Application.platform == RuntimePlatform.Android)
        {
            path = Application.persistentDataPath + "/Bullet.xml";
           
            if (!File.Exists(path))
            {
                string myPath = string.Empty;
                myPath = "jar:file://" + Application.dataPath + "!/assets/" + "Bullet.xml";
                WWW www = new WWW(myPath);

                while (!www.isDone) { }
                File.WriteAllBytes(path, www.bytes);
            }


            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNodeList nodes = doc.SelectSingleNode("Bullet").ChildNodes;
            // Only the first child node is checked: the return sits outside the name test, so if
            // that node is not a bullet element the method returns 0 without looking further.
            foreach (XmlElement xe in nodes)
            {
                if (xe.Name == "bullet")
                {
                    sum = int.Parse(xe.GetAttribute("sum"));
               }
                return sum;
            }
        }
        else
        {
            path = Application.streamingAssetsPath + "/" + "Bullet.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNodeList nodes = doc.SelectSingleNode("Bullet").ChildNodes;
            foreach (XmlElement xe in nodes)
            {
                if (xe.Name == "bullet")
                {
                    sum = int.Parse(xe.GetAttribute("sum"));
                }
                return sum;
            }
        }
        // Reached only when Bullet has no child nodes, giving 0.
        return sum;
    }


}
