/*
 * Aims the player by pointing it at a dummy target that follows touch input. The dummy starts at
 * the player's local position, pushed to world depth deep_z. setDummyBound measures the world area
 * the screen covers at that depth. updateDummyPosition maps a touch into that area and turns the
 * player to face the dummy.
 */
using System;
using UnityEngine;

[Serializable]
public class LookAtControl : MonoBehaviour
{
    public Transform dummy;
    public Transform playerTransform;
    public float deep_z = -40.0f;
    public float mini_y = 0.3f;
    private Rect boundRect = new Rect(0, 0, 10, 10);
    private Vector3 originPosition;
    private float Dummy_Z;
    public virtual void Start()
    {
        // Without a player there is nothing to aim; setPlayerTransform runs this same setup later.
        if (playerTransform)
        {
            dummy.localPosition = playerTransform.localPosition;
            dummy.position = new Vector3(dummy.position.x, dummy.position.y, deep_z);
            originPosition = dummy.localPosition;
            setDummyBound();
        }

    }

    public virtual void setDummyBound()
    {
        Vector3 dummy_S = Camera.main.WorldToScreenPoint(dummy.position);
        // Keeps the dummy's distance from the camera, so the screen corners below are unprojected
        // at the same depth.
        Dummy_Z = dummy_S.z;

        Vector3 screenToWorld = Camera.main.ScreenToWorldPoint(new Vector3((float)Screen.width, 0, Dummy_Z));
        boundRect.x = screenToWorld.x;
        // The lower y limit is fixed at mini_y, not taken from the screen.
        boundRect.y = mini_y;

        screenToWorld = Camera.main.ScreenToWorldPoint(new Vector3(0, (float)Screen.height, Dummy_Z));
        //屏幕坐标系到世界坐标系需要进行2次转换/



        boundRect.width = screenToWorld.x - boundRect.x;
        boundRect.height = screenToWorld.y - boundRect.y;
        if (UnityEngine.Debug.isDebugBuild)
            UnityEngine.Debug.Log("setDummyBound() boundRect = " + boundRect);

    }

    //设置虚物体的位置，虚物体的位置就对应摄像机Y轴和Z轴反向后的位置
    public virtual void updateDummyPosition(Vector2 touchPosition)
    {
        if (playerTransform)
        {
            {
                // Touch x runs from 0 to the screen width and is mapped across the bound.
                // Mathf.Lerp clamps its fraction, so a touch at half the width lands at the middle
                // of the bound. The result is added to the starting x.
                float x = this.originPosition.x + Mathf.Lerp(this.boundRect.xMin, this.boundRect.xMax, touchPosition.x / Screen.width);
                Vector3 tempV3 = this.dummy.localPosition;
                tempV3.x = x;
                this.dummy.localPosition = tempV3;
                // Unlike x, y is set directly from the bound, without adding the starting
                // position.
                float y = Mathf.Lerp(this.boundRect.yMin, this.boundRect.yMax, touchPosition.y / Screen.height);
                tempV3 = this.dummy.localPosition;
                tempV3.y = y;
                this.dummy.localPosition = tempV3;
            }
            //玩家物体看向虚物体 所在位置的世界坐标//
            playerTransform.LookAt(dummy);
        }
    }

    public virtual void setPlayerTransform(Transform _tf)
    {
        // Only the first player sets up the dummy and its bound; a later player reuses them as
        // they are.
        if (playerTransform == null)
        {
            playerTransform = _tf;
            dummy.localPosition = playerTransform.localPosition;
            dummy.position = new Vector3(dummy.position.x, dummy.position.y, deep_z);
            originPosition = dummy.localPosition;
            setDummyBound();
        }
        else
        {
            playerTransform = _tf;
        }

    }
}
