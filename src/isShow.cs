/*
 * Each frame sets IsShow to true and then activates the object according to it.
 */
using UnityEngine;

public class isShow : MonoBehaviour
{
    public bool IsShow;

    private void Update()
    {
        IsShow = true;
        if (IsShow)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
