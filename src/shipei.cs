/*
 * Forces the assigned camera to a fixed 7:12 portrait aspect on Awake, whatever the screen size.
 */
using UnityEngine;

/// <summary>
/// 屏幕比例适配
/// </summary>
public class shipei : MonoBehaviour {
    public Camera mainCamera;
    private void Awake()
    {
        if (mainCamera != null)
        {
            mainCamera.aspect = 7 / 12f;
        }
    }
}
