/*
 * Rotates this object about z to make up for the current horizontal field of view. The FOV value
 * is read once and kept in a static field shared by every instance.
 */
using System;
using UnityEngine;
[Serializable]
public class ColliderAngleAdjust : MonoBehaviour
{
    [NonSerialized]
    private static float current_hFOV;
    [NonSerialized]
    private static float base_hFOV = 31.7922f;

    public virtual void Start()
    {

        if (current_hFOV == 0)
        {
            current_hFOV = Util.getHFOV();
        }
        if (current_hFOV != base_hFOV)
        {
            // Half the FOV difference is used: a horizontal FOV of 35.7922 gives
            // (35.7922-31.7922)/2 = 2 degrees.
            float deltaRotate = (current_hFOV - base_hFOV) / 2;

            transform.Rotate(0, 0, deltaRotate);
        }
    }
}
