/*
 * Builds a character's visible body from a chosen model and texture set, mounts weapons loaded
 * from Resources on the hand dummies, and forwards fire, reload and target commands to the right
 * and left weapon scripts. SetModelIndex and SetWeaponName store choices that init reads once, and
 * Start calls init, so both must run before Start. Every frame, Update polls the ModelAnimator's
 * gunChangeHand stage to move a one-handed weapon between hands. setRagdollEnable switches the
 * body between animator-driven colliders and ragdoll physics, and setDead and playAgain detach and
 * reattach the weapons.
 */
using UnityEngine;
using System;

[Serializable]
public class ModelBodyAnimator : MonoBehaviour
{
	public int kind = 0;
	/// <summary>
	/// Selects the modelObj entry used by init; when it is outside the array, init skips all body
	/// setup without logging anything.
	/// </summary>
	public int index = 0;
	/// <summary>
	/// Indexes bodyMaterials, headMaterials and equipMaterials alike, but init only checks it
	/// against bodyMaterials before resetting it to 0.
	/// </summary>
	public int textutrIndex = 0;
	
	/// <summary>
	/// init sets this to the spawned part whose name's first underscore segment contains "Head". It
	/// drives the hurt texture, big-head scaling and head collider handling.
	/// </summary>
	public GameObject	headObj		= null;
	public MyModels[]	modelObj	= null;
	public MyHandWeapon	rHandObj	= null;
	public MyHandWeapon	lHandObj	= null;
	
	/// <summary>
	/// SetWeaponName sets this, and it decides which hands get a weapon in LoadWeapons and how many
	/// slots getWeaponGO returns.
	/// </summary>
	public HandKind	handKind		= HandKind.Right;
	/// <summary>
	/// Only SetWeaponName sets this to true, and init loads weapons only when it is true.
	/// </summary>
	protected bool	useWeapon		= false;
	[HideInInspector]
	public string	gunResPath		= "prefab/weapons/";
	public int		useWeaponIdx	= 0;
	[HideInInspector]
	public string	gunRightResName	= "weapon_m4a1";
	[HideInInspector]
	public string	gunLeftResName	= "weapon_m4a1";
	private HandKind gunHandKind	= HandKind.Right;
	
	
	public bool	isPlayer				= false;
	//for respawn object
	[HideInInspector]
	public Rigidbody[] ragdollRigidbody	= null;
	[HideInInspector]
	public Collider[] ragdollCollider	= null;
	public Collider hitCollider			= null;		//for animator
	public Collider npcCollider			= null;
	
	public bool isIgnoreSelfCollider	= false;
	
	private CharacterController characterController	= null;
	/// <summary>
	/// Cached in Awake; several setters fetch it again when it is still null, in case they run
	/// before Awake.
	/// </summary>
	private ModelAnimator		animatorScript		= null;
	/// <summary>
	/// Fetched lazily by setHeadHurt and setDeadAnimator.
	/// </summary>
	private AIAnimation_Base	animationScript		= null;
	
	[HideInInspector]
	public ModelWeaponBase lWeaponScript = null;
	[HideInInspector]
	public ModelWeaponBase rWeaponScript = null;
	
    [HideInInspector]
	public bool		isInit					= false;
    [HideInInspector]
	public bool		isInitCloseSelf			= false;
    [HideInInspector]
	public Vector3	initPos					= Vector3.zero;
	/// <summary>
	/// Together with levelDataHP, this is pushed to each weapon as it loads, but only when both are
	/// nonzero; setDamageHP updates weapons that are already loaded.
	/// </summary>
	public float	levelDataDamage			= 0;
	[HideInInspector]
	public float	levelDataHP				= 0;
	
	public AudioSource myAudioSource1		= null;
	public AudioSource myAudioSource2		= null;
	public AudioSource myAudioSource3		= null;
	
