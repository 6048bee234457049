/*
 * Keeps this object at the offset from the main camera it had at Start, but only while
 * ConstInstance.dynamicMode is set. It follows the camera's position only, not its rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowCamera : MonoBehaviour
{
    Vector3 relative_position;
    Transform camera_transform;
    Transform _transform;


    public virtual void Start()
    {
        relative_position = Camera.main.gameObject.transform.position - this.gameObject.transform.position;
        camera_transform = Camera.main.gameObject.transform;
        _transform = this.gameObject.transform;
    }

    public virtual void Update()
    {
        if (ConstInstance.dynamicMode)
        {
            // The offset is measured once in Start, so moves made while dynamicMode is off do not
            // change it.
            _transform.position = camera_transform.position - relative_position;
        }
    }
}
