/*
 * Gameplay helpers for a Unity scene: a hit-distance comparer, bullet-mark decal setup, a pooled
 * effect spawner, a timed or collision-triggered grenade or rocket explosion, and sound selection
 * at start. EffectAmountManager keeps one list per effect slot as static singleton state. Its
 * addObject instantiates effects until a slot's cap is reached, then recycles the oldest. It also
 * uses AudioDynamicObjectOnStart so that only oneTimeNum effects per frame make sound.
 * Grenade_Remover spawns its explosion prefab, passes damage and radius to the Boom_Remover on it,
 * and destroys itself once, guarded by isDead.
 */
using UnityEngine;
using System.Collections;

/// A Comparer for comparing RaycastHits based on distance
[System.Serializable]
public class RaycastSorter : IComparer
{
	/// <summary>
	/// Orders two hits by their distance field, so sorting puts the nearest first. If either
	/// argument is not a RaycastHit, the pair counts as equal.
	/// </summary>
	public virtual int Compare ( object a , object b  )
	{
		 
		return ( (a is RaycastHit) && (b is RaycastHit) ) ? ((RaycastHit) a).distance.CompareTo( ((RaycastHit) b).distance ) : 0;
	}
}


// Little script that generates localized decals from registered decal types.
[System.Serializable]
public class BulletMarks : MonoBehaviour
{
	public Material wood;
	
	public Material paper;
	
	/// <summary>
	/// Returns without changing anything when the hit type has no assigned material or is neither
	/// WOOD nor PAPER. Otherwise it spins this object randomly around its local z axis so marks
	/// vary. It then configures the Decal component on this same object to project onto go alone,
	/// and builds it.
	/// </summary>
	public virtual void  GenerateDecal ( HitType type , GameObject go  )
	{
		Material bulletMtr = null;
		switch ( type )
		{
			case HitType.WOOD		:
				if ( (wood == null) )
				{
					return;
				}
				bulletMtr = wood;
				break;
				
			case HitType.PAPER		:
				if ( (paper == null) )
				{
					return;
				}
				bulletMtr = paper;
				break;
				
			default		:
				return;
		}
		transform.Rotate ((new Vector3 (0, 0, Random.Range (-180f, 180f))));
		Decal.dCount++;
	
		Decal d = (Decal)(gameObject.GetComponent("Decal"));
		d.affectedObjects = new GameObject[1];
		d.affectedObjects[0] = go;
		d.decalMode = DecalMode.Static;
		// The base push keeps the mark just off the surface, and the value returned by
		// BulletMarkManager.Add for this mark is added on top.
		d.pushDistance = 0.009f + BulletMarkManager.Add (gameObject);
		d.decalMaterial = bulletMtr;
		// Half tiling on each axis shows one quarter of the texture. With integer arguments
		// Random.Range(0, 2) returns 0 or 1, so each offset is 0 or 0.5 and one of four quadrants
		// is picked; for example, 1 and 0 give offset (0.5, 0).
		d.tiling.x = 0.5f;
		d.tiling.y = 0.5f;
		d.offset.x = (int)Random.Range (0, 2) * 0.5f;
		d.offset.y = (int)Random.Range (0, 2) * 0.5f;
		d.CalculateDecal ();
		// Parenting after CalculateDecal makes the finished mark follow the hit object as it
		// moves.
		d.transform.parent = go.transform;
	}
}


/// <summary>
/// Singleton pool of effect objects grouped by slot index, with a cap per slot. The static members
/// work through instance, which is set by Start, init or addObject, whichever runs first.
/// </summary>
[System.Serializable]
public class EffectAmountManager : MonoBehaviour
{
	[System.NonSerialized]
	static EffectAmountManager instance;
	
	/// <summary>
	/// Default caps for the 23 slots. A cap of 0 makes addObject spawn nothing for that slot.
	/// </summary>
	public int[] maxAmounts = new int[] { 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 1, 1, 1 };
	
	/// <summary>
	/// One list per slot, holding spawned objects oldest first; index 0 is the next one recycled.
	/// </summary>
	public UnityScript.Lang.Array[] objectArray;
	
	[System.NonSerialized]
	public static int oneTimeNum = 1;
	
	[System.NonSerialized]
	static int oneTimeNumCnt = 0;
	
	public EffectAmountManager ()
	{
		// Sized from the field initializer so there is one list per slot. The lists stay null
		// until init or addObject creates them.
		objectArray = new UnityScript.Lang.Array[maxAmounts.Length];
	}
	
