/*
 * The base for visual effects: Active takes a target transform and a king object, and does nothing
 * here.
 */
using UnityEngine;

public class EffectActive : MonoBehaviour {
    public virtual void Active(Transform tarT, GameObject king)
    {
        
    }
}
