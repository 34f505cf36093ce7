/*
 * Vuforia DigitalEyewearAbstractBehaviour subclass that adds a static Instance, found lazily.
 */
using UnityEngine;

namespace Vuforia {
    public class DigitalEyewearBehaviour : DigitalEyewearAbstractBehaviour
	{
        private static DigitalEyewearBehaviour mDigitalEyewearBehaviour = null;
        public static DigitalEyewearBehaviour Instance
        {
            get
            {
                // FindObjectOfType runs only while the cache is null. With none in the scene, the
                // getter returns null and searches again on the next call.
                if (mDigitalEyewearBehaviour == null)
                {
                    mDigitalEyewearBehaviour = (DigitalEyewearBehaviour)FindObjectOfType(typeof(DigitalEyewearBehaviour));
                }
                return mDigitalEyewearBehaviour;
            }
        }
       
    }
}
