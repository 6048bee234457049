/*
 * Keeps the scene's enemy waypoints in static tables. Points are grouped into routes by pointID
 * and ordered within a route by stepID, and routes are matched to the NPC entries of the current
 * level data. RebuildWaypointList (or its single-NPC overload) must run first: it scans the scene
 * into waypoints, fills waypointHashtable with the points allowed at
 * ConstInstance.subLevelSelectIndex, fills NpcIDHashtable and refreshes each point's connected
 * list. The Find, FindNext, FindEnd and isEndPoint queries read only waypointHashtable, so they
 * see old data until the next rebuild. A point can also be named by a packed index, pointID * 100
 * + stepID, which is the value NpcIDHashtable stores and Find(int) decodes.
 */
using UnityEngine;
using System;
using System.Collections;
using Array = UnityScript.Lang.Array;

[System.Serializable]
[RequireComponent (typeof (FollowCamera))]
public class EnemyWayPoint : MonoBehaviour
{
	[NonSerialized]
	public static bool testMode = false;

	/// <summary>
	/// Every other point with the same pointID, at any step; set by RecalculateConnectedWaypoints.
	/// </summary>
	[HideInInspector]
	public Array connected = new Array();
	/// <summary>
	/// Distances to the matching entries of connected; written only in debug builds.
	/// </summary>
	[HideInInspector]
	public float[] distance = null;
	[HideInInspector]
	public int nextPointID = new int();
	public int pointID  = new int();
	public int stepID  = new int();
	public string note = null;
	public int flags_NpcType = new int();

	public int flags_AI_Type = new int();
	[HideInInspector]
	public int flags_used_AI_Type = new int();

	public int flags_AI_Type_Shield = new int();
	[HideInInspector]
	public int flags_used_AI_Type_Shield = new int();

	public bool Follow_Camera = false;
	public bool TwoWay_Support = new bool();
	[HideInInspector]
	public int TwoWay_Support_matchPoint = new int();

	public bool Exit_Point = new bool();
	public int flag_Dodge_Setting = new int();
	[NonSerialized]
	public static int DODGE_SETTING_TURN_POINT = new int();
	public float randomRange = 2f;
    public float randomRangeY = 2f;
	public int flags_Restrict_Action = new int();
	public int flags_enabled_StarterArea = new int();
	public float shiftHeight = new float();
	public int enableLevel = new int();

	[NonSerialized]
	public static Array waypoints = new Array();
	[NonSerialized]
	public static Hashtable waypointHashtable = new Hashtable();
	[NonSerialized]
	public static Hashtable NpcIDHashtable = new Hashtable();
	[NonSerialized]
	public static int DODGE_SETTING_NONE = 1;
	[NonSerialized]
	public static int DODGE_SETTING_DODGE = 2;
	[NonSerialized]
	public static int DODGE_SETTING_SHIFT_DEFENCE = 3;

	[ContextMenu ("Update Waypoints")]
	public virtual void UpdateWaypoints ()
	{
		getAllPoints (true);
		RebuildWaypointList ();
	}

	[ContextMenu ("GenerateWayPointName")]
	public virtual void GenerateWayPointName ()
	{
		getAllPoints (true);
		RebuildWaypointList ();
		// Each object is renamed from its IDs, for example pointID 12, stepID 3, note "a" gives
		// "0012-3_a"; {0:0000} pads the pointID to four digits.
		foreach (EnemyWayPoint point  in waypoints) {
			Transform mytransform = point.gameObject.transform;
			mytransform.name = String.Format ("{0:0000}", point.pointID) + "-" + point.stepID + "_" + point.note;
		}
	}

	[ContextMenu ("getNextPointID")]
	public virtual void getNextPointID ()
	{
		getAllPoints (true);
		RebuildWaypointList ();
		nextPointID = 0;
		// Ends one above the highest pointID in the scene, for example IDs 3 and 7 give 8; an
		// empty scene gives 0.
		foreach (EnemyWayPoint point  in waypoints) {
			if (point.pointID >= nextPointID) {
				nextPointID = point.pointID + 1;
			}
		}
	}

	public virtual void Awake ()
	{
	}

	public virtual void OnDrawGizmos ()
	{
		Gizmos.DrawIcon (transform.position, "Waypoint.tif");
	}

