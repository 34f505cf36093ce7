/*
 * Click handler that sets isV on obj's shuaguaihouxianshi component and hides Parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class butten1 : MonoBehaviour {
	public GameObject Parent;
	public GameObject obj;

	public void OnClick()
	{
		obj.GetComponent<shuaguaihouxianshi> ().isV = true;
		Parent.gameObject.SetActive (false);
	}
}
