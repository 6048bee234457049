/*
 * Handles trigger hits according to targetKind. For MOVE_TARGET it destroys entering
 * RangeTarget-layer bodies and reports a failure to gameControl. For JAR_TARGET it tells a
 * JarTargetAI on a PlayerWeapon-layer object whether it is outside the volume: entering clears the
 * flag and leaving sets it.
 */
using UnityEngine;

/// <summary>
/// Collision range.
/// </summary>
[System.Serializable]
public class CollisionRange : MonoBehaviour {

    /// <summary>
    /// The target kind.
    /// </summary>
    public RANGE_TARGET_KIND targetKind;

    /// <summary>
    /// The time to destory.
    /// </summary>
    public float timeToDestory;

    /// <summary>
    /// Raises the trigger enter event.
    /// </summary>
    /// <param name='other'>
    /// Other.
    /// </param>
    public virtual void OnTriggerEnter (Collider other)
    {
        GameObject obj = other.transform.gameObject;
        if(targetKind == RANGE_TARGET_KIND.MOVE_TARGET)
        {
            // The object must be on the RangeTarget layer and also have a rigidbody, so colliders
            // without one pass through unhandled.
            if(obj.layer  == LayerMask.NameToLayer("RangeTarget") && obj && other.rigidbody)
            {
                // A zero or negative timeToDestory destroys the object at once instead of after a
                // delay.
                if(timeToDestory > 0)
                {
                    Destroy(obj,timeToDestory);
                }
                else
                {
                    Destroy(obj);
                }
                
                // The failure is reported for every qualifying entry, whether the destroy is
                // immediate or delayed.
                ConstInstance.gameControl.appleObjectFail();
            }
        }   
        else if(targetKind == RANGE_TARGET_KIND.JAR_TARGET)
        {
            if(obj.layer  == LayerMask.NameToLayer("PlayerWeapon"))
            {
                JarTargetAI npc = obj.GetComponent<JarTargetAI>() as JarTargetAI;
                if(npc)
                {
                    // Entering passes false, and setExitTable also zeroes the fall counter, so a
                    // jar that comes back stops counting toward its score.
                    npc.setExitTable(false);
                }
            }
        }

    }
    
    /// <summary>
    /// Raises the trigger exit event.
    /// </summary>
    /// <param name='other'>
    /// Other.
    /// </param>
    public virtual void OnTriggerExit (Collider other)
    {
        GameObject obj = other.transform.gameObject;
        if(targetKind == RANGE_TARGET_KIND.JAR_TARGET)
        {
            if(obj.layer  == LayerMask.NameToLayer("PlayerWeapon"))
            {
                JarTargetAI npc = obj.GetComponent<JarTargetAI>() as JarTargetAI;
                if(npc)
                {
                    // Leaving passes true with the counter reset, so the jar scores only after
                    // spending timeToFall seconds outside.
                    npc.setExitTable(true);
                }
            }
        }

    }
}
