/*
 * Drives the shooting screen. Update refocuses the camera after a touch ends and keeps aaa's
 * bullet text in step with temp_num. OnClick spends one bullet by cloning the hidden template at
 * child 0 and increments Enemy_HP, or plays the button animation when no bullets remain or
 * isInWindow is false.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 射怪
/// </summary>
public class shouguai : MonoBehaviour {

    public static shouguai _instance;
    public GameObject aaa;
    private int num_zidan;
    private bool isnum;
    private int temp_num;
    [HideInInspector]
    public bool isInWindow;
    public int Enemy_HP;

    void Start ()
    {
        _instance = this;
        transform.GetChild(0).gameObject.SetActive(false);
    }

    void Update()
    {
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
        }
        num_zidan = int.Parse(aaa.transform.GetChild(0).gameObject.GetComponent<Text>().text);
        // The count is taken once, when it first becomes positive; after that temp_num is the
        // source, and the overwrite below writes each shot back into the text.
        if (num_zidan > 0 && !isnum)
        {
            temp_num = num_zidan;
            isnum = true;
        }
        
        aaa.transform.GetChild(0).gameObject.GetComponent<Text>().text = temp_num.ToString();
        
    }
    public void OnClick()
    {
        
        if (temp_num <= 0 || !isInWindow)
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().Play(0);
            return;
        }
        Transform bullet = Instantiate(transform.GetChild(0));
        bullet.transform.SetParent(this.transform, false);
        bullet.gameObject.SetActive(true);
        bullet.gameObject.GetComponent<Animator>().Play(0);
        temp_num -= 1;
        Enemy_HP += 1;
       
    }

}
