/*
 * Trigger areas that track which enemy waypoints currently overlap them. The results go into
 * static tables shared by all instances. getColliderWayPoints returns those waypoints plus the
 * camera-following starting points. An NPC entering an outside area is told to run away.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WayPointColliderDetect : MonoBehaviour
{
    public StarterArea starterArea;

    [NonSerialized]
    static object[][] enemyTypefilter = new object[][]{ 
		new object[]{
			EnemyAI_Type.MOVING,
			EnemyAI_Type.RUNNING_ATTACK,
			EnemyAI_Type.AWAKE,
			EnemyAI_Type_Shield.MOVING,
			EnemyAI_Type_Shield.AWAKE
		},
		new object[]{
			EnemyAI_Type.MOVING,
			EnemyAI_Type.RUNNING_ATTACK,
			EnemyAI_Type_Shield.MOVING
		},
		new object[]{
			EnemyAI_Type.LIFT,
			EnemyAI_Type.MOVING,
			EnemyAI_Type.RUNNING_ATTACK,
			EnemyAI_Type_Shield.LIFT,
			EnemyAI_Type_Shield.MOVING
		},
		new object[]{
			EnemyAI_Type.MOVING,
			EnemyAI_Type.RUNNING_ATTACK,
			EnemyAI_Type_Shield.MOVING
		},
		new object[]{
			EnemyAI_Type.MOVING,
			EnemyAI_Type.RUNNING_ATTACK,
			EnemyAI_Type_Shield.MOVING
		}
	};
	// Initialization
	[NonSerialized]
    static UnityScript.Lang.Array followPoints;
    /// <summary>
    /// Shared across instances: the camera-following waypoints found in Awake.
    /// </summary>
    [NonSerialized]
    static Hashtable detectColliders;  //<waypoint_name,Waypoint>
    [NonSerialized]
    static Hashtable detectColliderCount;  //<waypoint_name,count>

    //used in awake
    public virtual void Awake()
    {
        // Each instance's Awake replaces all three shared collections, so entries recorded before
        // the last Awake are dropped.
        followPoints = new UnityScript.Lang.Array();
        detectColliders = new Hashtable();  //<waypoint_name,Waypoint>
        detectColliderCount = new Hashtable();  //<waypoint_name,count>
        if (followPoints.length == 0)
        {
            FollowCamera[] followCameras = (FollowCamera[])UnityEngine.Object.FindObjectsOfType(typeof(FollowCamera));
            EnemyWayPoint point;
            foreach (FollowCamera camera in followCameras)
            {
                point = (EnemyWayPoint)(EnemyWayPoint)camera.gameObject.GetComponent(typeof(EnemyWayPoint)) as EnemyWayPoint;
                if (camera.enabled)
                {
                    // Only enabled FollowCamera components are used, and of those only step-0 or
                    // two-way waypoints.
                    if (point.stepID == 0 || (point.TwoWay_Support))
                    {
                        followPoints.Add(point);
                    }
                }
            }
        }
    }

    public static UnityScript.Lang.Array getColliderWayPoints()
    {
        // Camera-following points are always included, whatever area they are in, followed by
        // every waypoint currently counted as overlapping.
        UnityScript.Lang.Array result = new UnityScript.Lang.Array((IEnumerable)followPoints);
        foreach (string name in detectColliders.Keys)
        {
            result.Add(detectColliders[name]);
        }
        return result;
    }

    public virtual  Boolean checkFilter(EnemyWayPoint enemyWayPoint, int areaIndex)
    {
        if (enemyWayPoint.stepID != 0 && !enemyWayPoint.TwoWay_Support)
        {
            return false;
        }
        // A waypoint passes only if this area's index appears in the list that filterStarterType
        // builds from its flags.
        UnityScript.Lang.Array starterList = (UnityScript.Lang.Array)EnemyWayPoint.filterStarterType(enemyWayPoint.flags_enabled_StarterArea);
        foreach (int i in starterList)
        {
            if ((int)areaIndex == i)
            {
                return true;
            }
        }
        return false;
    }
    
    public virtual  void checkCollider(Collider other, Boolean add)
    {
        EnemyWayPoint enemyWayPoint = (EnemyWayPoint)(EnemyWayPoint)other.gameObject.GetComponent(typeof(EnemyWayPoint)) as EnemyWayPoint;
        if (enemyWayPoint == null)
        {
            return;
        }

        if (checkFilter(enemyWayPoint, (int)starterArea))
        {
            // create or count collider
            int colliderCount;
            // Overlaps are counted per collider name: two enters and one exit leave a count of 1,
            // and the second exit removes the entry. The tables are static, so enters from
            // different areas add to the same count.
            if (add)
            {
                // add collider
                if (!detectColliders.Contains(other.name))
                {
                    // Waypoints that share a name share one entry, which keeps the first waypoint
                    // stored.
                    detectColliders.Add(other.name, enemyWayPoint);
                    detectColliderCount.Add(other.name, 1);
                }
                else
                {
                    colliderCount = (int)detectColliderCount[other.name];
                    colliderCount++;
                    detectColliderCount[other.name] = colliderCount;
                }
            }
            else if (detectColliders.Contains(other.name))
            {
                //remove collider
                colliderCount = (int)detectColliderCount[other.name];
                if (colliderCount > 1)
                {
                    colliderCount--;
                    detectColliderCount[other.name] = colliderCount;
                }
                else
                {
                    detectColliders.Remove(other.name);
                    detectColliderCount.Remove(other.name);
                }
            }
        }
    }
        
    public virtual void OnTriggerEnter(Collider other)
    {

        if (other.tag == "WayPoint")
        {
            checkCollider(other, true);
        }
        else if (other.tag == "NPC")
        {
            // Only the outside-left and outside-right areas make an entering NPC run away. The AI
            // is looked up on the collider's parent.
            if (starterArea == StarterArea.Outside_Left || starterArea == StarterArea.Outside_Right)
            {
                AI_ENEMY_BASE _ai = (AI_ENEMY_BASE)(AI_ENEMY_BASE)other.transform.parent.gameObject.GetComponent(typeof(AI_ENEMY_BASE)) as AI_ENEMY_BASE;

                if ((bool)_ai)
                {
                    _ai.do_RUNAWAY();
                    if (UnityEngine.Debug.isDebugBuild)
                        UnityEngine.Debug.Log(Time.frameCount + "->" + other.transform.parent.name + " OnTriggerEnter " + this.name);
                }
            }
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Exits are tracked only for waypoints, not for NPCs.
        if (other.tag == "WayPoint")
        {
            checkCollider(other, false);
        }
    }


}