	/// <summary>
	/// Slot numbers within weaponsDataLv, in the order sniper, recoil, grenade, magazine.
	/// </summary>
	private int WeaponDataIdxSniper			= 0;
	private int WeaponDataIdxRecoil			= 1;
	private int WeaponDataIdxGrenade		= 2;
	private int WeaponDataIdxMagazine		= 3;
	/// <summary>
	/// Read by LoadWeapons for a player: a level of 2 becomes module flag 1, and any other level
	/// becomes 0. When non-empty, the array must hold at least four entries.
	/// </summary>
	public	int[] weaponsDataLv				= null;
	
	public Transform	smokeDummy			= null;
	public	GameObject	smokeObj			= null;

	
	/// <summary>
	/// Awake runs before Start, so init and the setters normally find these components already
	/// cached.
	/// </summary>
	public virtual void Awake () {
		characterController = GetComponent<CharacterController>();
		animatorScript = GetComponent<ModelAnimator>();
	}
	
	public virtual void Start () {
		init();
		
		// Makes the body's own collider ignore its hit and head colliders, so these parts do not
		// collide with each other.
		if(isIgnoreSelfCollider && (bool)collider) {
			if((bool)hitCollider) {
				Physics.IgnoreCollision(hitCollider, collider);
			}
			
			if((bool)headObj && (bool)headObj.collider) {
				Physics.IgnoreCollision(headObj.collider, collider);
			}
		}
	}
	
	public virtual void init () {
		if(!isInit) {
			isInit = true;
			
			// An out-of-range index leaves the body without spawned parts or materials, and
			// headObj keeps its Inspector value.
			if(index < modelObj.Length) {
				MyModels node = modelObj[index];
				//texture size error guard
				if(textutrIndex >= node.bodyMaterials.Length) {
					if(Debug.isDebugBuild) {
						Debug.LogError(" name :" + name + " ,textutrIndex : " + textutrIndex + " is over of size");
					}
					
					textutrIndex = 0;
				}
				
				// Each part is spawned under its dummy with its local pose zeroed, so it follows
				// that bone.
				for(int i = 0; i < node.obj.Length; ++i) {
					GameObject tmpObj = (GameObject)Instantiate(node.obj[i].go);
					tmpObj.transform.parent = node.obj[i].dummy;
					tmpObj.transform.localPosition = Vector3.zero;
					tmpObj.transform.localRotation = Quaternion.identity;
					
					//hit collider
					string[] splitName = tmpObj.name.ToString().Split("_"[0]);
					if(splitName.Length > 0 && splitName[0].Contains("Head")) {
						headObj = tmpObj;
						if(headObj.renderer.sharedMaterial != node.headMaterials[textutrIndex]) {
							headObj.renderer.sharedMaterial = node.headMaterials[textutrIndex];
						}
					} else {
	                    // Equipment gets its material, and the player layer, only when
	                    // equipMaterials is non-empty.
	                    if (node.equipMaterials.Length > 0)
	                    {
	                        if (tmpObj.renderer.sharedMaterial != node.equipMaterials[textutrIndex]) tmpObj.renderer.sharedMaterial = node.equipMaterials[textutrIndex];
	                        if (isPlayer) tmpObj.layer = LayerMask.NameToLayer("Player");
	                    }
					}
				}
				
				//body texture change
				if (node.bodyRender.renderer.sharedMaterial != node.bodyMaterials[textutrIndex])
				{
					node.bodyRender.renderer.sharedMaterial = node.bodyMaterials[textutrIndex];
				}

				if (isPlayer) node.bodyRender.layer = LayerMask.NameToLayer("Player");
			}
			
			useWeaponIdx = 0;
			// Weapons appear only if SetWeaponName ran before init, because init never runs a
			// second time.
			if(useWeapon) {
				LoadWeapons(gunResPath, gunRightResName, gunLeftResName);
			}
			
			// For the player, hitCollider and headObj must exist at this point. Their colliders
			// are then removed by delAllCollider.
			if(isPlayer) {
				gameObject.layer = LayerMask.NameToLayer("Player");
				hitCollider.gameObject.layer = LayerMask.NameToLayer("Player");
				headObj.layer = LayerMask.NameToLayer("Player");
				
				delAllCollider();
			}
		}
	}
	
