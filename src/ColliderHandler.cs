/*
 * Reads the horizontal FOV when the scene starts. If it differs from base_hFOV, it rotates all
 * four assigned collider objects about z by half the difference. Unlike ColliderAngleAdjust, the
 * FOV is read again for each instance.
 */
using System;
using UnityEngine;
[Serializable]
public class ColliderHandler : MonoBehaviour
{
    public GameObject inside_left;
    public GameObject inside_right;
    public  GameObject outside_left;
    public GameObject outside_right;

    public float base_hFOV = 31.7922f;
    private float current_hFOV;


    public virtual void Start()
    {
        current_hFOV = Util.getHFOV();
        if (current_hFOV != base_hFOV)
        {
            float deltaRotate = (current_hFOV - base_hFOV) / 2;

            // All four objects turn by the same angle, left and right alike.
            inside_left.transform.Rotate(0, 0, deltaRotate);
            outside_left.transform.Rotate(0, 0, deltaRotate);

            inside_right.transform.Rotate(0, 0, deltaRotate);
            outside_right.transform.Rotate(0, 0, deltaRotate);
   
        }
    }

    public virtual void Update()
    {

    }


}
