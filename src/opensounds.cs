/*
 * Reads the sound setting from soundDown.xml. On Android the packaged file is first copied into
 * persistentDataPath; other platforms read it from StreamingAssets.
 */
using UnityEngine;
using System.IO;
using System.Xml;
public class opensounds : MonoBehaviour {

	public bool InitSoundDownXml()
	{
		bool isPlay = true;
		string filepath = string.Empty;
		if (Application.platform == RuntimePlatform.Android) {
			filepath = Application.persistentDataPath + "/soundDown.xml";
			if (!File.Exists (filepath)) {
				string url = string.Empty;
				url = "jar:file://" + Application.dataPath + "!/assets/" + "soundDown.xml";
				WWW www = new WWW (url);
				while (!www.isDone) { 
				}
				File.WriteAllBytes (filepath, www.bytes);
			}	
		} else {
			filepath = Application.streamingAssetsPath + "/soundDown.xml";
		}
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load (filepath);
		XmlNodeList nodeList = xmlDoc.SelectSingleNode ("SoundDown").ChildNodes;
		// Only the first child's asd attribute is parsed as a bool; with no children the result
		// stays true.
		foreach (XmlElement node in nodeList) {
			isPlay = bool.Parse(node.GetAttribute("asd"));
			return isPlay;
		}
		return isPlay;
	}
}
