/*
 * On click, sets isLoad on the zhongshu component of obj's parent and isLoadXml on every Bullet's
 * click component, then loads Collect.
 */
using UnityEngine;

public class GOcollect : MonoBehaviour
{

    public GameObject[] Bullet;
    public GameObject obj;

    public void OnClick()
    {
        obj.transform.parent.GetComponent<zhongshu>().isLoad = true;
        foreach (GameObject bullet in Bullet)
        {
            bullet.GetComponent<click>().isLoadXml = true;
        }
        Application.LoadLevel("Collect");

    }

}