	public virtual void Update () {
        // Deactivation is deferred to Update, so a pooled object can be returned to initPos and
        // hidden by setting a flag.
        if (isInitCloseSelf)
        {
	        transform.localPosition = initPos;
	        gameObject.SetActive( false );
	        isInitCloseSelf = false;
        }
		
		gunChangeHand();
		gunReturnHand();
	}
	
	/// <summary>
	/// Re-seats any weapons that setDead released into the world and clears the head hurt texture
	/// offset.
	/// </summary>
	public virtual void playAgain() {
		resumeWeaponGODummy();
		setHeadHurt(false);
	}
	
	
	
	public virtual void SetWeaponName(string _path, string _weaponnameR) {
		SetWeaponName( _path, _weaponnameR, string.Empty );
	}
	public virtual void SetWeaponName(string _path, string _weaponnameR, string _weaponnameL) {
		gunResPath = _path;
		gunRightResName = _weaponnameR;
		gunLeftResName = _weaponnameL;
		
		useWeapon = true;
		// The hand follows from which names are empty: ("prefab/weapons/", "weapon_m4a1") has an
		// empty left name and gives Right, both names set gives TwoHand, and both empty gives
		// Left.
		if( _weaponnameR == string.Empty ) {
			handKind = HandKind.Left;
		} else if( _weaponnameL == string.Empty ) {
			handKind = HandKind.Right;
		} else {
			handKind = HandKind.TwoHand;
		}
		
		gunHandKind = handKind;
	}
	
	/// <summary>
	/// For each non-empty name, loads the prefab from _path plus the name, but instantiates it only
	/// if handKind includes that hand. The clone is renamed to the plain weapon name, parented to
	/// the hand dummy with its local pose zeroed, and linked back to this body.
	/// </summary>
	public virtual void LoadWeapons(string _path, string _weaponnameR, string _weaponnameL) {
		string resName		= null;
		GameObject LoadWeapons_GO		= null;
		GameObject LoadWeapons_RES_GO	= null;
		if(_weaponnameR != string.Empty) {
			resName = _path + _weaponnameR;
			LoadWeapons_RES_GO = (GameObject)Resources.Load(resName, typeof(GameObject));
			if( handKind == HandKind.Right || handKind == HandKind.TwoHand ) {
				rHandObj.weaponObj.go = LoadWeapons_RES_GO;
				LoadWeapons_GO = (GameObject)Instantiate(LoadWeapons_RES_GO);
				LoadWeapons_GO.name = _weaponnameR;
				LoadWeapons_GO.transform.parent = rHandObj.weaponObj.dummy;
				LoadWeapons_GO.transform.localPosition = Vector3.zero;
				LoadWeapons_GO.transform.localRotation = Quaternion.identity;
				
				rHandObj.dynamicWeaponObj = LoadWeapons_GO;
				rWeaponScript = LoadWeapons_GO.GetComponent<ModelWeaponBase>();
                rWeaponScript.setModelBodyScript(this);
				// Damage values are cast to int, so 12.9 becomes 12.
				if(levelDataDamage != 0 && levelDataHP != 0 && rWeaponScript != null) {
					rWeaponScript.setWDamage( (int)levelDataDamage );
					rWeaponScript.setWDamageEnemy( (int)levelDataHP );
				}
				
				if(isPlayer) {
					ModelWeapon tmpWeaponScript = LoadWeapons_GO.GetComponent<ModelWeapon>();
					if((bool)tmpWeaponScript) {
						// For example, weaponsDataLv {2, 1, 0, 2} gives moduleLv {1, 0, 0, 1}.
						if(weaponsDataLv.Length > 0) {
							int[] sttLv = new int[4];
							
							for(int i = 0; i < 4; ++i) {
								if(weaponsDataLv[i] == 2) {
									sttLv[i] = 1;
								} else {
									sttLv[i] = 0;
								}
							}
							
							tmpWeaponScript.moduleLv = sttLv;
						}
					}
					
					// A player's weapon loses its rigidbody and colliders, so it only follows the
					// hand dummy.
					if((bool)LoadWeapons_GO.rigidbody) {
						Destroy( LoadWeapons_GO.rigidbody );
					}
					
					if((bool)rWeaponScript) {
						rWeaponScript.delAllCollider();	
					}
				}
			}
		}
		
		if(_weaponnameL != string.Empty) {
			resName = _path + _weaponnameL;
			LoadWeapons_RES_GO = (GameObject)Resources.Load(resName, typeof(GameObject));
			if( handKind == HandKind.Left || handKind == HandKind.TwoHand ) {
				lHandObj.weaponObj.go = LoadWeapons_RES_GO;
				LoadWeapons_GO = (GameObject)Instantiate(LoadWeapons_RES_GO);
				LoadWeapons_GO.name = _weaponnameL;
				LoadWeapons_GO.transform.parent = lHandObj.weaponObj.dummy;
				LoadWeapons_GO.transform.localPosition = Vector3.zero;
				LoadWeapons_GO.transform.localRotation = Quaternion.identity;
				LoadWeapons_GO.transform.localScale = Vector3.one;
				
				lHandObj.dynamicWeaponObj = LoadWeapons_GO;
				lWeaponScript = LoadWeapons_GO.GetComponent<ModelWeaponBase>();
				lWeaponScript.setModelBodyScript(this);
				if(levelDataDamage != 0 && levelDataHP != 0 && lWeaponScript != null) {
					lWeaponScript.setWDamage( (int)levelDataDamage );
					lWeaponScript.setWDamageEnemy( (int)levelDataHP );
				}
			}
		}
	}

