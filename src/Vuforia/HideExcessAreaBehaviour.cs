/*
 * Concrete, empty HideExcessAreaAbstractBehaviour subclass; all behaviour comes from its base.
 */
using UnityEngine;

namespace Vuforia {
    public class HideExcessAreaBehaviour : HideExcessAreaAbstractBehaviour
	{
      
    }
}