	public virtual void  Start ()
	{
		if ((instance == null))
		{
			instance = (this);
		}
	}
	
	public virtual void  Update ()
	{
		oneTimeNumCnt = 0;
	}
	
	/// <summary>
	/// Sets new caps for the first maxamount.Length slots and gives each of them a fresh list,
	/// while later slots keep their caps. An existing instance first has all its pooled objects
	/// destroyed. A maxamount longer than the slot count is refused with nothing copied, so a fresh
	/// instance keeps its default caps and null lists.
	/// </summary>
	public static  void  init ( int[] maxamount  )
	{
		GameObject _obj = null;
		int i = 0;
		if ((instance == null))
		{
			_obj = new GameObject ("EffectAmountManager");
			instance = _obj.AddComponent<EffectAmountManager> ();
			if ((maxamount.Length > instance.maxAmounts.Length))
			{
				if ((Debug.isDebugBuild))
				{
					Debug.LogError (" EffectAmountManager - Init maxamount.Length is Over maxAmounts.Length!");
				}
				return ;
			}
			for(i = 0; i < maxamount.Length; i++ ){
				if ((Debug.isDebugBuild))
				{
					Debug.Log (" EffectAmountManager - Init maxamount[" + i + "]:" + maxamount[i] + " ,instance.maxAmounts[i]:" + instance.maxAmounts[i]);
				}
				(instance.objectArray[i]) = new UnityScript.Lang.Array ();
				(instance.maxAmounts[i]) = maxamount[i];
			}
		}
		else
		{
			clearObject ();
			if ((maxamount.Length > instance.maxAmounts.Length))
			{
				if ((Debug.isDebugBuild))
				{
					Debug.LogError (" EffectAmountManager - Init maxamount.Length is Over maxAmounts.Length!");
				}
				return ;
			}
			for(i = 0; i < maxamount.Length; i++ ){
				if ((Debug.isDebugBuild))
				{
					Debug.Log (" EffectAmountManager - Init maxamount[" + i + "]:" + maxamount[i] + " ,instance.maxAmounts[i]:" + instance.maxAmounts[i]);
				}
				(instance.objectArray[i]) = new UnityScript.Lang.Array ();
				(instance.maxAmounts[i]) = maxamount[i];
			}
		}
	}
	
	/// <summary>
	/// The effect kind stands for its slot index.
	/// </summary>
	public static GameObject addObject ( EFFECTKIND _kind , GameObject _go , Vector3 _pos , Quaternion _quaterion )
	{
		return addObject((int)_kind, _go, _pos, _quaterion);
	}

	/// <summary>
	/// Returns an effect at the given position and rotation from slot _idx, or null when that
	/// slot's cap is 0. Creates the singleton with empty lists if none exists.
	/// </summary>
	public static   GameObject addObject ( int _idx , GameObject _go , Vector3  _pos , Quaternion _quaterion   )
	{
		GameObject _obj = null;
		int i = 0;
		if ((instance == null))
		{
			_obj = new GameObject ("EffectAmountManager");
			instance = _obj.AddComponent<EffectAmountManager> ();
			for(i = 0; i < instance.objectArray.Length; i++ ){
				(instance.objectArray[i]) = new UnityScript.Lang.Array ();
			}
		}
		if ((instance.objectArray[_idx] == null))
		{
			(instance.objectArray[_idx]) = new UnityScript.Lang.Array ();
		}
		if ( instance.maxAmounts[_idx] == 0) return null;
		GameObject go = null;
		// When the slot is full, the oldest object is moved to the new pose and sent to the end of
		// the list, so with cap 6 the seventh call reuses the first object spawned. A reused
		// object is not started again, so its sound is played here, and only while the per-frame
		// count is below oneTimeNum.
		if ((instance.objectArray[_idx].length >= instance.maxAmounts[_idx]))
		{
			go = (instance.objectArray[_idx][0] as GameObject);
			go.transform.position = _pos;
			go.transform.rotation = _quaterion;
			(instance.objectArray[_idx]).RemoveAt (0);
			(instance.objectArray[_idx]).Add (go);
			int _cnt;
			// Post-increment: _cnt holds the count before this effect. With oneTimeNum 1, the
			// first effect of a frame sees 0 and plays, while later ones see 1 or more.
			oneTimeNumCnt = (_cnt = oneTimeNumCnt) + 1;
			if ((_cnt < oneTimeNum))
			{
				AudioDynamicObjectOnStart _as = go.GetComponent<AudioDynamicObjectOnStart>();
				if (( _as ))
				{
					_as.PlaySoundRand ();
				}
			}
		}
		else
		{
			// A new object plays its own sound in Start, which runs after this call returns.
			// Turning it off here for effects past the per-frame limit therefore takes effect.
			go = (Object.Instantiate (_go, _pos, _quaterion) as GameObject);
			(instance.objectArray[_idx]).Add (go);
			go.transform.parent = (instance).transform;
			int _cnt2;
			oneTimeNumCnt = (_cnt2 = oneTimeNumCnt) + 1;
			if ((_cnt2 >= oneTimeNum))
			{
				AudioDynamicObjectOnStart _as2 = go.GetComponent<AudioDynamicObjectOnStart>();
				if ((_as2))
				{
					_as2.SetTurnOff (true);
				}
			}
		}
		// Restarting every child particle system makes recycled objects replay from the start, as
		// new ones do.
		ParticleSystem[] chs = go.GetComponentsInChildren<ParticleSystem>();
		for(i = 0; i < chs.Length; i++ ){
			if ((chs[i] != null))
			{
				chs[i].Play ();
			}
		}
		
		return go;
	}
	
