/*
 * Click handler that sets isBack, flags isV on obj, then loads scene HP.
 */
using UnityEngine;

public class fanhui : MonoBehaviour {
	public bool isBack;
	public GameObject obj;
	public void OnClick()
	{
		isBack = true;
		obj.GetComponent<shuaguaihouxianshi> ().isV = true;
		Application.LoadLevel ("HP");
	}
}
