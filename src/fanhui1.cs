/*
 * Flags isshuaguai to write Bullet.xml, then loads scene HP.
 */
using UnityEngine;

public class fanhui1 : MonoBehaviour {

	public GameObject obj;
	public void OnClick()
	{
		obj.GetComponent<isshuaguai>().isReadBulletSumXml = true;
		Application.LoadLevel ("HP");
	}
}
