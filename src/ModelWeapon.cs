/*
 * Builds a weapon model's attachment modules and plays its firing effects. Awake wraps the four
 * inspector prefab lists into goModule by ModuleKind; init, run from Start unless isInit is
 * already set, destroys the modules held in moduleArray and creates one per slot from moduleLv and
 * isDefault. Start then swaps the muzzle prefabs between full and "_low" variants according to the
 * effect level. Fire plays a fire sound, the muzzle particles and an ejected shell, and a Muffier
 * level above zero selects fire clip 1 and the second muzzle prefab. Sounds, physics states and
 * delayed removal come from ModelWeaponBase.
 */
using UnityEngine;
using UnityScript.Lang;

	[System.Serializable]
	public class ModelWeapon : ModelWeaponBase
	{
		/// <summary>
		/// Values index goModule, isDefault and moduleLv; Max equals 4, the number of slots before
		/// it.
		/// </summary>
		[System.Serializable] public enum ModuleKind{ Scope, Muffier, Grenade, Magazine, Max }

		public bool[] isDefault = new bool[4]; //0표준 1이면개량

		/// <summary>
		/// Per-slot level. When isDefault is true, init uses it directly as an index into that
		/// slot's prefab list; otherwise it uses the level minus one, and 0 means no module. Fire
		/// and the muzzle code read only the Muffier entry.
		/// </summary>
		public int[] moduleLv = new int[4];

		public Transform    dummyGunFire;
		public Transform 	dummyGunFire2;
		public Transform 	dummyShell;
		public Transform 	dummyGrenade;

		public GameObject 	goGrenade;
		public GameObject 	goGunFire;
		public GameObject 	goGunFire2;
		public GameObject 	goShell;

		public GameObject[] goModScope;
		public GameObject[] goModMuffier;
		public GameObject[] goModGrenade;
		public GameObject[] goModMagazine;

		/// <summary>
		/// Filled in Awake with one prefab list per ModuleKind, so init must not run before Awake.
		/// </summary>
		public Array[] goModule = new Array[4];

		/// <summary>
		/// Muzzle instance made on the first shot and reused after that. Its prefab is chosen only
		/// once, so a later change to the Muffier level does not swap it.
		/// </summary>
		private GameObject dynamicGunFire = null;

		public float dynamicGunFireTime = 0.1f;
		private float dynamicGunFireTimes;

		private float gunFireRotationZ = 0;

		/// <summary>
		/// outShell negates x and adds a random whole number from 0 to 4. The default therefore
		/// gives x from 0 to 4, y 0 and z 10, in the shell's own axes.
		/// </summary>
		public Vector3 shellVForce = new Vector3(0,0,10);

		public bool isInit = false;
		public bool isOutShell = true;

		/// <summary>
		/// Live module instances owned by this weapon. init destroys and clears them before
		/// building new ones, so a repeated init replaces modules instead of stacking them.
		/// </summary>
		public Array moduleArray = new Array();
		
		public virtual void Awake(){
			// Unity runs Awake before Start, so goModule is ready when Start calls init.
			goModule[(int)ModuleKind.Scope]		= new Array(goModScope);
			goModule[(int)ModuleKind.Muffier]	= new Array(goModMuffier);
			goModule[(int)ModuleKind.Grenade]	= new Array(goModGrenade);
			goModule[(int)ModuleKind.Magazine]	= new Array(goModMagazine);
		}
			
		public virtual void Start () {
			if(Debug.isDebugBuild)
				Debug.Log(" ModelWeapon - Start - moduleArray.length:"+moduleArray.length+" , isInit : "+isInit );
			// Skipped when init has already run and set isInit.
			if(!isInit){init();}
			
			Effect_Level eff = ConstInstance.getEffectLevel();
			// On High, name is "_low" and the branch below strips it to load the full prefab. On
			// any other level name stays empty, and the else branch loads the "_low" variant.
			// Example: a prefab named X_low loads X on High, and X loads X_low on Low.
			string name = eff != Effect_Level.High? "" : "_low";
			string search_name = null;
			if(name != ""){
				if(goGunFire){
					search_name = goGunFire.name.Replace(name,"");
					// Reloads only when the name really contained "_low"; otherwise the assigned
					// prefab is kept.
					if(search_name != goGunFire.name)
						goGunFire = Resources.Load("Prefab/particles/WeaponEffect/"+search_name) as GameObject;
				}
				if(goGunFire2){
					search_name = goGunFire2.name.Replace(name,"");
					if(search_name != goGunFire2.name)
						goGunFire2 = Resources.Load("Prefab/particles/WeaponEffect/"+search_name) as GameObject;
				}
			}else{
				if(goGunFire){
					search_name = goGunFire.name;
					// A prefab whose name already contains "_low" is kept as it is.
					if(search_name.Contains("_low") == false)
						goGunFire = Resources.Load("Prefab/particles/WeaponEffect/"+search_name+"_low") as GameObject;
				}
				if(goGunFire2){
					search_name = goGunFire2.name;
					if(search_name.Contains("_low") == false)
						goGunFire2 = Resources.Load("Prefab/particles/WeaponEffect/"+search_name+"_low") as GameObject;
				}
			}
		}
		public virtual void init()
		{
			var a=0;
			var b=0;
			GameObject mObject = null;
			
			var cLength = moduleArray.length;
			
			// Each old module is destroyed before it is removed from the list.
			if(cLength>0)
			{
				while(moduleArray.length>0)
				{
					mObject = moduleArray[0] as GameObject;
					Destroy(mObject);
					moduleArray.RemoveAt(0);
				}
				moduleArray.Clear();
			}
			for(a=0 ; a < moduleLv.Length ; a++)
			{
				if(isDefault[a])
				{
					// A level past the end of the list creates nothing for that slot. Example:
					// isDefault true with level 0 creates the slot's first prefab, named
					// Module{a}_0.
					if(moduleLv[a]<goModule[a].length)
					{
						mObject = (GameObject)Instantiate((Object)goModule[a][moduleLv[a]]);
						
						// Placed at the weapon's own origin and orientation.
						mObject.transform.parent = this.transform;
						mObject.transform.localPosition = Vector3.zero;
						mObject.transform.localRotation = Quaternion.identity;
						mObject.name="Module"+a+"_"+moduleLv[a];
						moduleArray.Add(mObject);
					}
				}
				else
				{
					// Level 2 picks prefab index 1, named Module{a}_1; level 0 creates nothing.
					if(moduleLv[a]>0)
					{
						b=moduleLv[a]-1;
						if(b<goModule[a].length)
						{
							mObject = (GameObject)Instantiate((Object)goModule[a][b]);
						
							mObject.transform.parent = this.transform;
							mObject.transform.localPosition = Vector3.zero;
							mObject.transform.localRotation = Quaternion.identity;
							mObject.name =  "Module"+a+"_"+b;
							moduleArray.Add(mObject);
						}
					}
				}
				// Changes only the module's root object; its children keep their own layers.
				if((modelBodyScript!=null)&&(modelBodyScript.isPlayer))
					if(mObject)
						mObject.layer = LayerMask.NameToLayer("Player");
			}
			if((modelBodyScript!=null)&&(modelBodyScript.isPlayer))
				gameObject.layer = LayerMask.NameToLayer("Player");

			// Prevents Start from rebuilding the modules.
			isInit = true;
		}
		
		public virtual void Update () {
		}
		public override void Reload()
		{
			PlayReloadSound();
		}
		public override void Load()
		{
			PlayLoadSound();
		}
		public override bool Fire()
		{
			// A Muffier level above zero plays fireClips[1]; with fewer than two clips no fire
			// sound plays.
			if(moduleLv[(int)ModuleKind.Muffier]>0)
			{
				PlayFireSound(1);
			}else{
				PlayFireSound();
			}
			// Checks goGunFire alone, also when a Muffier level makes gunFireParticle spawn
			// goGunFire2.
			if(goGunFire){
				gunFireParticle();
			}
			if(isOutShell)
				outShell();
			
			return true;
		}
		public override void outShell()
		{
			if(goShell &&  dummyShell)
			{
				GameObject fireShell = null;
				// ShellAmountManager decides from the weapon's z position whether another shell
				// may be added; if it refuses, no shell spawns.
				if(ShellAmountManager.getDistanceCanAdd(transform.position.z))
				{
					fireShell = Instantiate(goShell,dummyShell.position,dummyShell.rotation) as GameObject;
					if((modelBodyScript!=null)&&(modelBodyScript.isPlayer))
						fireShell.layer = LayerMask.NameToLayer("Player");
					Vector3 forceV;
					if(shellVForce.x<0)
					{
						forceV = new Vector3(-shellVForce.x+Random.Range(0,5)
										,shellVForce.y
										,shellVForce.z
										);
					}
					else
					{
						forceV = new Vector3(-shellVForce.x+Random.Range(0,5)
										,shellVForce.y
										,shellVForce.z
										);
					}
					// Force and torque are relative to the spawn rotation taken from dummyShell,
					// and the shell prefab needs a Rigidbody.
					fireShell.GetComponent<Rigidbody>().AddRelativeForce(forceV);
					fireShell.GetComponent<Rigidbody>().AddRelativeTorque(0, 100, 0);
					// Registered so ShellAmountManager can count it.
					ShellAmountManager.Add(fireShell);
				}
			}
		}
		public override void FireGrenade(int _damage, Vector3 target_pos)
		{
			GameObject clone_Grenade = null;
			// Falls back to the world origin without a dummyGrenade; no grenade spawns in that
			// case.
			Vector3 position = dummyGrenade ? dummyGrenade.transform.position : Vector3.zero;
			if(goGrenade && dummyGrenade)
			{
				clone_Grenade = Instantiate(goGrenade, dummyGrenade.transform.position, dummyGrenade.transform.rotation) as GameObject;
			}
			if(clone_Grenade!=null){
				Transform[] allChildren = clone_Grenade.GetComponentsInChildren<Transform>();
				for(int a = 0 ; a < allChildren.Length ; a++)
				{
					// Every child gets the PlayerWeapon layer, not only the root.
					allChildren[a].gameObject.layer = LayerMask.NameToLayer("PlayerWeapon");
				}
				clone_Grenade.transform.LookAt(target_pos);
				Grenade_Remover grenadeRemover = clone_Grenade.GetComponentInChildren<Grenade_Remover>() as Grenade_Remover;
				if(grenadeRemover!=null){
					grenadeRemover.SetRocket(true);
					grenadeRemover.SetUseITween(false);
					grenadeRemover.SetbombDamage(_damage);
					grenadeRemover.SetbombEnemyDamage(_damage);
					grenadeRemover.SetOnlyHitPlayer(false);
				
					Rigidbody grenadebody = clone_Grenade.GetComponentInChildren(typeof(Rigidbody)) as Rigidbody;
					// Unit direction plus a small upward tilt, scaled by ThrowSpeed and not
					// normalized again. Example: a target straight ahead along z with ThrowSpeed
					// 15 gives (0, 0.45, 15).
					grenadebody.velocity = ((target_pos - position).normalized+new Vector3(0,0.03f,0))*ThrowSpeed;
				}else{
					if(Debug.isDebugBuild)
						Debug.LogError(" *Grenade_Remover Script is Empty !");
				}
			}
			// Plays whether or not a grenade was spawned.
			PlayLaunchSound();
		}
		/// <summary>
		/// Shows the muzzle object instead of replaying particles and turns it further on each
		/// call. The step grows by 45 up to 315, then wraps to 0, and Rotate adds it to the current
		/// roll.
		/// </summary>
		public virtual void gunFire(){
			if(dynamicGunFire == null)
			{
				if(moduleLv[(int)ModuleKind.Muffier]>0)
				{
					if(goGunFire2 &&  dummyGunFire2)
					{
						dynamicGunFire = Instantiate(goGunFire2,dummyGunFire2.position,dummyGunFire2.rotation) as GameObject;
						dynamicGunFire.transform.parent =  dummyGunFire2;
					}else{
						if(Debug.isDebugBuild)
							Debug.LogError("goGunFire2 is Empty!");
					}
				}
				else
				{
					if(goGunFire &&  dummyGunFire)
					{
						dynamicGunFire = Instantiate(goGunFire,dummyGunFire.position,dummyGunFire.rotation) as GameObject;
						dynamicGunFire.transform.parent =  dummyGunFire;
					}else{
						if(Debug.isDebugBuild)
							Debug.LogError("goGunFire is Empty!");
					}
				}
			}
			dynamicGunFire.SetActive(true);
			gunFireRotationZ +=45;
			if(gunFireRotationZ>=360)
			{
				gunFireRotationZ=0;
			}
			dynamicGunFire.transform.Rotate(0,0,gunFireRotationZ);
			dynamicGunFireTimes = 0;
		}
		public override void gunFireParticle(){
			if(dynamicGunFire == null)
			{
				if(moduleLv[(int)ModuleKind.Muffier]>0)
				{
					if(goGunFire2 &&  dummyGunFire2)
					{
						dynamicGunFire = Instantiate(goGunFire2,dummyGunFire2.position,dummyGunFire2.rotation) as GameObject;
						dynamicGunFire.transform.parent =  dummyGunFire2;
					}else{
						if(Debug.isDebugBuild)
							Debug.LogError("goGunFire2 is Empty!");
					}
				}
				else
				{
					if(goGunFire &&  dummyGunFire)
					{
						dynamicGunFire = Instantiate(goGunFire,dummyGunFire.position,dummyGunFire.rotation) as GameObject;
						dynamicGunFire.transform.parent =  dummyGunFire;
					}else{
						if(Debug.isDebugBuild)
							Debug.LogError("goGunFire is Empty!");
					}
				}
			}
			// Nothing to play when the needed prefab or dummy is missing.
			if(dynamicGunFire == null)
				return;
			ParticleSystem[] allParticleSys = dynamicGunFire.GetComponentsInChildren<ParticleSystem>();
			for(int a = 0 ; a < allParticleSys.Length ; a++)
			{
				if(allParticleSys[a]!=null)
				{
					allParticleSys[a].Play();
				}
			}
		}
		public override void OutDown()
		{
			// The base restores physics, colliders and layer first; destroySelf then removes the
			// object after removeTime seconds.
			base.OutDown();

			destroySelf();
			if(Debug.isDebugBuild)
				Debug.Log("OutDown()!!!");
		}
}