	/// <summary>
	/// Destroys every pooled object and empties each list, keeping the caps. Does nothing when no
	/// instance exists.
	/// </summary>
	public static  void  clearObject (  )
	{
		GameObject go = null;
		if ((instance == null))
		{
			return ;
		}
		for(int i = 0; i < instance.objectArray.Length;i++){
			if ((instance.objectArray[i] != null) && instance.objectArray[i].length > 0){
				for (int j = 0;j < instance.objectArray[i].length;j++){
					go = (instance.objectArray[i][j] as GameObject);
					Destroy (go);
				}
				(instance.objectArray[i]).Clear ();
			}
		}
	}
}

/// <summary>
/// Base for objects that remove themselves. isDead marks one already removed, and HitDead and Main
/// are empty hooks for subclasses.
/// </summary>
[System.Serializable]
public class RemoverBase : MonoBehaviour
{
	public bool isDead = false;
	
	public virtual void  HitDead ()
	{
		
	}
	
	public virtual void  Main ()
	{
		
	}
}


/// <summary>
/// Explodes when removeTime seconds pass or, for rockets, on any collision, then destroys itself or
/// its parent.
/// </summary>
[System.Serializable]
public class Grenade_Remover : RemoverBase
{
	public float removeTime = 3.0f;
	public GameObject BoomObject = null;
	public BOOMKIND boomKind;
	public bool isRocket = false;
	public bool isUseITween = false;
	
	float nowTime = 0.0f;
	public float bombDamage = 0.0f;
	public float bombEnemyDamage = 0.0f;
	public float Radius = 0.0f;
	public bool IsOnlyHitPlayer = false;
	public bool OpenBombEffect = true;
	
	/// <summary>
	/// When above zero, assignObj entries are detached on death and destroyed after this many
	/// seconds instead of at once with the grenade.
	/// </summary>
	public float timeToDestoryAssignObj = 0.0f;
	public GameObject[] assignObj;
	
	
	/// <summary>
	/// Loads a default explosion prefab only when none was assigned. The name is chosen by boomKind
	/// and gets the _low suffix unless the effect level is High. Other boomKind values leave
	/// BoomObject null.
	/// </summary>
	public virtual void  Awake ()
	{
		if((BoomObject == null))
		{
			Effect_Level level = ConstInstance.getEffectLevel ();
			string lowStr = "";
			if(level == Effect_Level.High) lowStr = "";
			else lowStr = "_low";
			                                         
			if((boomKind == BOOMKIND.Normal))
			{
				BoomObject = Resources.Load("Prefab/particles/WeaponEffect/" + "explosion_grenade" + lowStr) as GameObject;
			}else if(boomKind == BOOMKIND.Flash){
				BoomObject = Resources.Load("Prefab/particles/WeaponEffect/" + "explosion_flash" + lowStr) as GameObject;
			}else if(boomKind == BOOMKIND.BigBomb){
				BoomObject = Resources.Load("Prefab/particles/WeaponEffect/" + "explosion_bomb" + lowStr) as GameObject;
			}
		}
	}
	
