/*
 * Concrete, empty CloudRecoAbstractBehaviour subclass; all behaviour comes from its base.
 */
using UnityEngine;

namespace Vuforia {
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {

    }
}
