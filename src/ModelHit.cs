/*
 * Adds empty marker GameObjects to a character rig at fixed local offsets and rotations taken from
 * static tables chosen by model kind. addHitPoint maps a model name to a table index. It then
 * finds each listed bone among the object's child transforms and parents a new "_HitPoint" node
 * under it. addHelmetPoint places "_HelmetPoint" nodes relative to the given object, then moves
 * them under that object's parent. Both return a UnityScript Array of the created Transforms.
 * createGameObject does all of the creation and placement.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ModelHit : MonoBehaviour
{
	/// <summary>
	/// Each entry gives a bone name, a local position and Euler angles in degrees. Angles outside 0
	/// to 360, such as 385 or -450, are wrapped by Quaternion.Euler. Entries for the same bone sit
	/// next to each other, so the bone lookup can be reused.
	/// </summary>
	[NonSerialized]
	public static HitPointData[] HitCharacter01 = new HitPointData[10]
	{
		new HitPointData("Bip001 Spine1", new Vector3(-0.2f, -0.15f, 0.08f), new Vector3(385f, -35f, 261f)),
		new HitPointData("Bip001 Head", new Vector3(-0.2f, 0.2f, -0.2f), new Vector3(317f, 232f, 28f)),
		new HitPointData("Bip001 Head", new Vector3(-0.1f, 0.05f, 0.15f), new Vector3(385f, -19f, 277f)),
		new HitPointData("Bip001 Head", new Vector3(-0.5f, 0.24f, -0.03f), new Vector3(-55f, -450f, 2f)),
		new HitPointData("Bip001 Head", new Vector3(-0.47f, 0.19f, -0.2f), new Vector3(295f, 560f, 67f)),
		new HitPointData("Bip001 Head", new Vector3(-0.47f, -0.18f, 0.21f), new Vector3(327f, -13f, 275f)),
		new HitPointData("Bip001 Head", new Vector3(-0.38f, 0.23f, 0.1f), new Vector3(293f, 270f, 0f)),
		new HitPointData("Bip001 L UpperArm", new Vector3(0.03f, -0.01f, 0.06f), new Vector3(394f, -19f, 11f)),
		new HitPointData("Bip001 L UpperArm", new Vector3(-0.12f, 0f, 0.05f), new Vector3(381f, -18f, 9f)),
		new HitPointData("Bip001 L Forearm", new Vector3(-0.08f, -0.01f, 0.05f), new Vector3(368f, -25f, 346f))
	};

	[NonSerialized]
	public static HitPointData[] HitCharacter09 = new HitPointData[10]
	{
		new HitPointData("Bip001 Spine1", new Vector3(-0.24f, -0.14f, 0.18f), new Vector3(31f, 325f, 77f)),
		new HitPointData("Bip001 Spine1", new Vector3(-0.1f, -0.1f, 0.23f), new Vector3(27f, 321f, 94f)),
		new HitPointData("Bip001 Spine1", new Vector3(-0.23f, 0.15f, -0.07f), new Vector3(310f, 312f, 122f)),
		new HitPointData("Bip001 Head", new Vector3(-0.45f, 0.07f, 0.22f), new Vector3(318f, 321f, 122f)),
		new HitPointData("Bip001 Head", new Vector3(-0.16f, 0.11f, 0.24f), new Vector3(314f, 325f, 121f)),
		new HitPointData("Bip001 Head", new Vector3(-0.53f, 0.05f, -0.04f), new Vector3(304f, 269f, 180f)),
		new HitPointData("Bip001 Head", new Vector3(-0.32f, 0.04f, -0.35f), new Vector3(322f, 199f, 58f)),
		new HitPointData("Bip001 Head", new Vector3(-0.08f, 0.25f, -0.14f), new Vector3(299f, 200f, 248f)),
		new HitPointData("Bip001 L UpperArm", new Vector3(-0.1f, 0.03f, 0.03f), new Vector3(9f, 359f, 203f)),
		new HitPointData("Bip001 L Forearm", new Vector3(-0.06f, 0.03f, 0.05f), new Vector3(2f, 324f, 172f))
	};

	[NonSerialized]
	public static HitPointData[] HitCharacter10 = new HitPointData[9]
	{
		new HitPointData("Bip001 Spine1", new Vector3(-0.23f, -0.23f, 0.24f), new Vector3(16f, 321f, 89f)),
		new HitPointData("Bip001 Spine1", new Vector3(-0.28f, 0.29f, 0.14f), new Vector3(-47f, 293f, 135f)),
		new HitPointData("Bip001 Spine1", new Vector3(-0.25f, 0.25f, -0.23f), new Vector3(-53f, 288f, 147f)),
		new HitPointData("Bip001 L UpperArm", new Vector3(-0.03f, 0f, 0.06f), new Vector3(17f, 11f, -164f)),
		new HitPointData("Bip001 L Forearm", new Vector3(-0.05f, -0.07f, 0f), new Vector3(27f, 346f, 158f)),
		new HitPointData("Bip001 Head", new Vector3(-0.03f, 0.05f, 0.23f), new Vector3(308f, 323f, 123f)),
		new HitPointData("Bip001 Head", new Vector3(-0.15f, -0.03f, -0.21f), new Vector3(326f, 215f, 244f)),
		new HitPointData("Bip001 Head", new Vector3(-0.24f, 0f, 0f), new Vector3(310f, 270f, 180f)),
		new HitPointData("Bip001 Head", new Vector3(-0.17f, 0.05f, 0.14f), new Vector3(305f, 295f, 152f))
	};

	[NonSerialized]
	public static HitPointData[] HitHostage01vip = new HitPointData[10]
	{
		new HitPointData("Bip001 L Thigh", new Vector3(-0.22f, 0.03f, -0.08f), new Vector3(348f, 183f, 56f)),
		new HitPointData("Bip001 Spine", new Vector3(0.02f, -0.13f, 0.06f), new Vector3(54f, 325f, 75f)),
		new HitPointData("Bip001 Spine1", new Vector3(-0.08f, 0.12f, 0.09f), new Vector3(310f, 298f, 159f)),
		new HitPointData("Bip001 Head", new Vector3(-0.4f, 0.15f, -0.19f), new Vector3(342f, 333f, 100f)),
		new HitPointData("Bip001 Head", new Vector3(-0.05f, 0.18f, 0.16f), new Vector3(333f, 346f, 101f)),
		new HitPointData("Bip001 Head", new Vector3(-0.25f, 0.06f, 0.2f), new Vector3(346f, 357f, 100f)),
		new HitPointData("Bip001 Head", new Vector3(-0.45f, -0.13f, 0.19f), new Vector3(38f, 331f, 85f)),
		new HitPointData("Bip001 Head", new Vector3(-0.12f, -0.2f, 0.18f), new Vector3(42f, 343f, 90f)),
		new HitPointData("Bip001 L UpperArm", new Vector3(-0.03f, 0f, 0.06f), new Vector3(33f, 30f, 291f)),
		new HitPointData("Bip001 L Forearm", new Vector3(-0.1f, -0.01f, 0.05f), new Vector3(33f, 14f, 281f))
	};

	/// <summary>
	/// The order here fixes the kind index: 0 is character 01 and the default, 1 is 09, 2 is 10,
	/// and 3 is the hostage.
	/// </summary>
	[NonSerialized]
	public static HitPointData[][] HitPointList = new HitPointData[4][] { HitCharacter01, HitCharacter09, HitCharacter10, HitHostage01vip };

	/// <summary>
	/// The bone names are empty because helmet points are not attached to bones. The positions are
	/// relative to the object passed to addHelmetPoint.
	/// </summary>
	[NonSerialized]
	public static HitPointData[] HelmetCommon = new HitPointData[6]
	{
		new HitPointData(string.Empty, new Vector3(0.84f, 1.06f, 0.94f), Vector3.zero),
		new HitPointData(string.Empty, new Vector3(0.17f, 1.79f, 0.94f), Vector3.zero),
		new HitPointData(string.Empty, new Vector3(0.87f, 1.37f, 0.87f), Vector3.zero),
		new HitPointData(string.Empty, new Vector3(-0.7f, 1.52f, 0.91f), Vector3.zero),
		new HitPointData(string.Empty, new Vector3(-0.83f, 0.92f, 0.87f), Vector3.zero),
		new HitPointData(string.Empty, new Vector3(-0.25f, 1.49f, 0.96f), Vector3.zero)
	};

	[NonSerialized]
	public static HitPointData[][] HelmetPointList = new HitPointData[1][] { HelmetCommon };

	/// <summary>
	/// Any name other than the three listed, including null, maps to kind 0.
	/// </summary>
	public static Array addHitPoint(GameObject _go, string _name)
	{
		int num = 0;
		if (_name == "character_09")
		{
			num = 1;
		}
		else if (_name == "character_10")
		{
			num = 2;
		}
		else if (_name == "hostage_01_vip")
		{
			num = 3;
		}
		else
		{
			num = 0;
		}
		return addHitPoint(_go, num);
	}

	public static Array addHitPoint(GameObject _go, int _kind)
	{
		Array array = new Array();
		// The result includes _go's own transform. Inactive children are left out, because
		// GetComponentsInChildren skips them by default.
		Transform[] componentsInChildren = _go.GetComponentsInChildren<Transform>();
		int num = 0;
		string text = string.Empty;
		for (int i = 0; i < HitPointList[_kind].Length; i++)
		{
			HitPointData hitPointData = HitPointList[_kind][i];
			// text holds the last matched bone name and num its array index. For example,
			// HitCharacter01 entries 1 to 6 all use "Bip001 Head". Entry 1 searches for it, and
			// entries 2 to 6 reuse it. Entry 7 resets text and searches again.
			if (text != string.Empty)
			{
				if (hitPointData.bipName == text)
				{
					array.Add(createGameObject(componentsInChildren[num], hitPointData.pos, hitPointData.rotation, "_HitPoint"));
					continue;
				}
				text = string.Empty;
			}
			num = 0;
			// If no transform matches, that entry adds nothing and text stays empty. The returned
			// array can then be shorter than the table.
			while (num < componentsInChildren.Length)
			{
				Transform transform = componentsInChildren[num];
				if (transform.name == hitPointData.bipName)
				{
					array.Add(createGameObject(transform, hitPointData.pos, hitPointData.rotation, "_HitPoint"));
					text = transform.name;
					break;
				}
				num++;
			}
		}
		return array;
	}

	/// <summary>
	/// _name is ignored, and kind 0 is always used.
	/// </summary>
	public static Array addHelmetPoint(GameObject _go, string _name)
	{
		return addHelmetPoint(_go, 0);
	}

	public static Array addHelmetPoint(GameObject _go, int _kind)
	{
		Array array = new Array();
		int n = 0;
		Transform transform = null;
		HitPointData[] array2 = HelmetPointList[_kind];
		while (n < array2.Length)
		{
			HitPointData hitPointData = array2[n];
			transform = _go.transform;
			// Creating the node as a child of _go makes its offset relative to _go. Reassigning
			// parent then keeps its world position by default, so it no longer follows _go. If _go
			// has no parent, the node becomes a scene root.
			transform = createGameObject(transform, hitPointData.pos, hitPointData.rotation, "_HelmetPoint");
			transform.parent = _go.transform.parent;
			array.Add(transform);
			n++;
		}
		return array;
	}

	public static Transform createGameObject(Transform _tf, Vector3 _pos, Vector3 _rot, string _tail_name)
	{
		// The node is named after its parent, for example "Bip001 Head_HitPoint".
		GameObject gameObject = new GameObject(_tf.name + _tail_name);
		Transform transform = gameObject.transform;
		// The parent is set before the local position and rotation, so those values are in the
		// parent's space.
		transform.parent = _tf;
		transform.localPosition = _pos;
		transform.localRotation = Quaternion.Euler(_rot);
		return transform;
	}
}
