/*
 * Click handler that only writes a fixed message to the Unity console.
 */
using UnityEngine;
using UnityEngine.UI;
public class shenyin : MonoBehaviour {
	public void Onclick()
	{
		Debug.Log ("ASDASDASDss");
	}
}