	public virtual void  Start ()
	{
		nowTime = 0;
		// While iTween moves the object, gravity is off so physics does not pull it from the tween
		// path; OnCollisionEnter turns gravity back on.
		if(isUseITween){
			Rigidbody v =  GetComponent("Rigidbody") as Rigidbody;
			v.useGravity = false;
		}
	}
	
	public virtual void  setRemoveTime ( float _time  )
	{
		removeTime = _time;
	}
	
	public virtual void  SetbombDamage ( float damages  )
	{
		bombDamage = damages;
	}
	
	public virtual void  SetbombEnemyDamage ( float damages  )
	{
		bombEnemyDamage = damages;
	}
	
	public virtual void  SetbombRadius ( float rad  )
	{
		Radius = rad;
	}
	
	public virtual void  SetOnlyHitPlayer ( bool hitplayer  )
	{
		IsOnlyHitPlayer = hitplayer;
	}
	
	public virtual void SetRocket ( bool isrocket  )
	{
		isRocket = isrocket;
	}
	
	public virtual void SetUseITween ( bool isuse  )
	{
		isUseITween = isuse;
	}
	
	/// <summary>
	/// Acts at most once. Later calls, from Update each frame after the timer or from collisions,
	/// return at the isDead check.
	/// </summary>
	public virtual void  Dead ( bool hitplayer  )
	{
		GameControlBase gameControll = null;
		ParticleSystem par = null;
		Boom_Remover boomRemo = null;
		int i = 0;
		bool isGrenade = true;
		
		if(isDead)
		{
			return;
		}
		i=0;
		
		
		if(OpenBombEffect){
			GameObject bomb = GameObject.Instantiate(BoomObject) as GameObject;
			
			if((bomb != null))
			{
				
				bomb.transform.position = transform.position;
				boomRemo = (Boom_Remover)((bomb.GetComponent("Boom_Remover")));
				if((boomRemo != null))
				{
					// Damage values reach the explosion only when bombDamage is non-zero, and the
					// radius only when Radius is non-zero; otherwise the Boom_Remover keeps the
					// values it already holds. SetCanHitEnemy(!hitplayer) stops an explosion aimed
					// at the player from hitting enemies.
					if((bombDamage != 0)) 
					{
						if(hitplayer)
						{
							boomRemo.SetbombDamage(bombDamage);
							boomRemo.SetbombEnemyDamage(bombEnemyDamage);
						}else{
							boomRemo.SetbombDamage(bombDamage);
							boomRemo.SetbombEnemyDamage(bombEnemyDamage);
						}
					}
					
					if ((Radius != 0))
					{
						boomRemo.SetbombRadius(Radius);
					}
					
					boomRemo.SetCanHitEnemy(!hitplayer);
				}
				
				BombEffectAmountManager.Add (bomb);
			}
		}
		
		// isGrenade is always true here, so the player takes bombDamage directly whenever
		// hitplayer is true.
		if((hitplayer == isGrenade))
		{
			gameControll = ConstInstance.gameControl;
			if((gameControll != null) )
			{
				gameControll.applyDamage(bombDamage);
				if((Debug.isDebugBuild))
				{
					Debug.Log("Hit Player Damage:" + bombDamage);
				}
			}
		}
		
		// Detaching keeps these objects alive when the grenade or its parent is destroyed below.
		// Stopping the particle system halts new emission during the delay.
		if((timeToDestoryAssignObj > 0)){
			for(i = 0; i < assignObj.Length;i ++)
			{
				if((assignObj[i]))
				{
					assignObj[i].transform.parent = null;
					par = assignObj[i].GetComponent<ParticleSystem>();
					if((par))
					{
						par.Stop();
					}
					
					Destroy(assignObj[i], timeToDestoryAssignObj);
				}
			}
		}
		
		
		// When the grenade sits under a parent, the whole parent is destroyed, which removes this
		// object too.
		if(transform.parent != null){
			Destroy(transform.parent.gameObject);
		}else{
			Destroy(gameObject);
		}
		
		
		isDead = true;
	}
	
	public override void  HitDead ()
	{
		Dead (false);
	}
	
