/*
 * At Start, enables obj's AudioSource only when the opensounds component on this object reports
 * sound on.
 */
using UnityEngine;

public class downsound : MonoBehaviour {
	public GameObject obj;
	// Use this for initialization
	void Start () {
		if (gameObject.GetComponent<opensounds> ().InitSoundDownXml ())
		{
			obj.GetComponent<AudioSource> ().enabled = true;
		}
		else
		{
			obj.GetComponent<AudioSource> ().enabled = false;
		}
	
	}
}
