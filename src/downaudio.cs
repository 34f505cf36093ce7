/*
 * Enables or disables the AudioSources of the first three obj entries according to the saved sound
 * setting.
 */
using UnityEngine;

public class downaudio : MonoBehaviour {

	public	GameObject[] obj;
	void Awake () {
		for (int i=0; i<3; i++) {
			obj [i].GetComponent<AudioSource> ().enabled = 
				gameObject.GetComponent<opensounds>().InitSoundDownXml();
		}
	}
}
