/*
 * Concrete, empty CylinderTargetAbstractBehaviour subclass; all behaviour comes from its base.
 */
using UnityEngine;

namespace Vuforia {
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
	{
      
    }
}
