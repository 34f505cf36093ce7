/*
 * Moves this UI object toward guai each frame while alternating its sprite between two resources,
 * and on reaching guai destroys itself and flags a hit on obj's gonggaoban.
 */
using UnityEngine;
using UnityEngine.UI;

public class bianhuan : MonoBehaviour
{
    float time;

    public Texture2D image;
    public Texture2D image1;
    public GameObject guai;
    Vector3 Real_Dir;
    public GameObject obj;

    // Update is called once per frame
    void Update()
    {
        Real_Dir = (guai.transform.position - transform.position).normalized;
        transform.position = transform.position + Real_Dir * Time.deltaTime * 200;
        time++;
       // time counts frames, so a multiple of 23 picks the first sprite and a multiple of 24 picks
       // the second unless it is also a multiple of 23.
       if (time % 23 == 0)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("大叔1-状态2");
        }
        else if (time % 24 == 0)
        {
            GetComponent<Image>().sprite = Resources.Load<Sprite>("大叔一号1");
        }
        float dis = Vector3.SqrMagnitude(guai.transform.position - transform.position);
        // dis is a squared distance, so the threshold of 20 is a real distance of about 4.47
        // units.
        if (dis <= 20)
        {
            Destroy(gameObject);
            obj.GetComponent<gonggaoban>().ishit = true;
        }
    }
}
