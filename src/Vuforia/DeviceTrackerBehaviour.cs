/*
 * Concrete, empty DeviceTrackerAbstractBehaviour subclass; all behaviour comes from its base.
 */
using UnityEngine;

namespace Vuforia {
    public class DeviceTrackerBehaviour : DeviceTrackerAbstractBehaviour
	{
       
    }
}
