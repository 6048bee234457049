using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The mission NPCs beyond the standing riflemen and the hostage (LevelData.MODELLIST rows
	/// 7-17): shield bearer, civilian, kidnapper and the hostage it holds, motorcycle with rider
	/// and gunner, helicopters (with their fly-path dummy and its clips), the VIP, the deer; and
	/// the waypoints of the maps where they come (walking paths, lanes across the field, roof
	/// lifts), plus the VIP's points.
	/// </summary>
	public static partial class Scenes
	{
		static void RegisterEnemies()
		{
			Npc("enemy_shield", () => Shield(Enemy("enemy_shield")));
			Npc("civilian_01", () => Hostage("civilian_01"));
			Npc("enemy_kidnapper", () => Enemy("enemy_kidnapper"));
			Npc("hostage_02", () => Narrow(Hostage("hostage_02"), 0.8f));
			Npc("motorcycle_01", () => Motorcycle());
			Npc("enemy_rider", () => Narrow(Enemy("enemy_rider"), 0.8f));
			Npc("enemy_gunner", () => Narrow(Enemy("enemy_gunner"), 0.8f));
			Npc("helicopter_01", () => Helicopter("helicopter_01"));
			Npc("helicopter_boss", () => Helicopter("helicopter_boss"));
			Npc("hostage_01_vip", () => Vip());
			Npc("animal_deer", () => Narrow(Enemy("animal_deer"), 1.2f));
			for (int m = 1; m < LevelResourceLoader.level_name.Length; m++)
			{
				foreach (string[] level in LevelResourceLoader.level_name[m])
				{
					if (level[1] != "_Escort") continue;
					string points = "Prefab/Scenes/GameLevel/VIPPoints_" + level[0];
					EngineLoop.RegisterPrefab(points, () => VipPoints(points));
				}
			}
		}

		static void Npc(string name, Func<GameObject> build)
		{
			EngineLoop.RegisterPrefab("Prefab/npc/" + name, build);
		}

		/// <summary>
		/// Narrower hit boxes (a deer's and a held hostage's head lower), so that two bodies side
		/// by side, or one held before another, are told apart.
		/// </summary>
		static GameObject Narrow(GameObject go, float width)
		{
			ModelBodyAnimator body = go.GetComponent<ModelBodyAnimator>();
			BoxCollider box = (BoxCollider)body.hitCollider;
			box.size = new Vector3(width, box.size.y, box.size.z);
			BoxCollider head = body.headObj.GetComponent<BoxCollider>();
			head.size = new Vector3(width, width, head.size.z);
			if (go.name.StartsWith("animal")) body.headObj.transform.localPosition = new Vector3(0f, 1.6f, 0f);
			else if (go.name.StartsWith("hostage")) body.headObj.transform.localPosition = new Vector3(0f, 2.1f, 0f);
			return go;
		}

		/// <summary>
		/// A shield before the body: a metal plate (its own tag, by its ColliderSet) that stops a
		/// shot as cover does (Floor layer); above it the head can be hit.
		/// </summary>
		static GameObject Shield(GameObject go)
		{
			GameObject shield = Obj("Shield", go.transform);
			shield.transform.localPosition = new Vector3(0f, 1f, 0.6f);
			shield.tag = "Tag_Metal";
			shield.layer = LayerMask.NameToLayer("Floor");
			shield.AddComponent<BoxCollider>().size = new Vector3(2.6f, 2f, 0.2f);
			shield.AddComponent<ColliderSet>().myScriptTF = shield.transform;
			return go;
		}

		/// <summary>A motorcycle: a metal body; the rider sits on its right-hand dummy, the gunner behind on the left.</summary>
		static GameObject Motorcycle()
		{
			GameObject go = Narrow(Enemy("motorcycle_01"), 1f);
			go.tag = "Tag_Metal";
			ModelBodyAnimator body = go.GetComponent<ModelBodyAnimator>();
			body.rHandObj.weaponObj.dummy.localPosition = new Vector3(0f, 0.5f, 0.8f);
			body.lHandObj.weaponObj.dummy.localPosition = new Vector3(0f, 0.5f, -0.8f);
			return go;
		}

		/// <summary>
		/// A helicopter: a metal body and its fly-path dummy (tag Tag_FlyPathDummy) whose child
		/// carries the path clips by the names that AI_HELICOPTER_BASE plays.
		/// </summary>
		static GameObject Helicopter(string name)
		{
			GameObject go = Enemy(name);
			go.tag = "Tag_Metal";
			GameObject dummy = Obj("FlyPath", go.transform);
			dummy.tag = "Tag_FlyPathDummy";
			Animation path = Obj("Path", dummy.transform).AddComponent<Animation>();
			string[] clips =
			{
				"in_l", "in_r", "out_l", "out_r", "attack_fly_l", "attack_fly_r", "die_l", "die_r",
				"move_l to r_1", "move_l to r_2", "move_r to l_1", "move_r to l_2", "move_t to b_1", "move_t to b_2",
				"move_b to t_1", "move_b to t_2", "move_lt to rb_1", "move_lt to rb_2", "move_rt to lb_1",
				"move_lb to rt_1", "move_lb to rt_2", "move_rb to lt_1", "move_rb to lt_2"
			};
			foreach (string clip in clips) path.AddClip(Placeholder<AnimationClip>(clip), clip);
			path.clip = Placeholder<AnimationClip>("Take 001");
			path.playAutomatically = false;
			return go;
		}

		/// <summary>The VIP of an escort: a hostage body with its AI, placed before the riflemen.</summary>
		static GameObject Vip()
		{
			GameObject go = Hostage("hostage_01_vip");
			go.transform.position = new Vector3(10f, 0f, 8f);
			go.AddComponent<AIAnimation_Hostage>();
			go.AddComponent<AI_VIP>();
			return go;
		}

		/// <summary>Where the VIP comes in, its walking bounds, and where it escapes and leaves (AI_VIP finds them by tag).</summary>
		static GameObject VipPoints(string name)
		{
			GameObject go = Obj(name.Substring(name.LastIndexOf('/') + 1));
			string[] tags = { "Vip_Start_Point", "Vip_Left_Bound", "Vip_Right_Bound", "Vip_Escapt_Point", "Vip_Exit_Point" };
			float[] x = { 10f, 5f, -5f, -25f, -33f };
			for (int i = 0; i < tags.Length; i++)
			{
				GameObject p = Obj(tags[i], go.transform);
				p.tag = tags[i];
				p.transform.position = new Vector3(x[i], 0f, 8f);
			}
			return go;
		}

		// ---- waypoints ----------------------------------------------------------------------

		/// <summary>
		/// The waypoints of the maps that hold more than standing spots; false for the others.
		/// On the maps where the camera moves on, the points follow it (Follow_Camera), and the
		/// waypoint detector lists them (WayPointColliderDetect).
		/// </summary>
		static bool MorePoints(GameObject go)
		{
			switch (go.name)
			{
				case "EnemyPoints_Dust_Static_002_Campaign":
					// Mission 2-2's standing spots, and from sub level 5 (1-5) the walking paths.
					StandingSpots(go.transform);
					WalkingPaths(go.transform, 4);
					return true;
				case "EnemyPoints_Dust_Move_001_Assault":
					Lanes(go.transform, (int)EnemyAI_Type.RUNNING_ATTACK);
					Follow(go);
					return true;
				case "EnemyPoints_Port_Static_002_Campaign":
					StandingSpots(go.transform);
					Lifts(go.transform);
					return true;
				case "EnemyPoints_Jungle_Static_011_Hunting":
					Lanes(go.transform, 0);
					return true;
				case "EnemyPoints_Jungle_Move_001_Escort":
					StandingSpots(go.transform);
					Follow(go);
					return true;
			}
			return false;
		}

		static void Follow(GameObject go)
		{
			foreach (EnemyWayPoint point in go.GetComponentsInChildren<EnemyWayPoint>()) point.Follow_Camera = true;
			go.AddComponent<WayPointColliderDetect>();
		}

		/// <summary>One path per spot: the NPC stands up there and fights (AWAKE, a shield bearer too).</summary>
		static void StandingSpots(Transform parent)
		{
			for (int i = 0; i < SpotX.Length; i++)
			{
				EnemyWayPoint start = WayPoint(parent, i + 1, 0, new Vector3(SpotX[i], 0f, SpotDepth));
				start.flags_NpcType = (int)NPC_TYPE.ENEMY;
				start.flags_AI_Type = (int)EnemyAI_Type.AWAKE;
				start.flags_AI_Type_Shield = (int)EnemyAI_Type_Shield.AWAKE;
				WayPoint(parent, i + 1, 1, new Vector3(SpotX[i] < 0 ? -20f : 20f, 0f, SpotDepth)).Exit_Point = true;
			}
		}

		/// <summary>
		/// Walking paths (point kind 2, from the given sub level on): in from the side (step 0)
		/// to a spot where the NPC stops to fight (step 1), and back out (step 2, the exit).
		/// </summary>
		static void WalkingPaths(Transform parent, int enableLevel)
		{
			for (int i = 0; i < SpotX.Length; i++)
			{
				float side = SpotX[i] < 0 ? -20f : 20f;
				EnemyWayPoint start = WayPoint(parent, 11 + i, 0, new Vector3(side, 0f, SpotDepth));
				start.flags_NpcType = (int)NPC_TYPE.LASER_SHIELD;
				start.flags_AI_Type = (int)EnemyAI_Type.MOVING;
				start.flags_AI_Type_Shield = (int)EnemyAI_Type_Shield.MOVING;
				EnemyWayPoint spot = WayPoint(parent, 11 + i, 1, new Vector3(SpotX[i], 0f, SpotDepth));
				spot.flag_Dodge_Setting = EnemyWayPoint.DODGE_SETTING_NONE;
				EnemyWayPoint exit = WayPoint(parent, 11 + i, 2, new Vector3(side, 0f, SpotDepth));
				exit.Exit_Point = true;
				start.enableLevel = spot.enableLevel = exit.enableLevel = enableLevel;
			}
		}

		/// <summary>
		/// Lanes across the field (point kind 1), from one side to the other (by turns leftwards
		/// and rightwards, at depths 10 to 14.5): runners fire while crossing, a motorcycle rides
		/// to the far end and back, a deer runs across.
		/// </summary>
		static void Lanes(Transform parent, int aiType)
		{
			for (int i = 0; i < 4; i++)
			{
				float from = i % 2 == 0 ? -20f : 20f;
				float z = 10f + 1.5f * i;
				EnemyWayPoint start = WayPoint(parent, i + 1, 0, new Vector3(from, 0f, z));
				start.flags_NpcType = (int)NPC_TYPE.ENEMY;
				start.flags_AI_Type = aiType;
				WayPoint(parent, i + 1, 1, new Vector3(-from, 0f, z)).flag_Dodge_Setting = EnemyWayPoint.DODGE_SETTING_NONE;
			}
		}

		/// <summary>
		/// Lifts on the roofs behind the spots and between them (point kind 2): from behind the
		/// parapet (step 0, 2.5 high) up to the roof's edge (step 1, 5 high). A kidnapper rises
		/// there; a helicopter comes in at the lift's foot.
		/// </summary>
		static void Lifts(Transform parent)
		{
			float[] x = { -4f, 0f, 4f };
			for (int i = 0; i < x.Length; i++)
			{
				EnemyWayPoint start = WayPoint(parent, 11 + i, 0, new Vector3(x[i], 2.5f, SpotDepth + 2f));
				start.flags_NpcType = (int)NPC_TYPE.LASER_SHIELD;
				start.flags_AI_Type = (int)EnemyAI_Type.LIFT;
				start.flags_AI_Type_Shield = (int)EnemyAI_Type_Shield.LIFT;
				WayPoint(parent, 11 + i, 1, new Vector3(x[i], 5f, SpotDepth + 2f));
			}
		}
	}
}
