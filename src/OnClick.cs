/*
 * Sets isReadBulletSumXml on obj's isshuaguai component, then loads the Collect scene.
 */
using UnityEngine;

public class OnClick : MonoBehaviour
{
    public GameObject obj;

    public void OnClick1()
    {
        obj.GetComponent<isshuaguai>().isReadBulletSumXml = true;
        Application.LoadLevel("Collect");

    }

}
