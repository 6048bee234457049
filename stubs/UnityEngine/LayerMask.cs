// Stand-in for UnityEngine.LayerMask, with a small fixed layer-name table (the project's layer names
// on free numbers 8..31), own code.
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		int m_Mask;

		static readonly string[] names = BuildNames();

		static string[] BuildNames()
		{
			string[] n = new string[32];
			n[0] = "Default"; n[1] = "TransparentFX"; n[2] = "Ignore Raycast"; n[4] = "Water"; n[5] = "UI";
			string[] project = { "DeadObject", "DefenseWeapon", "Enemy", "Floor", "Hostage", "IgnoreRaycast",
				"Item", "Player", "PlayerWeapon", "RangeTarget", "StageWeapon", "Weapon" };
			// The layer names are fixed here; Unity reads them from the project's settings.
			for (int i = 0; i < project.Length; i++) n[8 + i] = project[i];
			return n;
		}

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m = new LayerMask(); m.m_Mask = intVal; return m; }

		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < names.Length; i++)
				if (names[i] != null && names[i] == layerName) return i;
			return -1;
		}

	}
}