	/// <summary>
	/// Only stores the indices for init, so calling it after Start does not rebuild the body. An
	/// animator_idx of -1 skips the animator setup.
	/// </summary>
	public virtual void SetModelIndex(int model_idx, int texture_idx, int animator_idx)
	{
		index = model_idx;
		textutrIndex = texture_idx;
		
		if(animator_idx != -1) {
			if(!animatorScript) {
				animatorScript = GetComponent<ModelAnimator>();
			}
			if(animatorScript) {
				animatorScript.initAnimatorData( AnimatorData.getAnimatorData( animator_idx ), animator_idx );
			}
		}
	}
	
	public virtual void setAnimatorController(RuntimeAnimatorController _controller) {
		if(!animatorScript) {
			animatorScript = GetComponent<ModelAnimator>();
		}
		if(animatorScript) {
			animatorScript.setController( _controller );
		}
	}
	
	/// <summary>
	/// true hands the body to physics: the ragdoll rigidbodies get gravity and stop being
	/// kinematic, and the ragdoll colliders turn on. The controller, hit, head and NPC colliders
	/// and the animator turn off; false reverses all of this. headObj with a collider and
	/// npcCollider must be assigned.
	/// </summary>
	public virtual void setRagdollEnable(bool _enable) {
		for(int i = 0; i < ragdollRigidbody.Length; ++i) {
			if((bool)ragdollRigidbody[i]) {
				ragdollRigidbody[i].useGravity = _enable;
				ragdollRigidbody[i].isKinematic = !_enable;
			}
		}
		for(int i = 0; i < ragdollCollider.Length; ++i) {
			if((bool)ragdollCollider[i]) {
				ragdollCollider[i].enabled = _enable;
			}
		}
		
		if(characterController != null) {
			characterController.enabled = !_enable;
		}
		if((bool)hitCollider) {
			hitCollider.enabled = !_enable;
		}
		
		headObj.collider.enabled = !_enable;
		npcCollider.enabled = !_enable;
		
		if((bool)animatorScript) {
			animatorScript.setAnimatorEnabled( !_enable );
		}
	}
	
	/// <summary>
	/// Returns two entries for TwoHand, right hand first, and one entry otherwise. An entry is null
	/// if that hand's weapon was never loaded.
	/// </summary>
	public virtual GameObject[] getWeaponGO() {
		GameObject[] tmpGOs = null;
		int idx = 0;
		if(handKind == HandKind.TwoHand) {
			tmpGOs = new GameObject[2];
		} else {
			tmpGOs = new GameObject[1];
		}
		
		if( handKind == HandKind.Right || handKind == HandKind.TwoHand ) {
			tmpGOs[idx++] = rHandObj.dynamicWeaponObj;
		}
		if( handKind == HandKind.Left || handKind == HandKind.TwoHand ) {
			tmpGOs[idx++] = lHandObj.dynamicWeaponObj;
		}		
		return tmpGOs;
	}
	
