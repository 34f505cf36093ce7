using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 捡弹记录
/// </summary>
public class zhongshu1 : MonoBehaviour
{
    public string testInt;
    public string isok;
	// Use this for initialization
	void Start ()
    {
        testInt = PlayerPrefs.GetInt("testInt", 0).ToString();
        transform.GetChild(0).GetComponent<Text>().text = testInt;
    }
	
	// Update is called once per frame
	void Update ()
    {
        isok = PlayerPrefs.GetInt("testok", 0).ToString();
    } 
}