	public virtual void OnDrawGizmosSelected ()
	{
		// Lets the editor draw links before anything has built the tables.
		if (waypoints.length == 0 && !Application.isPlaying) {
			RebuildWaypointList ();
		}
		// Layer mask with every layer except 24, so colliders on layer 24 do not block the line
		// test.
		var mask = (int)(0x01 << 24);
		mask = ~mask;
		foreach (EnemyWayPoint wp  in connected) {
			// Only direct neighbours are drawn. A red line means something blocks the line, green
			// leads to the next step and yellow to the previous one.
			if (wp.stepID == (stepID + 1) || wp.stepID == (stepID - 1)) {
				if (Physics.Linecast (transform.position, wp.transform.position, mask)) {
					Gizmos.color = Color.red;
					Gizmos.DrawLine (transform.position, wp.transform.position);
				} else {
					Gizmos.color = wp.stepID != (stepID + 1) ? Color.yellow : Color.green;
					Gizmos.DrawLine (transform.position, wp.transform.position);
				}
			}
		}
	}

	//指定したpointIDの同じステップ内の次のstepID取得する
	public static int FindNextID (int pointID, int stepID)
	{
		return FindNextID (pointID, stepID, false);
	}

	public static int FindNextID (int pointID, int stepID, bool reverse)
	{
		return FindNext (pointID, stepID, reverse).stepID;
	}

	//指定したpointIDの同じステップ内の次のstepID取得し、取得できない場合はそのステップの端点を返す
	public static EnemyWayPoint FindNext (int pointID, int stepID)
	{
		return FindNext (pointID, stepID, false, false);
	}

	//指定したpointIDの同じステップ内の次のstepID取得し、取得できない場合はそのステップの端点を返す
	public static EnemyWayPoint FindNext (int pointID, int stepID, bool reverse)
	{
		return FindNext (pointID, stepID, reverse, false);
	}

	public static EnemyWayPoint FindNext (int pointID, int stepID, bool reverse, bool continueFind)
	{
		EnemyWayPoint point_Cached = null;
		// Sentinel bounds: going forward it looks for the smallest step above stepID and below 99,
		// and going back for the largest step below stepID and above -1.
		int stepID_Cache = reverse == false ? 99 : -1;
		EnemyWayPoint p;
		if (waypointHashtable.Contains (pointID)) {
			foreach (EnemyWayPoint point  in (Array)waypointHashtable[pointID]) {
				if (reverse == true ? point.stepID < stepID && point.stepID > stepID_Cache : point.stepID > stepID && point.stepID < stepID_Cache) {
					stepID_Cache = point.stepID;
					point_Cached = point;
				}
			}
			// Still at the sentinel means no step lay in that direction. With continueFind it
			// searches once the other way; without it, going forward wraps to step 0 and going
			// back jumps to the route's end. For example, with steps 0, 1, 2 and 5, forward from 2
			// gives 5 and forward from 5 gives step 0.
			if (stepID_Cache == (reverse == false ? 99 : -1)) {
				// continueFind true call next FindNext
				p = continueFind ? FindNext (pointID, stepID, !reverse, false) : (reverse == false ? Find (pointID, 0) : FindEnd (pointID));
				return p;
			}
		}
		// An unknown pointID falls through to here and returns null.
		p = point_Cached;
		return p;
	}

	// pointIDにあるEnemyWayPointの終点を返す
	public static EnemyWayPoint FindEnd (int pointID)
	{
		return FindEnd (pointID, false);
	}

	// pointIDにあるEnemyWayPointの終点を返す
	public static EnemyWayPoint FindEnd (int pointID, bool reverse)
	{
		EnemyWayPoint p;
		if (reverse == true) {
			p = Find (pointID, 0);
		} else {
			EnemyWayPoint point_Cached = null;
			// Only steps above 0 can be picked, so a route whose only point is step 0 returns
			// null.
			int stepID_Cache = 0;
			if (waypointHashtable.Contains (pointID)) {
				foreach (EnemyWayPoint point  in (Array)waypointHashtable[pointID]) {
					if (point.stepID > stepID_Cache) {
						stepID_Cache = point.stepID;
						point_Cached = point;
					}
				}
			}
			p = point_Cached;
		}
		return p;
	}

	//pointIDとstepIDからEnemyWayPointを取得
	public static EnemyWayPoint Find (int pointIdx)
	{
		// For example, 1203 decodes to pointID 12, stepID 3.
		return Find (getPointID (pointIdx), getStepID (pointIdx));
	}