	/// <summary>
	/// Replaces the right weapon object and its script, then snaps it onto the right dummy.
	/// </summary>
	public virtual void setRighrWeaponGO(GameObject weapon_go) {
		rHandObj.dynamicWeaponObj = weapon_go;
		rWeaponScript = rHandObj.dynamicWeaponObj.GetComponent<ModelWeaponBase>();
		resumeWeaponGODummy();
	}
	
	/// <summary>
	/// A hand is re-seated only when its weapon script exists and handKind includes that hand.
	/// </summary>
	public virtual void resumeWeaponGODummy() {
		GameObject tmpGO = null;
		if( rWeaponScript ) {
			if( handKind == HandKind.Right || handKind == HandKind.TwoHand ) {
				tmpGO = rHandObj.dynamicWeaponObj;
				tmpGO.transform.parent = rHandObj.weaponObj.dummy;
				tmpGO.transform.localPosition = Vector3.zero;
				tmpGO.transform.localRotation = Quaternion.identity;
			}
		}
		if( lWeaponScript ) {
			if( handKind == HandKind.Left || handKind == HandKind.TwoHand ) {
				tmpGO = lHandObj.dynamicWeaponObj;
				tmpGO.transform.parent = lHandObj.weaponObj.dummy;
				tmpGO.transform.localPosition = Vector3.zero;
				tmpGO.transform.localRotation = Quaternion.identity;
			}
		}
	}
	
	
/** ============================ gun change Hand =========================== **/
	public virtual void gunChangeHand() {
		// Stage 1 is answered once and marked 2. The weapon of a single-handed body is reparented
		// to the opposite dummy, and Unity keeps its world pose, so no local reset is done here.
		// TwoHand bodies are not moved.
		if(animatorScript && animatorScript.gunChangeHand == 1) {
			animatorScript.gunChangeHand = 2;
			GameObject tmpGO = null;
			if( handKind == HandKind.Right ) {
				tmpGO = rHandObj.dynamicWeaponObj;
				tmpGO.transform.parent = lHandObj.weaponObj.dummy;
			}
			if( handKind == HandKind.Left ) {
				tmpGO = lHandObj.dynamicWeaponObj;
				tmpGO.transform.parent = rHandObj.weaponObj.dummy;
			}
		}
	}
	
	public virtual void gunReturnHand() {
		// On stage 3, the weapon returns to its own dummy with its local pose zeroed, and the
		// animator's hand-change data is reinitialised.
		if(animatorScript && animatorScript.gunChangeHand == 3) {
			GameObject tmpGO = null;
			if( handKind == HandKind.Right ) {
				tmpGO = rHandObj.dynamicWeaponObj;
				tmpGO.transform.parent = rHandObj.weaponObj.dummy;
				tmpGO.transform.localPosition = Vector3.zero;
				tmpGO.transform.localRotation = Quaternion.identity;
			}
			if( handKind == HandKind.Left ) {
				tmpGO = lHandObj.dynamicWeaponObj;
				tmpGO.transform.parent = lHandObj.weaponObj.dummy;
				tmpGO.transform.localPosition = Vector3.zero;
				tmpGO.transform.localRotation = Quaternion.identity;
			}
			
			animatorScript.initGunChangeHandData();
		}
	}
/** ============================ gun change Hand =========================== **/
	
