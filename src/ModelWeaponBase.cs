/*
 * Base for weapon models. It holds damage values, sound clips, colliders and a link to the owning
 * ModelBodyAnimator, and gives empty defaults for firing, reloading and grenade actions. Each
 * Play*Sound family picks clip 0 or a given index and passes it to PlaySound. PlaySound routes by
 * owner: a weapon of a non-player or with no owner adds the clip through AudioAmountManager with
 * 128, while a player weapon reuses or creates an AudioSource shared with its body. Fire sounds
 * use slot 1 and all other sounds slot 2. getGun and OutDown switch physics and colliders between
 * the held and dropped states.
 */
using UnityEngine;

[System.Serializable]
public class ModelWeaponBase : MonoBehaviour
{
	/// <summary>
	/// Delay in seconds that Die and destroySelf wait before destroying the object.
	/// </summary>
	public float removeTime=3;
	protected float removeTimeCnt = -1;
	public AudioClip[] fireClips;
	public AudioClip[] reloadClips;
	public AudioClip[] loadClips;
	public AudioClip[] readyClips;
	public AudioClip launchClip;
	
	public ModelBodyAnimator modelBodyScript;
	public AudioSource myAudioSource1;
	public AudioSource myAudioSource2;
	public AudioSource myAudioSource3;
	
	public Collider[] allCollider;
	
	public int damage=100;
	public int damageEnemy=100;
	public Transform target;
	
	public float timeToFire;
	public float timeToFireCnt;
	private float reloadTime;
	private float loadTime;
	/// <summary>
	/// Pitch used on the shared source when a ready clip plays through PlaySound.
	/// </summary>
	public float readySpeed = 1;
	
	/// <summary>
	/// When true, FireOver plays readyClips[0] on audio slot 3.
	/// </summary>
	public bool isFireOverSound = false;
	
	/// <summary>
	/// Multiplier on the launch direction in ModelWeapon.FireGrenade.
	/// </summary>
	public int ThrowSpeed = 15;
	public virtual void setWDamage(int _damage)		{damage = _damage;}
	public virtual int getWDamage()					{return damage;}
	public virtual void setWDamageEnemy(int _damage){damageEnemy = _damage;}
	public virtual int getWDamageEnemy()			{return damageEnemy;}
	
	public virtual void Die()
	{
		// The same delayed destroy as destroySelf.
		Destroy(gameObject, removeTime);
	}
	public virtual void enabledObject(bool isenabled)
	{
		
	}
	public virtual void readyFire()
	{
	}
	public virtual void Reload()
	{
		
	}
	public virtual void Load()
	{
		
	}
	public virtual void setReloadTime(float _time)
	{
		reloadTime = _time;
	}
	public virtual void setLoadTime(float _time)
	{
		loadTime = _time;
	}
	public virtual bool Fire()
	{
		// These defaults report that no shot was fired.
		return false;
	}
	public virtual bool Fire(int _damage, Vector3 _pos, bool is_rocket)
	{
		return false;
	}
	public virtual void FireOver()
	{
		if(isFireOverSound)
		{
			if(readyClips.Length>0)
			{
				// On first use, slot 3 is looked up on the body or created there, so later calls
				// reuse one source. Without a body, a new source is made with 128 and kept only on
				// this weapon.
				if(myAudioSource3==null)
				{
					if(modelBodyScript)
					{
						if(modelBodyScript.getAudioSource3() != null)
						{
							myAudioSource3 = modelBodyScript.getAudioSource3();
							AudioAmountManager.Add(myAudioSource3, readyClips[0], AudioPriorityKind.NORMAL, true);
						}
						else
						{
							// Player bodies pass 15 and others 128.
							myAudioSource3 = AudioAmountManager.Add(modelBodyScript.isPlayer? 15 : 128, readyClips[0], AudioPriorityKind.NORMAL, true);
							modelBodyScript.setAudioSource3(myAudioSource3);
						}
					}
					else
					{
						myAudioSource3 = AudioAmountManager.Add(128, readyClips[0], AudioPriorityKind.NORMAL, true);
					}
				}
				else
				{
					AudioAmountManager.Add(myAudioSource3, readyClips[0], AudioPriorityKind.NORMAL, true);
				}
				// Ready clips here always play at pitch 1, not at readySpeed.
				myAudioSource3.pitch = 1;
			}
		}
	}
	public virtual void outShell()
	{
		
	}
	
