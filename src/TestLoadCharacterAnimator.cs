/*
 * Sets up a character object for testing. Awake configures its ModelBodyAnimator from the
 * inspector index fields, turns on ModelAnimator's onGUIDebug, hands over weapon prefab names, and
 * can add a GUITest. Start then aims the ModelAnimator's look-at at target. Unity calls Awake
 * before Start, so the model is configured before look-at is set. The two LoadModelPrefab
 * overloads instantiate a prefab from Resources and configure it in the same way: one takes
 * explicit indexes, the other takes a row of ATESTMODELLIST.
 */
using UnityEngine;

[System.Serializable] 
public class TestLoadCharacterAnimator : MonoBehaviour
{
	public GameObject saveCharacterObj;
	public int modexIdx=0;
	public int textureIdx=0;
	public int animatorIdx=0;
	/// <summary>
	/// The value -1 means no weapon in that hand; any other value indexes WeaponNameIdxList, so it
	/// must be 0 to 6.
	/// </summary>
	public int weaponNameIdxRight=-1;
	public int weaponNameIdxLeft=-1;
	public Transform target;
	public bool isPlayer = false;
	public bool isUseGUITest = false;
	
	public System.String[] WeaponNameIdxList = new System.String[] {
		"weapon_m4a1",
		"weapon_remington700",
		"weapon_ak47",
		"weapon_m67",
		"weapon_shield",
		"weapon_Walther_p38",
		"weapon_m4a1"
	};
	
	public System.String[] AnimatorIdxLIST = new System.String[] {
		"Assault",
		"Hostage",
		"Snipe",
		"Animal",
		"Pistol",
		"Machine",
		"Shotgun",
		"Grenade",
		"Mgl",
		"Kidnapper",
		"HostageKidnapped",
		"Shield",
		"M134"		
	};

	/// <summary>
	/// Each row holds a prefab name, then the model, texture and animator indexes. For example, row
	/// 1 loads Prefab/npc/character_01_snipe with model 0, texture 0 and animator 2.
	/// </summary>
	[System.NonSerialized] 
	public static System.Object[][] ATESTMODELLIST = new System.Object[][] {
		new System.Object[] {System.Convert.ToString("character_01_assault"),System.Convert.ToInt32(0),System.Convert.ToInt32(0),System.Convert.ToInt32(0)},
		new System.Object[] {System.Convert.ToString("character_01_snipe"),System.Convert.ToInt32(0),System.Convert.ToInt32(0),System.Convert.ToInt32(2)},
		new System.Object[] {System.Convert.ToString("character_01_assault"),System.Convert.ToInt32(1),System.Convert.ToInt32(0),System.Convert.ToInt32(0)},
		new System.Object[] {System.Convert.ToString("character_01_pistol"),System.Convert.ToInt32(1),System.Convert.ToInt32(0),System.Convert.ToInt32(0)},
		new System.Object[] {System.Convert.ToString("character_01_assault"),System.Convert.ToInt32(2),System.Convert.ToInt32(0),System.Convert.ToInt32(0)},
		new System.Object[] {System.Convert.ToString("character_01_assault"),System.Convert.ToInt32(2),System.Convert.ToInt32(1),System.Convert.ToInt32(0)},
		new System.Object[] {System.Convert.ToString("character_01_assault"),System.Convert.ToInt32(3),System.Convert.ToInt32(0),System.Convert.ToInt32(0)},
		new System.Object[] {System.Convert.ToString("character_01_grenade"),System.Convert.ToInt32(3),System.Convert.ToInt32(0),System.Convert.ToInt32(0)}
	};
	