	public static EnemyWayPoint Find (int pointID, int stepID)
	{
		EnemyWayPoint p = null;
		if (waypointHashtable.Contains (pointID)) {
			foreach (EnemyWayPoint point  in (Array)waypointHashtable[pointID]) {
				if (point.stepID == stepID) {
					p = point;
					break;
				}
			}
		}
		return p;
	}

	// stepIDがpointIDの終端かどうかチェックする
	public static bool isEndPoint (int pointID, int stepID)
	{
		return isEndPoint (pointID, stepID, false);
	}

	public static bool isEndPoint (int pointID, int stepID, bool reverse)
	{
		bool p;
		if (reverse == true) {
			// Going back, only step 0 ends the route.
			p = stepID == 0;
		} else {
			// Stays true for an unknown pointID or when no point in the route has a higher step.
			p = true;
			if (waypointHashtable.Contains (pointID)) {
				foreach (EnemyWayPoint point  in (Array)waypointHashtable[pointID]) {
					if (point.stepID > stepID) {
						p = false;
						break;
					}
				}
			}
		}
		return p;
	}

	public static void RebuildWaypointList ()
	{
		getAllPoints (false);
		buildWaypointHashtable ();
		buildNpcIDHashtable ();
		showWaypointHashtable ();
		showNpcIDHashtable ();
		doRecalculateConnectedWaypoints ();
	}

	public static void RebuildWaypointList (int NpcIdx)
	{
		// The full scan feeds the route table, and then waypoints is replaced by the set from
		// WayPointColliderDetect.
		getAllPoints (true);
		buildWaypointHashtable ();
		waypoints = WayPointColliderDetect.getColliderWayPoints ();
		Hashtable buf = new Hashtable ();
		foreach (EnemyWayPoint point  in waypoints) {
			if (point.enableLevel > ConstInstance.subLevelSelectIndex)
				continue;
			// Keeps a route only if one of its allowed points is in the collider set. The kept
			// value is the whole route Array from the full table, so all of its steps remain
			// findable.
			if (!buf.Contains (point.pointID)) {
				buf.Add (point.pointID, waypointHashtable[point.pointID]);
			}
		}
		waypointHashtable = buf;
		NpcIDHashtable.Clear ();
		foreach (EnemyWayPoint point  in waypoints) {
			if (!waypointHashtable.Contains (point.pointID))
				continue;
			if (point.enableLevel > ConstInstance.subLevelSelectIndex)
				continue;
			// Passing null makes checkNpc load the level data itself, and only this one NPC index
			// is matched.
			checkNpc (null, NpcIdx, point);
		}
		showWaypointHashtable ();
		showNpcIDHashtable ();
		doRecalculateConnectedWaypoints ();
	}

	public static int getCurrentAvailablePoints ()
	{
		getAllPoints (true);
		buildWaypointHashtable ();
		waypoints = WayPointColliderDetect.getColliderWayPoints ();
		Hashtable buf = new Hashtable ();
		foreach (EnemyWayPoint point  in waypoints) {
			if (point.enableLevel > ConstInstance.subLevelSelectIndex)
				continue;
			if (!buf.Contains (point.pointID)) {
				buf.Add (point.pointID, waypointHashtable[point.pointID]);
			}
		}
		waypointHashtable = buf;
		// The number of routes, not of points.
		return waypointHashtable.Count;
	}

	public static void getAllPoints (bool reset)
	{
		// Reuses the cached scan unless it is empty or reset is requested.
		if (waypoints.length == 0 || reset) {
			object found = UnityEngine.Object.FindObjectsOfType (typeof(EnemyWayPoint));
			waypoints = new Array ((object[])((EnemyWayPoint[])found));
		}
	}

	public static void buildWaypointHashtable ()
	{
		waypointHashtable.Clear ();
		foreach (EnemyWayPoint point  in waypoints) {
			if (point.enableLevel > ConstInstance.subLevelSelectIndex)
				continue;
			if (!waypointHashtable.Contains (point.pointID)) {
				waypointHashtable.Add (point.pointID, new Array ());
			}
			// A duplicate only logs an error in debug builds and is still added, so Find returns
			// whichever copy comes first.
			if (UnityEngine.Debug.isDebugBuild) {
				foreach (EnemyWayPoint p  in (Array)waypointHashtable[point.pointID]) {
					if (p.stepID == point.stepID) {
						UnityEngine.Debug.LogError (point.name + " >> point's pointID or stepID is duplicated !");
					}
				}
			}
			(waypointHashtable[point.pointID] as Array).Add (point);
		}
	}

