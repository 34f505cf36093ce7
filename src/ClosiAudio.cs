/*
 * Toggles sound. Start reads the saved state through the sibling opensounds component's
 * InitSoundDownXml and sets the button sprite and obj's AudioSource to match. Each click flips
 * isPlay, updates both, and writes the new state into soundDown.xml so it survives restarts.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;


public class ClosiAudio : MonoBehaviour
{
    public GameObject obj;
    public bool isPlay = true;

    void Start()
    {
        isPlay = GetComponent<opensounds>().InitSoundDownXml();
        if (isPlay == true)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("声音按钮");
            obj.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("静音按钮");
            obj.GetComponent<AudioSource>().enabled = false;
        }
    }

    /// <summary>
    /// Start sets isPlay from the saved state, so the first click always switches it.
    /// </summary>
    public void OnClick()
    {
        isPlay = !isPlay;
        if (!isPlay)
        {
            WriteSoundDownXml("false");
            obj.GetComponent<AudioSource>().enabled = false;
            GetComponent<Image>().sprite = Resources.Load<Sprite>("静音按钮");
        }
        else
        {
            WriteSoundDownXml("true");
            obj.GetComponent<AudioSource>().enabled = true;
            GetComponent<Image>().sprite = Resources.Load<Sprite>("声音按钮");
        }
    }
    //写入存档xml 保存声音信息
    private void WriteSoundDownXml(string state)
    {
        //读xml  
        string temp = string.Empty;
        // On Android, StreamingAssets sit inside the APK and can only be read through a jar URL,
        // so the file is copied once into persistentDataPath where it can be rewritten. Other
        // platforms edit the streamingAssets file in place.
        if (Application.platform == RuntimePlatform.Android)
        {
            temp = Application.persistentDataPath + "/soundDown.xml";
            if (!File.Exists(temp))
            {
                string oldPath = string.Empty;
                oldPath = "jar:file://" + Application.dataPath + "!/assets/soundDown.xml";

                WWW www = new WWW(oldPath);
                while (!www.isDone) { }
                File.WriteAllBytes(temp, www.bytes);
            }
        }
        else
        {
            temp = Application.streamingAssetsPath + "/soundDown.xml";
        }

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(temp);
        XmlNodeList nodeList = xmlDoc.SelectSingleNode("SoundDown").ChildNodes;
        foreach (XmlElement xl1 in nodeList)
        {
            if (xl1.Name == "sounddown")
            {
                // Every sounddown child of the SoundDown root gets asd set to the passed string. A
                // non-element child would make the foreach cast throw.
                xl1.SetAttribute("asd", state);
            }
        }
        xmlDoc.Save(temp);
    }
}
