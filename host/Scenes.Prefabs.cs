using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The player's prefabs that a game scene (mission or training) loads by path: the characters
	/// ("Prefab/npc/" + model name, made by GameControlBase.createPlayerModel) and the weapons
	/// ("prefab/weapons/" + prefab name, loaded by ModelBodyAnimator, createPlayerModel and
	/// ModelPlayer). They are the gun shop's preview builders (Scenes.GunShop.cs) with what play
	/// reads besides; registered after the scene groups, so the same paths give these.
	/// </summary>
	public static partial class Scenes
	{
		static void RegisterPlayerPrefabs()
		{
			for (int k = 0; k < 3; k++)
			{
				foreach (string[] item in LevelData.ItemFullData[k])
				{
					string name = item[LevelData.ITEM_PREFAB_NAME];
					if (k == 2) EngineLoop.RegisterPrefab("prefab/weapons/" + name, () => ThrowWeapon(name));
					else EngineLoop.RegisterPrefab("prefab/weapons/" + name, () => PlayerWeapon(name));
				}
			}
			for (int i = 0; i < LevelData.ItemFullData[3].Length; i++)
			{
				string name = LevelData.getCharacterData(i)[0];
				EngineLoop.RegisterPrefab("Prefab/npc/" + name, () => PlayerCharacter(name));
			}
			string[] explosions = { "explosion_grenade", "explosion_flash", "explosion_bomb" };
			for (int i = 0; i < explosions.Length; i++)
			{
				string name = explosions[i];
				BOOMKIND kind = (BOOMKIND)i;
				EngineLoop.RegisterPrefab("Prefab/particles/WeaponEffect/" + name, () => Explosion(name, kind));
				EngineLoop.RegisterPrefab("Prefab/particles/WeaponEffect/" + name + "_low", () => Explosion(name + "_low", kind));
			}
		}

		/// <summary>A weapon: its sound lists are there (empty), as a saved prefab's are.</summary>
		static GameObject PlayerWeapon(string name)
		{
			GameObject go = WeaponModel(name);
			ModelWeapon weapon = go.GetComponent<ModelWeapon>();
			weapon.fireClips = new AudioClip[0];
			weapon.reloadClips = new AudioClip[0];
			weapon.loadClips = new AudioClip[0];
			weapon.readyClips = new AudioClip[0];
			// The under-barrel launcher's muzzle and the grenade it launches (explodes on contact).
			weapon.dummyGrenade = Obj("GrenadeDummy", go.transform).transform;
			weapon.goGrenade = Grenade(name + "_grenade", BOOMKIND.Normal);
			return go;
		}

		/// <summary>
		/// A throwable (grenade, flashbang): thrown as its outGrenadeObject, which explodes when its
		/// time runs out (Grenade_Remover) as the explosion prefab of its kind (Boom_Remover).
		/// </summary>
		static GameObject ThrowWeapon(string name)
		{
			GameObject go = Obj(name);
			ModelWeaponGrenade weapon = go.AddComponent<ModelWeaponGrenade>();
			weapon.allCollider = new Collider[0];
			weapon.fireClips = new AudioClip[0];
			weapon.reloadClips = new AudioClip[0];
			weapon.loadClips = new AudioClip[0];
			weapon.readyClips = new AudioClip[0];
			weapon.outGrenadeObject = Grenade(name + "_out", name.StartsWith("flash") ? BOOMKIND.Flash : BOOMKIND.Normal);
			return go;
		}

		/// <summary>A thrown or launched grenade: a small body that explodes after a second and a half.</summary>
		static GameObject Grenade(string name, BOOMKIND kind)
		{
			GameObject go = Obj(name);
			go.AddComponent<Rigidbody>();
			go.AddComponent<SphereCollider>().radius = 0.1f;
			Grenade_Remover remover = go.AddComponent<Grenade_Remover>();
			remover.boomKind = kind;
			remover.removeTime = 1.5f;
			remover.assignObj = new GameObject[0];
			return go;
		}

		/// <summary>
		/// An explosion ("Prefab/particles/WeaponEffect/explosion_*", loaded by Grenade_Remover): it
		/// damages, stuns or pushes what lies within its radius (Boom_Remover).
		/// </summary>
		static GameObject Explosion(string name, BOOMKIND kind)
		{
			GameObject go = Obj(name);
			Boom_Remover boom = go.AddComponent<Boom_Remover>();
			boom.boomKind = kind;
			boom.removeTime = 2;
			string[] layers = { "Enemy", "Hostage", "RangeTarget", "Item", "StageWeapon", "PlayerWeapon", "Player" };
			int mask = 0;
			foreach (string layer in layers) mask |= 1 << LayerMask.NameToLayer(layer);
			boom.layerMask = mask;
			return go;
		}

		/// <summary>A character: the preview body and animator.</summary>
		static GameObject PlayerCharacter(string name)
		{
			GameObject go = CharacterModel(name);
			// In play its hit points carry the blood of the hits it takes (GameControl.addHitPointDummy).
			ModelHP hp = go.AddComponent<ModelHP>();
			hp.hitPointTF = new Transform[0];
			hp.helmetPointTF = new Transform[0];
			Obj("Bip001 Spine1", go.transform);
			return go;
		}
	}
}
