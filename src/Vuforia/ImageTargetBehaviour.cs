/*
 * Concrete, empty ImageTargetAbstractBehaviour subclass; all behaviour comes from its base.
 */
using UnityEngine;

namespace Vuforia {
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
       
    }
}