	public static void buildNpcIDHashtable ()
	{
		NpcIDHashtable.Clear ();
		int[] current_level_data = null;
		current_level_data = LevelData.getLevelData ();
		foreach (EnemyWayPoint point  in waypoints) {
			if (!waypointHashtable.Contains (point.pointID))
				continue;
			if (point.enableLevel > ConstInstance.subLevelSelectIndex)
				continue;
			// Every point is tried against each NPC index from 0 up to the value at index 12 of
			// the level data.
			for (int i = 0; i < current_level_data[12]; i++) {
				checkNpc (current_level_data, i, point);
			}
		}
	}

	public static void checkNpc (int[] current_level_data, int NpcIdx, EnemyWayPoint point)
	{
		if (current_level_data == null) {
			current_level_data = LevelData.getLevelData ();
		}
		// this NpcIdx mean's Array-Index in current_level_data
		int NpcPointKind = (int)LevelData.getNpcPointKind (current_level_data, NpcIdx);
		if (NpcPointKind == (int)NPC_TYPE.NULL) {
			// do nothing
		} else {
			Array NpcPointType = filterNpcType (NpcPointKind);
			Array pointNpcType = null;
			// When the point is the last step of its route, it and the route's step 0 are marked
			// two-way and get each other's packed index. A two-way flag that cannot be paired this
			// way is cleared, with an error in debug builds.
			if (point.TwoWay_Support) {
				if (point.stepID != 0 && isEndStepPoint (point)) { 
					EnemyWayPoint startPoint = Find (point.pointID, 0);
					startPoint.TwoWay_Support = true;
					startPoint.TwoWay_Support_matchPoint = getPointIdx (point);
					point.TwoWay_Support_matchPoint = getPointIdx (startPoint);
				} else if ((point.stepID == 0 && (FindEnd (point.pointID) == null || !FindEnd (point.pointID).TwoWay_Support)) || point.stepID != 0) { 
					if (UnityEngine.Debug.isDebugBuild) {
						UnityEngine.Debug.LogError (point.name + "-> cannot set TwoWay_Support to true!!!");
					}
					point.TwoWay_Support = false;
				}
			} else {
				// Without two-way support, only a route's step 0 can be given to an NPC.
				if (point.stepID != 0) {
					return;
				}
			}
			pointNpcType = filterNpcType (point.flags_NpcType);
			foreach (int npcType  in NpcPointType) {
				foreach (int pointType  in pointNpcType) {
					// A point type matches when all of its bits lie within one of the NPC's types.
					// The first match adds the point once and stops.
					if ((pointType & npcType) == pointType) { 
						if (!NpcIDHashtable.Contains (NpcIdx)) {
							NpcIDHashtable.Add (NpcIdx, new Array ());
						}
						(NpcIDHashtable[NpcIdx] as Array).Add (getPointIdx (point));
						return;
					}
				}
			}
		}
	}

	public static void showWaypointHashtable ()
	{
		if (UnityEngine.Debug.isDebugBuild) {
			foreach (object key  in waypointHashtable.Keys) {
			}
		}
	}

	public static void showNpcIDHashtable ()
	{
		if (UnityEngine.Debug.isDebugBuild) {
			foreach (object key  in NpcIDHashtable.Keys) {
				if (UnityEngine.Debug.isDebugBuild) {
					UnityEngine.Debug.Log ("NpcID=" + key + ", value=" + NpcIDHashtable[key]);
				}
			}
		}
	}

	public static void doRecalculateConnectedWaypoints ()
	{
		// Must follow the rebuild of waypoints, since each point scans that list for its route
		// mates.
		foreach (EnemyWayPoint point  in waypoints) {
			point.RecalculateConnectedWaypoints ();
		}
	}

	public static int getPointID (int pointIdx)
	{
		// Decoding assumes stepID stays in 0 to 99, for example 1203 gives pointID 12.
		return pointIdx / 100;
	}

	public static int getStepID (int pointIdx)
	{
		return pointIdx % 100;
	}