	public virtual void FireGrenade(int _damage, Vector3 target_pos)
	{
		

	}
	/// <summary>
	/// Muzzle effect of a shot; a weapon without one shows nothing.
	/// </summary>
	public virtual void gunFireParticle()
	{
	}
	/// <summary>
	/// Launches grenade_out_obj from dynamic_obj at weapons_target and returns the launched
	/// object; a weapon without a projectile launches nothing and returns null.
	/// </summary>
	public virtual GameObject addITweenGrenadeObject(GameObject dynamic_obj, GameObject grenade_out_obj, Transform weapons_target)
	{
		return null;
	}
	/// <summary>
	/// Throws grenade_out_obj from dynamic_obj toward target_pos; a weapon without a projectile
	/// throws nothing.
	/// </summary>
	public virtual void throwGenerateStuff(GameObject dynamic_obj, GameObject grenade_out_obj, Vector3 target_pos, bool is_rocket)
	{
	}
	/// <summary>
	/// The overload with no argument plays index 0; an index at or past the array length plays
	/// nothing. The reload, load and ready families work the same way.
	/// </summary>
	public virtual void PlayFireSound()
	{
		if(fireClips.Length>0){
			PlayFireSound(fireClips[0]);
		}
	}
	public virtual void PlayFireSound(int _idx_)
	{
		if(fireClips.Length>_idx_){
			PlayFireSound(fireClips[_idx_]);
		}
	}
	public virtual void PlayFireSound(AudioClip _clip)
	{
		PlaySound(_clip, AudioPriorityKind.FIRE, 1.0f, AUDIOSOURCE_KIND.Fire);
	}
	public virtual void PlayReloadSound()
	{
		if(reloadClips.Length>0){
			PlayReloadSound(reloadClips[0]);
		}
	}
	public virtual void PlayReloadSound(int _idx_)
	{
		if(reloadClips.Length>_idx_){
			PlayReloadSound(reloadClips[_idx_]);
		}
	}
	public virtual void PlayReloadSound(AudioClip _clip)
	{
		// Reload and load clips share the non-fire audio slot.
		PlaySound(_clip, AudioPriorityKind.NORMAL, 1.0f, AUDIOSOURCE_KIND.Reload);
	}
	public virtual void PlayLoadSound()
	{
		if(loadClips.Length>0){
			PlayLoadSound(loadClips[0]);
		}
	}
	public virtual void PlayLoadSound(int _idx_)
	{
		if(loadClips.Length>_idx_){
			PlayLoadSound(loadClips[_idx_]);
		}
	}
	public virtual void PlayLoadSound(AudioClip _clip)
	{
		PlaySound(_clip, AudioPriorityKind.NORMAL, 1.0f, AUDIOSOURCE_KIND.Reload);
	}
	public virtual void PlayReadySound()
	{
		if(readyClips.Length>0){
			PlayReadySound(readyClips[0]);
		}
	}
	public virtual void PlayReadySound(int _idx_)
	{
		if(readyClips.Length>_idx_){
			PlayReadySound(readyClips[_idx_]);
		}
	}
	public virtual void PlayReadySound(AudioClip _clip)
	{
		PlaySound(_clip, AudioPriorityKind.NORMAL, readySpeed, AUDIOSOURCE_KIND.Reload);
	}
	public virtual void PlayLaunchSound()
	{
		if(launchClip){
			PlayLaunchSound(launchClip);
		}
	}	
	public virtual void PlayLaunchSound(AudioClip _clip)
	{
		PlaySound(_clip, AudioPriorityKind.FIRE, 1.0f, AUDIOSOURCE_KIND.Fire);
	}
	public virtual void PlaySound(AudioClip _clip, AudioPriorityKind _kind, float _speed, AUDIOSOURCE_KIND _source_kind)
	{
		// Non-player weapons keep no source, so each clip goes through AudioAmountManager with
		// 128.
		if(modelBodyScript!=null){
			if(!modelBodyScript.isPlayer){
				AudioAmountManager.Add(128,_clip,_kind,true);
			}else{
				if(_source_kind == AUDIOSOURCE_KIND.Fire){
					// Lookup order: this weapon's cached source, then the body's source, then a
					// new one created with 5. The new one is stored on the body so other weapons
					// of that body reuse it.
					if(myAudioSource1==null){
						if(modelBodyScript.getAudioSource1() != null){
							myAudioSource1 = modelBodyScript.getAudioSource1();
							AudioAmountManager.Add(myAudioSource1, _clip, _kind, true);
						}else{
							myAudioSource1 = AudioAmountManager.Add(5, _clip, _kind, true);
							modelBodyScript.setAudioSource1(myAudioSource1);
						}
					}else{
						AudioAmountManager.Add(myAudioSource1,_clip,_kind,true);
					}
					// The pitch is set after queuing; readySpeed reaches this point only through
					// PlayReadySound.
					if(myAudioSource1)
					{
						myAudioSource1.pitch = _speed;
					}
				}else{
					// Same steps for slot 2, where a new source is created with 10.
					if(myAudioSource2==null){
						if(modelBodyScript.getAudioSource2() != null){
							myAudioSource2 = modelBodyScript.getAudioSource2();
							AudioAmountManager.Add(myAudioSource2, _clip, _kind, true);
						}else{
							myAudioSource2 = AudioAmountManager.Add(10, _clip, _kind, true);
							modelBodyScript.setAudioSource2(myAudioSource2);
						}
					}else{
						AudioAmountManager.Add(myAudioSource2,_clip,_kind,true);
					}
					if(myAudioSource2)
					{
						myAudioSource2.pitch = _speed;
					}
				}
			}
		}else{
			AudioAmountManager.Add(128,_clip,_kind,true);
		}
	}
	public virtual void PlayAnimation()
	{
		if(GetComponent<UnityEngine.Animation>()!=null)
		{
			gameObject.GetComponent<UnityEngine.Animation>().Play();
		}
	}
	public virtual void delAllCollider()
	{
		for(var a=0 ; a < allCollider.Length ; a++)
		{
			if(allCollider[a])
			{
				// A collider on another object takes that whole object with it. On this object
				// only the component is removed, so the weapon itself remains.
				if(allCollider[a].transform!=transform)
				{
					Destroy((allCollider[a].gameObject));
				}
				else
				{
					Destroy((allCollider[a]));
				}
			}
		}
		// Emptied so that OutDown and getGun find no colliders afterwards.
		allCollider=new Collider[0];
	}
	public virtual void OutDown()
	{
		// Dropped state: the weapon falls under gravity with its colliders on.
		if(GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().useGravity=true;
			GetComponent<Rigidbody>().isKinematic=false;
		}
		for(var a=0 ; a < allCollider.Length ; a++)
		{
			if(allCollider[a])
			{
				allCollider[a].enabled=true;
			}
		}
		// Only the DefenseWeapon layer is mapped back to Weapon; other layers stay as they are.
		if(gameObject.layer == LayerMask.NameToLayer("DefenseWeapon"))
		{
			gameObject.layer = LayerMask.NameToLayer("Weapon");
		}
	}
	public virtual void getGun()
	{
		// Held state: the Rigidbody sleeps without gravity and the colliders are off, reversing
		// most of OutDown.
		if(GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().Sleep();
			GetComponent<Rigidbody>().useGravity=false;
		}
		for(var a=0 ; a < allCollider.Length ; a++)
		{
			if(allCollider[a])
			{
				allCollider[a].enabled=false;
			}
		}
	}
	public virtual void destroySelf()
	{
		Destroy(gameObject, removeTime);
	}
	public virtual void hideSelf()
	{
		// Deactivates the whole object; unlike destroySelf, nothing is destroyed.
		gameObject.active = false;
	}
	public virtual void setTarget(Transform _target)
	{
		target = _target;
	}
	public virtual void setModelBodyScript(ModelBodyAnimator _script)
	{
		modelBodyScript=_script;
	}
}
