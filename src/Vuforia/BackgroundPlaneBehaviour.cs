/*
 * Concrete, empty BackgroundPlaneAbstractBehaviour subclass; all behaviour comes from its base.
 */
using UnityEngine;

namespace Vuforia {
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
	{
       
    }
}