	public virtual void setDamageHP(float _damage, float _hp) {
		// Stored, so weapons loaded later also receive the values. Loaded weapons get them cast to
		// int.
		levelDataDamage = _damage;
		levelDataHP = _hp;
		if(rWeaponScript != null) {
			rWeaponScript.setWDamage((int)(_damage));
			rWeaponScript.setWDamageEnemy((int)(_hp));
		}
		if(lWeaponScript != null) {
			lWeaponScript.setWDamage((int)(_damage));
			lWeaponScript.setWDamageEnemy((int)(_hp));
		}
	}
	/// <summary>
	/// The value goes to each weapon's setWDamageEnemy and is kept in levelDataDamage, which
	/// LoadWeapons reads.
	/// </summary>
	public virtual void setEnemyDamage(float _damage) {
		levelDataDamage = _damage;
		if(rWeaponScript != null) {
			rWeaponScript.setWDamageEnemy((int)(_damage));
		}
		if(lWeaponScript != null) {
			lWeaponScript.setWDamageEnemy((int)(_damage));
		}
	}
	
	public virtual void setAnimatorDataIdx(int _idx) {
		if(animatorScript == null) {
			animatorScript = GetComponent<ModelAnimator>();
		}
		animatorScript.setAnimatorDataIdx(_idx);
	}
	
	/// <summary>
	/// Destroys only the Collider components, not their GameObjects.
	/// </summary>
	public virtual void delAllCollider() {
		if((bool)hitCollider) {
			Destroy( hitCollider );
		}
		if((bool)headObj && (bool)headObj.collider) {
			Destroy( headObj.collider );
		}
	}
	
	public virtual void setWeaponsDataLv(int[] _lvs) {
		//sniper, recoil, grenade, acc도우미
		weaponsDataLv = new int[_lvs.Length];
		for(int i = 0; i < _lvs.Length; ++i) {
			weaponsDataLv[i] = _lvs[i];
		}
	}
	
	public virtual void openSmoke() {
		// Each call spawns another smoke instance under smokeDummy. Nothing happens unless both
		// fields are set.
		if((bool)smokeObj && (bool)smokeDummy) {
			GameObject tmpGO = (GameObject)Instantiate( smokeObj );
			tmpGO.transform.parent = smokeDummy;
			tmpGO.transform.localPosition = Vector3.zero;
			tmpGO.transform.localRotation = Quaternion.identity;
		}
	}
	
/** =====================================================================================================================**/
	public virtual bool weaponFireR() {
		if(rWeaponScript != null) {
			return rWeaponScript.Fire();
		}
		return false;
	}
	public virtual bool weaponFireL() {
		if(lWeaponScript != null) {
			return lWeaponScript.Fire();
		}
		return false;
	}
	public virtual bool weaponFire() {
		// Both hands always fire, since there is no short-circuit. The result is true if either
		// fired: right false and left true gives true, and with no weapons the result is false.
		bool tmpBool = true;
		tmpBool = weaponFireR();
		tmpBool = weaponFireL() ? true : tmpBool;
		return tmpBool;
	}
/** =====================================================================================================================**/
	public virtual void weaponFireR(int _damage, Vector3 _pos, bool is_rocket) {
		if(rWeaponScript != null) {
			rWeaponScript.Fire(_damage, _pos, is_rocket);
		}		
	}
	public virtual void weaponFireL(int _damage, Vector3 _pos, bool is_rocket) {
		if(lWeaponScript != null) {
			lWeaponScript.Fire(_damage, _pos, is_rocket);
		}		
	}
	public virtual void weaponFire(int _damage, Vector3 _pos, bool is_rocket) {		
		weaponFireR(_damage, _pos, is_rocket);
		weaponFireL(_damage, _pos, is_rocket);
	}
	
/** =====================================================================================================================**/
	public virtual void weaponFireR(int _damage, Vector3 _pos) {
		if(rWeaponScript != null) {
			rWeaponScript.FireGrenade(_damage, _pos);
		}		
	}
	public virtual void weaponFireL(int _damage, Vector3 _pos) {
		if(lWeaponScript != null) {
			lWeaponScript.FireGrenade(_damage, _pos);
		}
	}
	public virtual void weaponFire(int _damage, Vector3 _pos) {
		weaponFireR(_damage, _pos);
		weaponFireL(_damage, _pos);
	}
	
/** =====================================================================================================================**/
	
