/*
 * Stand-in for the Vuforia AR library, not Vuforia itself: the abstract behaviours that
 * src/Vuforia derives from, as plain MonoBehaviours, and a CameraDevice that keeps the focus
 * mode asked for. There is no camera and no tracking.
 */
using UnityEngine;

namespace Vuforia
{
    public class BackgroundPlaneAbstractBehaviour : MonoBehaviour { }
    public class CloudRecoAbstractBehaviour : MonoBehaviour { }
    public class CylinderTargetAbstractBehaviour : MonoBehaviour { }
    public class DeviceTrackerAbstractBehaviour : MonoBehaviour { }
    public class DigitalEyewearAbstractBehaviour : MonoBehaviour { }
    public class HideExcessAreaAbstractBehaviour : MonoBehaviour { }
    public class ImageTargetAbstractBehaviour : MonoBehaviour { }

    public class CameraDevice
    {
        public enum FocusMode
        {
            FOCUS_MODE_NORMAL,
            FOCUS_MODE_CONTINUOUSAUTO
        }

        public static readonly CameraDevice Instance = new CameraDevice();

        public FocusMode focusMode { get; internal set; }

        public bool SetFocusMode(FocusMode mode)
        {
            focusMode = mode;
            return true;
        }
    }
}
