/*
 * Toggles background sound on click. It reads the stored state through opensounds, flips it,
 * writes the new value into soundDown.xml, enables or disables obj's AudioSource, and swaps the
 * button sprite to match. The XML file keeps the state between runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;

/// <summary>
/// 声音开关
/// </summary>
public class shenyins : MonoBehaviour {
	public GameObject obj;
	private bool isPlay;
	public void OnClick()
	{
		isPlay = GetComponent<opensounds>().InitSoundDownXml();
		// A false stored state means sound was off, so this click turns it on; otherwise the click
		// turns it off.
		if (!isPlay)
		{
			WriteSoundDownXml("true");
			obj.GetComponent<AudioSource>().enabled = true;
			this.GetComponent<Image>().sprite = Resources.Load<Sprite>("声音按钮");
			return;
		}
		WriteSoundDownXml("false");
		obj.GetComponent<AudioSource>().enabled = false;
		this.GetComponent<Image>().sprite = Resources.Load<Sprite>("静音按钮");
	}
	private void WriteSoundDownXml(string state)
	{
		string path=string.Empty;

		if (Application.platform == RuntimePlatform.Android)
		{
			path = Application.persistentDataPath + "/soundDown.xml";

			if (!File.Exists(path))
			{
				string myPath = string.Empty;

				myPath = "jar:file://" + Application.dataPath + "!/assets/" + "soundDown.xml";

				WWW www = new WWW(myPath);

				// On Android the bundled file is reachable only through a jar URL, so it is read
				// once and written to persistent storage, where later saves go; this loop blocks
				// until the read completes.
				while (!www.isDone) { }
				File.WriteAllBytes(path, www.bytes);
			}
		}
		else
		{
			path = Application.streamingAssetsPath + "/" + "soundDown.xml";
		}

		
		XmlDocument doc = new XmlDocument();
		doc.Load(path);
		XmlNodeList nodes = doc.SelectSingleNode("SoundDown").ChildNodes;
		foreach (XmlElement xe in nodes)
		{
			if (xe.Name == "sounddown")
			{

				xe.SetAttribute("asd", state);
			}
		}
		doc.Save(path);



	}
}
