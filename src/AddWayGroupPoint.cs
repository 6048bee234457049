/*
 * Editor context-menu tools that reorganise enemy waypoints in the scene. GenerateWayGroupPoint
 * puts each waypoint group under a new copy of groupPoint. unGroupPoint moves waypoints back up
 * out of such groups. setTrigger turns waypoint colliders into triggers. Each tool first rebuilds
 * the shared waypoint lists on EnemyWayPoint.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class AddWayGroupPoint : MonoBehaviour
{

    public GameObject groupPoint;


    [ContextMenu("GenerateWayGroupPoint")]
    public virtual void GenerateWayGroupPoint()
    {
        EnemyWayPoint.RebuildWaypointList();
        GameObject FatherObj = null;
        String FatherObjName = null;
        EnemyWayPoint FatherPoint = null;
        // Nothing happens without a groupPoint object assigned.
        if (((bool)groupPoint))
        {
            foreach (object key in EnemyWayPoint.waypointHashtable.Keys)
            {
                // The first waypoint stored under a key decides where the whole group goes.
                FatherPoint = (EnemyWayPoint.waypointHashtable[key] as UnityScript.Lang.Array)[0] as EnemyWayPoint;

                if ((bool)FatherPoint)
                {
                    FatherObjName = FatherPoint.transform.parent.name;
                    // Only groups sitting directly under a parent named "Fixed" or "FollowCamera"
                    // are wrapped, so groups that were already wrapped are skipped.
                    if (FatherObjName == "Fixed" || FatherObjName == "FollowCamera")
                    {
                        FatherObj = (GameObject)(Instantiate(groupPoint));
                        FatherObj.transform.parent = FatherPoint.transform.parent;
                        FatherObj.transform.position = Vector3.zero;

                        foreach (EnemyWayPoint follower in (IEnumerable)EnemyWayPoint.waypointHashtable[key])
                        {
                            follower.transform.parent = FatherObj.transform;
                            if (follower.stepID == 0)
                            {
                                // The group is named after its step-0 waypoint: note "A" with
                                // pointID 7 gives "A_0007".
                                FatherObj.name = follower.note + "_" + String.Format("{0:0000}", follower.pointID);
                            }
                        }
                    }
                }
            }
        }
    }

    [ContextMenu("unGroupPoint")]
    public virtual void unGroupPoint()
    {
        EnemyWayPoint.RebuildWaypointList();
        string objName = null;
        foreach (EnemyWayPoint waypoint in EnemyWayPoint.waypoints)
        {
            objName = waypoint.transform.parent.name;
            // Parents named "Fixed" or "FollowCamera", or containing "sort", are kept. Any other
            // parent is treated as a group wrapper.
            if (objName != "Fixed" && objName != "FollowCamera" && !objName.Contains("sort"))
            {
                Transform GrandFather = waypoint.transform.parent;
                waypoint.transform.parent = GrandFather.parent;
                if (GrandFather.childCount == 0)
                {
                    // The wrapper is destroyed only once its last waypoint has moved out.
                    DestroyImmediate(GrandFather.gameObject, true);
                }
            }
        }
    }

    [ContextMenu("setTrigger")]
    public virtual void setTrigger()
    {
        EnemyWayPoint.RebuildWaypointList();
        foreach (EnemyWayPoint waypoint in EnemyWayPoint.waypoints)
        {
            if ((bool)waypoint.collider)
            {
                waypoint.collider.isTrigger = true;
            }
        }
    }
}