	/// <summary>
	/// Anything on the Player layer counts as a player hit. Only rockets explode on contact; other
	/// objects wait for the timer in Update.
	/// </summary>
	public virtual void  OnCollisionEnter ( Collision collision  )
	{
		bool hitplayer = false;
		if(collision.transform.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			hitplayer = true;
		}
		if(isRocket)
		{
			Dead(hitplayer);
		}
		
		// Removing the iTween from this object and its parent hands motion back to physics, and
		// restoring gravity lets the object fall.
		if(isUseITween){
			
			iTween itwe = GetComponent("iTween") as iTween;
			if((itwe != null)){
				Destroy(itwe);
			}
			itwe = transform.parent.GetComponent("iTween") as iTween;
			if((itwe != null)){
				Destroy(itwe);
			}
			
			Rigidbody v =  GetComponent("Rigidbody") as Rigidbody;
			v.useGravity = true;
		}
	}
	
	public virtual void  Update ()
	{
		// A timed detonation passes IsOnlyHitPlayer, so it damages the player, and cannot hit
		// enemies, only when that flag is set.
		nowTime += Time.deltaTime;
		if(nowTime >= removeTime){
			Dead(IsOnlyHitPlayer);
		}
	}
}


/// <summary>
/// Plays one of the inherited Clips at start, unless TurnOff was set before Start runs.
/// </summary>
[System.Serializable]
public class AudioDynamicObjectOnStart : AudioDynamicObject
{
	public bool TurnOff = false;
	
	int randNum = 0;
	
	public bool isRandMaxSeed = true;
	
	public virtual void SetTurnOff ( bool on_off  )
	{
		TurnOff = on_off;
		
	}
	
	/// <summary>
	/// With isRandMaxSeed the clip index is random among all clips; the integer Random.Range
	/// excludes its upper bound, so 3 clips give 0 to 2. Otherwise the index is 0.
	/// </summary>
	public virtual void  Awake ()
	{
		if((isRandMaxSeed == true))
		{
			randNum = Random.Range(0, Clips.Length);
		}else{
			if(Clips.Length > 0)
			{
				randNum = 0;
			}
		}
	}
	
	/// <summary>
	/// Plays at once when DelayTime is Zero, and otherwise through the delayed play. A TurnOff
	/// object stays silent until PlaySoundRand is called, as EffectAmountManager does when
	/// recycling.
	/// </summary>
	public virtual void  Start ()
	{
		if(TurnOff){
		}else
		{
			if(DelayTime == AudioDelay.Zero){
				PlaySoundRand();
			}else{
				
				PlayDelaySoundRand();
			}
		}
	}
	
	/// <summary>
	/// An index at or past Clips.Length is refused, and the previous choice is kept.
	/// </summary>
	public virtual void SetPlaySoundIndex ( int idx  )
	{
		if(idx < Clips.Length)
		{
			randNum = idx;
		}else{
			if((Debug.isDebugBuild))
			{
				Debug.LogError("  SetPlaySoundIndex is over rang : " + idx + "    ,Clips.Length :" + Clips.Length);
			}
		}
	}
	
	/// <summary>
	/// Selects the last clip. With no clips the index is left unchanged.
	/// </summary>
	public virtual void SetPlaySoundIndexMax ()
	{
		if(Clips.Length > 0)
		{
			randNum = Clips.Length -1;
		}else{
			if((Debug.isDebugBuild))
			{
				Debug.LogError("  SetPlaySoundIndexMax - Clips.Length is Empty ");
			}
		}
	}
	
	public virtual void PlaySoundRand ()
	{
		PlaySound(randNum);
	}
	
	public virtual void PlayDelaySoundRand ()
	{
		PlayDelaySound(randNum);
	}
}


[System.Serializable]
public class PlayAnimationItem : MonoBehaviour
{
	public string playAnimation = "";
	
	/// <summary>
	/// Plays the named clip on the Animation component. An empty name does nothing.
	/// </summary>
	public virtual void PlayAnimation ()
	{
		if(playAnimation !=  "")
		{
			animation.Play(playAnimation);
		}
	}
	public virtual void Main ()
	{
		
	}
}


/// <summary>
/// Plain record of an audio entry and its settings. The constructor copies each argument into the
/// matching field.
/// </summary>
[System.Serializable]
public class AudioAmountObject
{
	public object ASObject;
	
	public bool IsBreak;
	
	public int Priority;
	public AudioPriorityKind Kind;
	
	
	public AudioDelay DelayTime;
	
	public  AudioAmountObject (object obj ,AudioPriorityKind kind  , bool isbreak , int priority , AudioDelay delaytime)
	{
		ASObject = obj;
		
		IsBreak = isbreak;
		
		Priority = priority;
		Kind = kind;
		
		DelayTime = delaytime;
	}
}
