/*
 * Builds a character's visible parts at startup and can attach a weapon loaded from Resources.
 * Awake finds the ModelAnimation on the same object. Start picks one MyModels entry by index,
 * instantiates each part under its dummy transform, and assigns head, equipment and body materials
 * chosen by textutrIndex. SetModelIndex and SetWeaponName take effect only when called before
 * Start, which reads these fields once.
 */
using UnityEngine;
using System;

[Serializable]
public class ModelBody : MonoBehaviour
{
	// 여러개 만들고 싶으면 아래 3개 클래스 배열로 만들면 됨. item 쪽에서 알아서 관리필요.
	
	public int kind;
	public int index = 0;
	/// <summary>
	/// Picks the same slot in bodyMaterials, headMaterials and equipMaterials.
	/// </summary>
	public int textutrIndex = 0;	// 현재 넘어가는 물건만. 추가되면 그 길이체크 까지 알아서 해줄것.
	
	[HideInInspector]
	public GameObject headObj = null;

	public MyModels[] modelObj = new MyModels[1];

	
	public MyHandWeapon rHandObj;
	public MyHandWeapon lHandObj;
	
	/// <summary>
	/// Nothing in this class changes it, so LoadWeapons fills only the right hand.
	/// </summary>
	HandKind handKind = HandKind.Right;

	[HideInInspector]
	public bool useWeapon = false;
	[HideInInspector]
	public string gunResPath = "prefab/weapons/";
	[HideInInspector]
	public string gunResName = "weapon_m4a1";
	[HideInInspector]
	public ModelAnimation animationScript;
	
	
	
	
	#region monoBehaviour
	public virtual void Awake( )
	{
		if(animationScript == null)
		{
			animationScript = (ModelAnimation)transform.GetComponent(typeof(ModelAnimation));
		}
	}
	
	
	public virtual void Start( )
	{
		// model , Material exceptHand , Material head
		
		if(index < modelObj.Length)
		{
			// An index past modelObj skips all model setup but still loads the weapon.
			MyModels members = modelObj[index];
			
			// An out-of-range textutrIndex falls back to 0, and the error is logged only in debug
			// builds.
			if(textutrIndex >= members.bodyMaterials.Length)
			{
				if(Debug.isDebugBuild)
				{
					Debug.LogError(" textutrIndex : "+textutrIndex+" is over of size");
				}
				textutrIndex = 0;
			}
			
			for(int j = 0 ;j < members.obj.Length ; ++j)
			{
				//하드웨어 스키닝 or 캐릭터에 맞춘 artist app에서 material생성
				GameObject parts = (GameObject)Instantiate(members.obj[j].go);
				
				parts.transform.parent = members.obj[j].dummy;
				parts.transform.localPosition = Vector3.zero;
				parts.transform.localRotation = Quaternion.identity;

				
				// A part whose name before the first '_' contains "Head" becomes headObj and gets
				// a head material; every other part gets an equipment material when that array is
				// non-empty.
				string[] strs = parts.name.ToString().Split(new char[]{'_'});
				// 공통
	
				if(strs.Length > 0 && strs[0].Contains("Head"))
				{
					// 캐릭터 구분
					if(strs[0].Contains("Head"))
					{
						headObj = parts;
						// Comparing first skips the assignment when the material already matches.
						if(headObj.renderer.material != members.headMaterials[textutrIndex])
						{
							headObj.renderer.material = members.headMaterials[textutrIndex];
						}
					}
				}
				else
				{
					if(members.equipMaterials.Length > 0 && parts.renderer.material != members.equipMaterials[textutrIndex])
					{
						parts.renderer.material = members.equipMaterials[textutrIndex];
					}
				}
			}
			
			if(members.bodyRender.renderer.material != members.bodyMaterials[textutrIndex])
			{
				members.bodyRender.renderer.material = members.bodyMaterials[textutrIndex];
			}
		}

		if(useWeapon == true)
		{
			LoadWeapons(gunResPath,gunResName);
		}
	}
	
	
	public virtual void Update()
	{
		
	}

	#endregion
	
	public virtual void SetWeaponName (string _path, string _weaponname, string _dynamicAniName) 
	{
		gunResPath = _path;
		gunResName = _weaponname;
		useWeapon = true;
		if(animationScript != null)
		{
			animationScript.SetDynamicAnimationName(_dynamicAniName);
		}
		
	}
	
	public virtual void LoadWeapons (string _path, string _weaponname) 
	{
		// The path and name are joined directly, so _path needs its trailing slash, as in
		// "prefab/weapons/".
		string resource_path = _path+_weaponname;
		
		GameObject handObj = (GameObject)Resources.Load( resource_path , typeof(GameObject));
		if(handKind==HandKind.Right || handKind==HandKind.TwoHand)
		{
			// The loaded prefab becomes the hand's template, and its instance is parented to the
			// hand dummy with a zeroed local pose.
			rHandObj.weaponObj.go = handObj;
			handObj = (GameObject)Instantiate(rHandObj.weaponObj.go);
			handObj.transform.parent = rHandObj.weaponObj.dummy;
			handObj.transform.localPosition = Vector3.zero;
			handObj.transform.localRotation = Quaternion.identity;
			rHandObj.dynamicWeaponObj = handObj;
		}
		
		if(handKind==HandKind.Left || handKind==HandKind.TwoHand)
		{
			// For two hands, the left hand's template is the right hand's instance, because
			// handObj was reassigned above.
			lHandObj.weaponObj.go = handObj;
			handObj = (GameObject)Instantiate(lHandObj.weaponObj.go);
			handObj.transform.parent = lHandObj.weaponObj.dummy;
			handObj.transform.localPosition = Vector3.zero;
			handObj.transform.localRotation = Quaternion.identity;
			lHandObj.dynamicWeaponObj = handObj;
		}

	}
		
	/// <summary>
	/// Takes effect only if called before Start.
	/// </summary>
	public virtual void SetModelIndex (int model_idx, int texture_idx) 
	{
		index = model_idx;
		textutrIndex = texture_idx;
	}
	
	public virtual void Main()
	{
	}
	
}



/// <summary>
/// One selectable character variant: parts to instantiate, the body renderer object, and material
/// arrays indexed by textutrIndex.
/// </summary>
[Serializable]
public class MyModels
{
	public MyModel[] obj = new MyModel[1];
	public GameObject bodyRender;
	public Material[] bodyMaterials = new Material[1];			// body count만큼.
	public Material[] headMaterials = new Material[1];
	public Material[] equipMaterials = new Material[1];
	
}


/// <summary>
/// weaponObj holds the loaded prefab and its mount point, and dynamicWeaponObj holds the spawned
/// instance.
/// </summary>
[Serializable]
public class MyHandWeapon
{
	[HideInInspector]
	public GameObject dynamicWeaponObj;
	public MyModel weaponObj = new MyModel();
	

}

/// <summary>
/// A prefab and the transform its instance is parented to.
/// </summary>
[Serializable]
public class MyModel
{
	public Transform dummy;
	public GameObject go;
}