	public void Awake()
	{
		// Without saveCharacterObj, Awake configures nothing at all.
		if(saveCharacterObj != null)
		{
			var characterObj = saveCharacterObj.GetComponent<ModelBodyAnimator>();
			// Model, texture and animator indexes are set from the inspector before the weapon
			// names are passed.
			characterObj.SetModelIndex(modexIdx, textureIdx, animatorIdx);
			characterObj.isPlayer = isPlayer;
			var saveCharacterAnime = saveCharacterObj.GetComponent<ModelAnimator>();
			if(saveCharacterAnime)
			{
				saveCharacterAnime.onGUIDebug = true;
			}
			// A hand index of -1 passes string.Empty for that hand. For example, right 2 and left
			// -1 pass "weapon_ak47" and an empty string.
			characterObj.SetWeaponName("prefab/weapons/", 
				weaponNameIdxRight==(-1)?string.Empty:WeaponNameIdxList[weaponNameIdxRight],
				weaponNameIdxLeft==(-1)?string.Empty:WeaponNameIdxList[weaponNameIdxLeft]);
			if(isUseGUITest)
			{
				// The GUITest is added at runtime and given the body script. Its target falls back
				// to this component's own transform when none is set.
				var gt = saveCharacterObj.AddComponent<GUITest>();		
				gt.bodyScript = characterObj;
				if(target == null)
				{
					gt.target = transform;
				}
				else
				{
					gt.target = target;
				}			
			}
			
			
		}
	}
	
	public void Start()
	{		
		// ModelAnimator is only touched when a target is assigned.
		if(target)
		{
			var ma = saveCharacterObj.GetComponent<ModelAnimator>();
			// A missing Animator reference is filled from the same object before the look-at
			// calls, which may rely on it.
			if(ma && !ma.animator)
			{
				ma.animator = ma.GetComponent<Animator>();
			}
			if(ma)
			{
				// Sets the look-at target first, then switches look-at on through the bool
				// overload.
				ma.SetLookAtTarget(target);
				ma.SetLookAtTarget(true);
			}
		}
	}
	
	public void Update()
	{
	}
	
	/// <summary>
	/// Instantiates the prefab at the given Resources path and sets the model and texture, with the
	/// animator index always 2.
	/// </summary>
	public GameObject LoadModelPrefab(string file_name, int model_idx, int texture_idx, string equip_path, 
		string equip_name, string dynamic_animation)
	{
		GameObject load_obj = (GameObject)Instantiate(Resources.Load(file_name));
		if(load_obj != null)
		{
            ModelBodyAnimator prefab_script = load_obj.GetComponent<ModelBodyAnimator>();
			prefab_script.SetModelIndex(model_idx, texture_idx, 2);        			
			// Only one weapon name is passed here, unlike the right and left pair that Awake
			// passes.
			prefab_script.SetWeaponName(equip_path, equip_name);			
		}
		else if(Debug.isDebugBuild) 
		{
			// This error is logged only in debug builds.
			Debug.LogError("LoadModelPrefab : " + file_name + "  is Empty!");
		}
		return load_obj;
	}
	
	/// <summary>
	/// Builds a test model from an ATESTMODELLIST row. obj[0] is appended to Prefab/npc/. obj[1] to
	/// obj[3] are unboxed with (int), so a row holding any other type there throws
	/// InvalidCastException.
	/// </summary>
	public GameObject LoadModelPrefab(object[] obj, string equip_name)
	{
		GameObject load_obj = (GameObject)Instantiate(Resources.Load(("Prefab/npc/"+obj[0])));
		if(load_obj != null)
		{
			ModelBodyAnimator prefab_script = load_obj.GetComponent<ModelBodyAnimator>();
			prefab_script.SetModelIndex((int)obj[1], (int)obj[2], (int)obj[3]);
			prefab_script.SetWeaponName("Prefab/weapons/", equip_name);
			
			var ma  = load_obj.GetComponent<ModelAnimator>();
			// Turns on ModelAnimator's debug GUI for every copy loaded this way.
			ma.onGUIDebug = true;
		}
		else if(Debug.isDebugBuild) 
		{
			Debug.LogError(("LoadModelPrefab : " + ("Prefab/npc/"+obj[0]) + "  is Empty!"));
		}				
		return load_obj;
	}
}