	public virtual void weaponFireOverR() {
		if(rWeaponScript != null) {
			rWeaponScript.FireOver();
		}		
	}
	public virtual void weaponFireOverL() {
		if(lWeaponScript != null) {
			lWeaponScript.FireOver();
		}
	}
	public virtual void weaponFireOver() {
		weaponFireOverR();
		weaponFireOverL();
	}
/** =====================================================================================================================**/
	public virtual void weaponOutShellR() {
		if(rWeaponScript != null) {
			rWeaponScript.outShell();
		}		
	}
	public virtual void weaponOutShellL() {
		if(lWeaponScript != null) {
			lWeaponScript.outShell();
		}
	}
	public virtual void weaponOutShell() {
		weaponOutShellR();
		weaponOutShellL();
	}
	
	
/** =====================================================================================================================**/
	public virtual void weaponReload() {
		if(rWeaponScript != null) {
			rWeaponScript.Reload();
		}
		if(lWeaponScript != null) {
			lWeaponScript.Reload();
		}
	}
	public virtual void weaponLoad() {
		if(rWeaponScript != null) {
			rWeaponScript.Load();
		}
		if(lWeaponScript != null) {
			lWeaponScript.Load();
		}
	}
	
	public virtual void weaponSetReloadTime( float _time ) {
		if(rWeaponScript != null) {
			rWeaponScript.setReloadTime( _time );
		}
		if(lWeaponScript != null) {
			lWeaponScript.setReloadTime( _time );
		}
	}
	public virtual void weaponSetLoadTime( float _time ) {
		if(rWeaponScript != null) {
			rWeaponScript.setLoadTime( _time );
		}
		if(lWeaponScript != null) {
			lWeaponScript.setLoadTime( _time );
		}
	}
	
	public virtual void weaponReadyFireR() {
		if(rWeaponScript != null) {
			rWeaponScript.readyFire();
		}
	}
	public virtual void weaponReadyFireL() {
		if(lWeaponScript != null) {
			lWeaponScript.readyFire();
		}
	}
	public virtual void weaponReadyFire() {
		weaponReadyFireR();
		weaponReadyFireL();
	}
/** =====================================================================================================================**/
	public virtual void weaponAddBulletR() {
		if(rWeaponScript != null) {
			rWeaponScript.enabledObject( true );
		}
	}
	public virtual void weaponAddBulletL() {
		if(lWeaponScript != null) {
			lWeaponScript.enabledObject( true );
		}
	}
	public virtual void weaponAddBullet() {
		weaponAddBulletR();
		weaponAddBulletL();
	}
	
	public virtual void weaponSetTargetR(Transform _target) {
		if(rWeaponScript != null) {
			rWeaponScript.setTarget( _target );
		}
	}
	public virtual void weaponSetTargetL(Transform _target) {
		if(lWeaponScript != null) {
			lWeaponScript.setTarget( _target );
		}
	}
	public virtual void weaponSetTarget(Transform _target) {
		weaponSetTargetR( _target );
		weaponSetTargetL( _target );
	}
	
	public virtual void setHeadHurt(bool _enabled) {
		// Accessing renderer.material gives this head its own material copy, so shifting _MainTex
		// by 0.5 in x does not affect other heads.
		if((bool)headObj) headObj.renderer.material.SetTextureOffset("_MainTex", _enabled ? new Vector2(0.5f,0) : new Vector2(0,0) );
		
		if((bool)headObj) {
			if( _enabled ) {
				if(!animationScript) animationScript = GetComponent<AIAnimation_Base>();
				// The hurt animation plays only while the animator reports that it can fire.
				if(animationScript && animatorScript && animatorScript.getCanFire()) {
					animationScript.playHurt();
				}
			}
		}
	}
	
	public virtual bool setBigHeadSize(float _bgs) {
		if(headObj != null) {
			headObj.transform.localScale = new Vector3(_bgs, _bgs, _bgs);
			return true;
		}
	
		return false;	
	}
	
