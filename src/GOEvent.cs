/*
 * Button handler that loads the scene named HP when clicked.
 */
using UnityEngine;

public class GOEvent : MonoBehaviour {
   
	public void OnClick()
    {
       Application.LoadLevel("HP");
    }
}
