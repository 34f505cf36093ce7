/*
 * Drives a clickable character whose suofang animation resumes from a time saved under the
 * object's name in AnimatorPlayLevel.xml. The Button works only after that state has finished. A
 * click sends the character toward Target; on arrival it returns to its start, restarts the
 * animation and increments num on the zhongshu component of the object tagged zongshu. While
 * isLoadXml is set, the animation's progress is written back to the XML every frame.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class click : MonoBehaviour
{
	public GameObject Target;
	GameObject obj;
	bool ispress;
	Vector3 pre;
	public GameObject dashu;
	GameObject guo;
	public bool isLoadXml;
	bool ismove;
	Vector3 Dir;
	public bool isPlayAuduo;
	public GameObject soundPlay;
	void Start()
	{
		// Dir is the full offset to Target and is not normalized, so the movement speed in Update
		// scales with the starting distance.
		Dir = Target.transform.position - transform.position;
		isLoadXml = false;
		pre = transform.position;
		obj = GameObject.FindGameObjectWithTag ("zongshu");
		guo = GameObject.FindGameObjectWithTag ("guo");
		// Starts suofang on layer 0 at the fixed time read from the XML, which is 0 when no entry
		// matches this object's name.
		GetComponent<Animator> ().PlayInFixedTime ("suofang",0,LoadXML (gameObject.name));
		GetComponent<AudioSource>().enabled = false;
	}

	// Update is called once per frame
	void Update()
	{
		if (ismove) {
			transform.position = transform.position + Dir * Time.deltaTime*2;
		// Within 10 units of Target the object goes back to pre, replays its default state and
		// stops moving.
		if (Vector3.Magnitude (Target.transform.position - transform.position) <= 10) {
					transform.position = pre;
					transform.GetComponent<Animator> ().Play (0);
					obj.gameObject.GetComponent<zhongshu> ().num++;
					ismove = false;
					ispress = false;
			}
		}
	
		AnimatorStateInfo info = GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0);
		// normalizedTime reaches 1 once a non-looping state has played through, so the button only
		// becomes usable after the animation completes.
		if (info.normalizedTime >= 1.0) {
			GetComponent<Image> ().sprite = Resources.Load<Sprite> ("大叔一号4");	
			ispress = true;
		}
		else{
			GetComponent<Image>().sprite = Resources.Load<Sprite>("大叔一号1");
			ispress=false;
		}
		if (ispress) {
			
			GetComponent<Button> ().enabled = true;
		}
		else
		{
			GetComponent<Button>().enabled = false;
		}
		if (isLoadXml) {
			// Progress is stored as normalizedTime times 10, so 0.5 is written as "5".
			WriteBulletAnimatorPlayLevel ((GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime * 10).ToString (),gameObject.name);
		}
		if (!GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource> ().enabled = false;
		}
	}

	/// <summary>
	/// Sets the time attribute on the animatorplaylevel entry that matches name, then saves. On
	/// Android the packaged file is first copied into persistentDataPath, because files inside the
	/// APK can only be read through a jar URL.
	/// </summary>
	void WriteBulletAnimatorPlayLevel(string time,string name)
	{
		string filepath = string.Empty;
		if (Application.platform == RuntimePlatform.Android) {
			filepath = Application.persistentDataPath + "/AnimatorPlayLevel.xml";
			if (!File.Exists (filepath)) {
				string url = string.Empty;
				url = "jar:file://" + Application.dataPath + "!/assets/AnimatorPlayLevel.xml";
				WWW www = new WWW (url);
				while (!www.isDone) { 
				}
				File.WriteAllBytes (filepath, www.bytes);
			}	
		} else {
			filepath = Application.streamingAssetsPath + "/AnimatorPlayLevel.xml";
		}
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load (filepath);
		XmlNodeList nodeList = xmlDoc.SelectSingleNode ("AnimatorPlayLevel").ChildNodes;
		foreach (XmlElement node in nodeList) {
			if (node.Name == "animatorplaylevel" && node.GetAttribute ("name") == name) {
				node.SetAttribute ("time",time);		
			}
		}
		xmlDoc.Save (filepath);
	}

	/// <summary>
	/// Returns the time of the first matching entry as a float, or 0 when no entry matches.
	/// </summary>
	float LoadXML(string name)
	{
		float time =0;
		string filepath = string.Empty;
		if (Application.platform == RuntimePlatform.Android) {
			filepath = Application.persistentDataPath + "/AnimatorPlayLevel.xml";
			if (!File.Exists (filepath)) {
				string url = string.Empty;
				url = "jar:file://" + Application.dataPath + "!/assets/AnimatorPlayLevel.xml";
				WWW www = new WWW (url);
				while (!www.isDone) { 
				}
				File.WriteAllBytes (filepath, www.bytes);
			}	
		} else {
			filepath = Application.streamingAssetsPath + "/AnimatorPlayLevel.xml";
		}
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load (filepath);
		XmlNodeList nodeList = xmlDoc.SelectSingleNode ("AnimatorPlayLevel").ChildNodes;
		foreach (XmlElement node in nodeList) {
			if (node.Name == "animatorplaylevel" && node.GetAttribute ("name") == name) {
				time = float.Parse (node.GetAttribute ("time"));
				return time;
			}
		}
		return time;
	}
	public void OnClick()
	{
		ismove=true;
		if (soundPlay.GetComponent<opensounds> ().InitSoundDownXml ()) 
		{
			GetComponent<AudioSource>().enabled = true;
		}
	}

	}