	public static int getPointIdx (EnemyWayPoint point)
	{
		// For example, pointID 12 and stepID 3 give 1203.
		return point.pointID * 100 + point.stepID;
	}

	public static int getPointIdx (int pointID, int stepID)
	{
		return pointID * 100 + stepID;
	}

	public static Array filterNpcType (int NpcPointKind)
	{
		Array typeset = new Array ();
		int bitIdx;
		string[] NpcNames = Enum.GetNames (typeof(NPC_TYPE));
		for (int i = 0, j = NpcNames.Length; i < j; i++) {
			bitIdx = (int)Enum.Parse (typeof(NPC_TYPE), NpcNames[i]);
			// Splits a mask into the enum values whose bits are all set. For example, if the enum
			// held 1, 2 and 4, a mask of 5 gives [1, 4].
			if ((NpcPointKind & bitIdx) == bitIdx) {
				typeset.Add (bitIdx);
			}
		}
		return typeset;
	}

	public static Array filterAIType (int aiType)
	{
		return filterAIType (0, aiType);
	}

	public static Array filterAIType (int npc_Type, int aiType)
	{
		Array typeset = new Array ();
		int bitIdx;
		// npc_Type 0 uses EnemyAI_Type and LASER_SHIELD uses EnemyAI_Type_Shield; any other value
		// gives a null name list.
		string[] NpcNames = GetEnumNames (npc_Type);
		for (int i = 0, j = NpcNames.Length; i < j; i++) {
			bitIdx = ParseEnumNames (npc_Type, NpcNames[i]);
			if ((aiType & bitIdx) == bitIdx) {
				typeset.Add (bitIdx);
			}
		}
		return typeset;
	}

	public static string[] GetEnumNames (int npc_Type)
	{
		string[] NpcNames = null;
		int b = npc_Type;
		if (b == 0) {
			NpcNames = Enum.GetNames (typeof(EnemyAI_Type));
		} else {
			if (b == (int)NPC_TYPE.LASER_SHIELD) {
				NpcNames = Enum.GetNames (typeof(EnemyAI_Type_Shield));
			}
		}
		return NpcNames;
	}

	public static int ParseEnumNames (int npc_Type, string name)
	{
		int bitIdx;
		bitIdx = new int ();
		// Any other npc_Type leaves the result at 0.
		switch (npc_Type) {
		case 0:
			bitIdx = (int)Enum.Parse (typeof(EnemyAI_Type), name);
			break;
		case (int)NPC_TYPE.LASER_SHIELD:
			bitIdx = (int)Enum.Parse (typeof(EnemyAI_Type_Shield), name);
			break;
		}
		return bitIdx;
	}
	public static Array filterStarterType (int enabled_StarterArea)
	{
		Array typeset = new Array ();
		int bitIdx;
		string[] NpcNames = Enum.GetNames (typeof(StarterArea));
		for (int i = 0, j = NpcNames.Length; i < j; i++) {
			bitIdx = (int)Enum.Parse (typeof(StarterArea), NpcNames[i]);
			if ((enabled_StarterArea & bitIdx) == bitIdx) {
				typeset.Add (bitIdx);
			}
		}
		return typeset;
	}

	public virtual void RecalculateConnectedWaypoints ()
	{
		// The list is rebuilt from scratch, and distance is refreshed only in debug builds.
		connected = new Array ();
		foreach (EnemyWayPoint wp  in waypoints) {
			if (wp == this)
				continue;
			if (pointID == wp.pointID) {
				connected.Add (wp);
			}
		}
		if (UnityEngine.Debug.isDebugBuild) {
			distance = new float[connected.length];
			for (int i = 0; i < distance.Length; i++) {
				EnemyWayPoint wp = (EnemyWayPoint)connected[i];
				distance[i] = Vector3.Distance (transform.position, wp.transform.position);
			}
		}
	}

	public static void clear ()
	{
		// Empties the shared tables; the next Find calls return null until a rebuild.
		waypoints.Clear ();
		waypointHashtable.Clear ();
		NpcIDHashtable.Clear ();
	}

	public static bool isEndStepPoint (EnemyWayPoint point)
	{
		bool p = true;
		// Expects point.pointID to already be a key in waypointHashtable.
		foreach (EnemyWayPoint wp  in (Array)waypointHashtable[point.pointID]) {
			if (wp.stepID > point.stepID) {
				p = false;
				break;
			}
		}
		return p;
	}

}
