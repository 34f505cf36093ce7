/*
 * Billboard that faces the camera and picks a random lujing path at start. Each frame it reports
 * through shouguai._instance whether it was rendered since the previous frame. Each hit adds one
 * to Bullet_Sum and enables the AudioSource until the clip ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class gonggaoban : MonoBehaviour {
	public Transform Camera;
	public bool ishit;
	float lastTime;
	float curtTime;
	public int Bullet_Sum;
	float x, y;
	public bool isRendering=true;


	// Use this for initialization
	void Start () {
		// Integer Range excludes its maximum, so index is 1 to 5.
		int index = UnityEngine.Random.Range (1,6);
		GetComponent<Animator> ().SetInteger ("lujing", index);
	}
	
	// Update is called once per frame
	void Update () {
		transform.forward = Camera.forward;
		// curtTime changes only when OnWillRenderObject runs, so an unchanged value means the
		// object was not drawn.
		isRendering = curtTime == lastTime ? false : true;
		if (isRendering) {
			shouguai._instance.isInWindow = true;
		} 
		else {
			shouguai._instance.isInWindow = false;
		}
		lastTime = curtTime;
		if (ishit) {
			GetComponent<AudioSource> ().enabled = true;
			Bullet_Sum++;
			Debug.Log (Bullet_Sum);
			ishit = false;
		}
		if (!GetComponent<AudioSource> ().isPlaying) {
			GetComponent<AudioSource> ().enabled = false;	
		}
	}
	void OnWillRenderObject()
	{
		curtTime = Time.time;
	}

}