	/// <summary>
	/// Returns the head's x scale, 0 before init, and -1 after init when there is no head.
	/// </summary>
	public virtual float getBigHeadSize() {
		if(headObj != null) {
			return headObj.transform.localScale.x;
		}
		if(!isInit) {
			return 0f;
		}
		return -1;
	}
	
	
	//weapon dead event
	public virtual void setDead() {
		// Releases each weapon into the world and calls OutDown on it. Each non-null weapon must
		// carry a ModelWeaponBase.
		GameObject[] tmpWepons = getWeaponGO();
		if(tmpWepons != null) {
			for(int i = 0; i < tmpWepons.Length; ++i) {
				if((bool)tmpWepons[i]) {
					tmpWepons[i].transform.parent = null;
					ModelWeaponBase tmpModelWB = tmpWepons[i].GetComponent<ModelWeaponBase>();
					tmpModelWB.OutDown();
				}
			}
		}
	}
	
	//animator dead event
	public virtual void setDeadAnimator() {
		if(!animationScript) animationScript = GetComponent<AIAnimation_Base>();
		if(animationScript) {
			animationScript.playDeath();
		}
	}
	
	public virtual void setRrevivalAnimator() {
		// Plays "Die Over" and then "Aim".
		animatorScript.Play("Die Over", true);
		animatorScript.Play("Aim");
	}
	
	public virtual void setObjectToRightHandDummy(Transform _tf, bool _enabled) {
		if(_tf != null) {
			setObjectToHandDummy(_tf, _enabled, rHandObj, false);
		}
	}
	
	public virtual void setObjectToRightHandDummy(Transform _tf, bool _enabled, bool is_init) {
		if(_tf != null) {
			setObjectToHandDummy(_tf, _enabled, rHandObj, is_init);
		}
	}
	
	public virtual void setObjectToLeftHandDummy(Transform _tf, bool _enabled) {
		if(_tf != null) {
			setObjectToHandDummy(_tf, _enabled, lHandObj, false);
		}
	}

	public virtual void setObjectToLeftHandDummy(Transform _tf, bool _enabled, bool is_init) {
		if(_tf != null) {
			setObjectToHandDummy(_tf, _enabled, lHandObj, is_init);
		}
	}
	
	/// <summary>
	/// Enabling needs _tf to carry a ModelBodyAnimator. A ColliderSet pointing back to _tf is added
	/// to its hit and head objects on every enable call, and _tf is parented to the hand dummy,
	/// snapping its local pose to zero only when is_init is true. Disabling unparents _tf but
	/// leaves the added ColliderSets in place.
	/// </summary>
	public virtual void setObjectToHandDummy(Transform _tf, bool _enabled, MyHandWeapon _handObj, bool is_init) {
		if(_tf != null) {
			if(_enabled) {
				ColliderSet	tmpScriptColliderSet = null;
				ModelBodyAnimator tmpScript = _tf.gameObject.GetComponent<ModelBodyAnimator>();
				if((bool)tmpScript.hitCollider) {
					tmpScriptColliderSet = tmpScript.hitCollider.gameObject.AddComponent<ColliderSet>();
					tmpScriptColliderSet.myScriptTF = _tf;
				}
				if((bool)tmpScript.headObj) {
					tmpScriptColliderSet = tmpScript.headObj.AddComponent<ColliderSet>();
					tmpScriptColliderSet.myScriptTF = _tf;
				}
				
				_tf.parent = _handObj.weaponObj.dummy;
				if(is_init) {
					_tf.transform.localPosition = Vector3.zero;
					_tf.transform.localRotation = Quaternion.identity;
				}
			} else {
				_tf.parent = null;
			}
		}
	}
	
	/// <summary>
	/// These audio sources are only stored and handed back here.
	/// </summary>
	public virtual void setAudioSource1(AudioSource _as) {
		myAudioSource1 = _as;
	}
	
	public virtual AudioSource getAudioSource1() {
		return myAudioSource1;
	}
	
	public virtual void setAudioSource2(AudioSource _as) {
		myAudioSource2 = _as;
	}
	
	public virtual AudioSource getAudioSource2() {
		return myAudioSource2;
	}
	
	public virtual void setAudioSource3(AudioSource _as) {
		myAudioSource3 = _as;
	}
	
	public virtual AudioSource getAudioSource3() {
		return myAudioSource3;
	}
}
