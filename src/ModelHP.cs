/*
 * Tracks a model's hit points and runs its hurt, big-head and death states in a Unity game. The
 * damage overloads subtract HP and add to a running total that sets an interrupt flag once it
 * reaches interruptCount. They then mark the model hurt, and when HP falls below 0.5 they trigger
 * death and report the kill to ConstInstance.gameControl. Update times out the hurt flag and
 * big-head mode, and once isDead is set it destroys the object after timeToDestroy seconds.
 * ModelBodyAnimator is fetched in Awake and again lazily where needed, and AI_Base is fetched
 * lazily on the first hurt or death.
 */
using UnityEngine;

public class ModelHP : MonoBehaviour
{
	// Hit Point
	public float hp = 100.0f;		// HP
	/// <summary>
	/// Maximum HP: reset together with hp by setDamageHP and setHP, and returned by getOriginalHP.
	/// </summary>
	private float originalHP = 100.0f;
	// Attack Power
	public int attackPower = 100;  // 傷害力 (弾丸機関銃，攻撃力)
	// Hurt TIme
	public bool isHurt; //被撃
	public float hurtTime = 0.3f; //被撃時間
	/// <summary>
	/// Counts up from -deltaTime after setHurt; isHurt clears once it passes hurtTime.
	/// </summary>
	private float hurtTimeCnt; //被撃カウンタ
	/// <summary>
	/// Only the seven-argument applyDamage checks this; the one-argument overload ignores it.
	/// </summary>
	private bool canbeHurt = true;
	//box
	public bool isBigHeadMode;
	public float bigHeadTime = 10.0f;
	public float bigHeadTimeCnt;
	/// <summary>
	/// Zero means the normal head size has not been read yet; -1 from getBigHeadSize turns big-head
	/// mode off.
	/// </summary>
	public float originalBigHeadSize; 
	
	/// <summary>
	/// Threshold for damageCount: with 500, hits of 200, 200 and 150 give 550 and set isInterrupt
	/// on the third hit; only resetInterruptCount clears it.
	/// </summary>
	public float interruptCount = 500;
	private bool isInterrupt;
	private float damageCount;
	private bool isHit;
	/// <summary>
	/// Death force data, set by the setters below or by a lethal seven-argument hit, and passed to
	/// ModelDead.forceEffect in dead().
	/// </summary>
	private float forcePower;
	private float forceRadius;
	private Vector3 forcePosition;
	private HurtKind hurtKind;
	private bool isHitFly;
	
	// 建立連結
	private Effect_Level effectLevel;
	private ModelBodyAnimator bodyScript;
	private bool isDead;
	
	void Awake()
	{
		this.bodyScript = this.GetComponent("ModelBodyAnimator") as ModelBodyAnimator;
	}
	// Use this for initialization
	void Start ()
	{
		// Starting at hurtTime means the model does not begin in the hurt window.
		hurtTimeCnt = hurtTime;
		effectLevel = ConstInstance.getEffectLevel();
		
		if(this.explosionObject)
		{
			string search_str = string.Empty;
			
			// At High effect level the "_low" suffix is stripped to load the full prefab, for
			// example "Blast_low" becomes "Blast"; at other levels a name without "_low" gets the
			// suffix added.
			if(effectLevel == Effect_Level.High)
				search_str = "_low";
			
			string str = null;
			str = this.explosionObject.name;
			
			if(search_str != string.Empty)
			{
				str = str.Replace(search_str,string.Empty);
				
				// Reloads only when the name really contained "_low"; otherwise the assigned
				// prefab is kept.
				if(str != this.explosionObject.name)
				{
					this.explosionObject = Resources.Load("Prefab/particles/WeaponEffect/" + str) as GameObject;
				}
			}
			else
			{
				if(!str.Contains("_low"))
					this.explosionObject = Resources.Load("Prefab/particles/WeaponEffect/" + str + "_low" ) as GameObject;
			}
		}
	}
	
	private float timeToDestroy =3;
	private float timeToDestoryCnt;
	private AI_Base aiScript;
	public bool isPerformDeath = true;

	public GameObject deadObject;        	// Dead Object 3D
	private ModelDead deadScript;        	// Script in DeadObject
	public GameObject explosionObject;   	// Explosion Object

	// Effect go to here
    public Transform[] hitPointTF;          // Hit Stain Point
	public GameObject hitParticle;          // Hit Stain Particle
	public EFFECTKIND hitEffectKind;
	
	public Transform[] helmetPointTF;          // Helmet Hit Stain Point
	public GameObject helmetParticle;          // Helmet Hit Stain Particle
	
	public bool autoDoDead = true; //自動設定do_DEAD,流程控制用	
	public bool isBoss;
	public float timeToDestoryAssignObj; //死亡時間 assignObj要被destroy
	public GameObject[] assignObj; //在死亡時間此物件被剷除
	// Update is called once per frame
	void Update ()
	{
		
		if (isHurt)
		{
			isHit=false;
			// hurtTime
            hurtTimeCnt += Time.deltaTime;
            // Clamping to hurtTime and clearing isHurt ends the hurt face set in setHurt.
            if (hurtTimeCnt > hurtTime)
            {
				hurtTimeCnt = hurtTime;
				
				isHurt = false;
				if(this.bodyScript)
				{
					this.bodyScript.setHeadHurt(false);
				}
            }
		}
		
		if(isBigHeadMode)
		{
			this.bigHeadTimeCnt += Time.deltaTime;
			if(this.bigHeadTimeCnt >= this.bigHeadTime)
			{
				// Expiry restores the size saved before enlarging; the counter is reset for the
				// next setBigHeadMode.
				this.bigHeadTimeCnt =0;
				isBigHeadMode = false;
				bodyScript.setBigHeadSize(originalBigHeadSize);
			}
			else
			{
				// Retries reading the head size when setBigHeadMode could not, which needs a head
				// object to exist; the head is then shown at 1.5 times that size.
				if(originalBigHeadSize == 0 && this.bodyScript && this.bodyScript.headObj)
				{
					originalBigHeadSize = this.bodyScript.getBigHeadSize();
					
					if(originalBigHeadSize > 0)
					{
						this.bodyScript.setBigHeadSize(originalBigHeadSize * 1.5f);
					}
					else if(originalBigHeadSize == -1)
					{
						this.isBigHeadMode = false;
					}
				}
			}
		}
		
		
		// 死亡
		if (this.isDead)
		{
			// Reset to 0 by dead(); this path mainly matters when death only plays an animator
			// instead of swapping in a dead object.
			timeToDestoryCnt += Time.deltaTime;
			if (timeToDestoryCnt > timeToDestroy)
			{
				DestroyObject(this.gameObject);
			}
		}		
	}

    // 設定傷害值及血量值
    public virtual void setDamageHP(float _damage, float _hp)
    {
		
        // Damage is truncated to an int, so 12.9 is stored as 12; both current and maximum HP are
        // reset.
        this.attackPower = (int)_damage;

        hp = _hp;
        this.originalHP = _hp;
		
		if(this.bodyScript == null)
		{
			this.bodyScript = this.GetComponent("ModelBodyAnimator") as ModelBodyAnimator;
		}
		// 設定受攻擊時產生血跡的方式如下
		if(this.bodyScript)
		{
			this.bodyScript.setDamageHP(_damage,_hp);
		}
    }
	
    // 設定傷害值及血量值
    public virtual void setEnemyDamage(float _damage)
    {
		if(this.bodyScript == null)
		{
			this.bodyScript = this.GetComponent("ModelBodyAnimator") as ModelBodyAnimator;
		}
		// 設定受攻擊時產生血跡的方式如下
		if(this.bodyScript)
		{
			this.bodyScript.setEnemyDamage(_damage);
		}
    }
	
    // 取得HP最大值
    public virtual float getOriginalHP()
    {
        return this.originalHP;
    }

    // 取得現在的HP
    public virtual float getHP()
    {
        return this.hp;
    }

    // 設定HP
    public virtual void setHP(float _hp)
    {
        this.originalHP = _hp;
        this.hp = _hp;
    }
	
	public virtual bool getIsHit()
	{
		return this.isHit;
	}
	
	public virtual void setIsHit(bool isset)
	{
		this.isHit = isset;
	}
	
	public virtual void setWeaponDamage(float damage)
	{
		this.attackPower = (int)damage;
	}
	
	public virtual int getWeaponDamage()
	{
		return this.attackPower;
	}
	
    public virtual bool applyDamage(float damage, bool updateKill, HurtKind hurt_kind)
    {
		// Reuses the stored force fields, so setForcePower, setForceRadius and setForcePosition
		// must be called first for them to reach a death.
		return applyDamage(damage,updateKill,hurt_kind,forcePower,forceRadius,forcePosition,isHitFly);
    }
	
    public virtual bool applyDamage(float damage, bool updateKill, HurtKind hurt_kind,float force_power, float force_radius, Vector3 force_pos, bool is_hit_fly)
    {
		// 狀態
        if (!canbeHurt)
		{
            // An invulnerable model reports false, as the hit did not kill it, and its HP is left
            // untouched.
            return false;
		}
        // A model already at zero HP stays at zero and returns false, so one death is not reported
        // twice.
        if (hp < 0.5f)
        {
			if(Debug.isDebugBuild)
				Debug.Log(this.name + "** applyDamage HP <= 0 ");
			
            hp = 0;
            return false;
        }

        if (hp < 1)
        {
            // 遊戲中不需秀出敵人被攻擊的訊息
            if (Debug.isDebugBuild)
            {
                // 顯示被攻擊的訊息
                Debug.Log(this.name + "** applyDamage HP : " + hp + " , damage : " + damage);
            }
        }

        // HP
        hp -= damage;
		
		// critical
		this.damageCount += damage;
		if(this.damageCount >= this.interruptCount)
		{
			this.isInterrupt = true;	
		}
		
        // debug
        if (Debug.isDebugBuild)
        {
            // 顯示
            Debug.Log("applyDamage = " + damage + " , now HP: " + hp + ",damageCount = " + damageCount +",hurt_kind:" + hurt_kind +",force_power:" + force_power +",force_radius:" + force_radius + ",force_pos:" + force_pos);
        }
		
		// 遊戲中的被攻擊
		setHurt();
		
		// Death threshold: HP 30 with damage 29.6 leaves 0.4, which counts as dead and is clamped
		// to 0.
		if( this.hp < 0.5f)
        {
            // 死亡
			// 紀錄傷害資訊
			forcePower = force_power;
			forceRadius = force_radius;
        	forcePosition = force_pos;
        	hurtKind =  hurt_kind ;
			isHitFly = is_hit_fly;

            hp = 0;
			
			// dead() releases assignObj only when called at least 0.2 s after this time; a call in
			// the same frame skips that release.
			recoreDeadTime = Time.time;
			if(!this.aiScript)
			{
				this.aiScript = this.GetComponent("AI_Base") as AI_Base;
			}
			
			// Dead
			if(this.gameObject.layer == LayerMask.NameToLayer("RangeTarget"))
			{
				if(this.transform.animation)
				{
					// char dead
					this.transform.animation.Play("TargetDead");
					MoveTargetAI tarScript =  this.GetComponent<MoveTargetAI>();
					if(tarScript)
					{
						Destroy(tarScript);
					}
					
					Destroy(this.gameObject,this.timeToDestroy);
				}
				else
				{
					if(this.hurtKind == HurtKind.Gun || this.hurtKind == HurtKind.HeadShot)
					{
						this.hurtKind = HurtKind.GrenadeBomb;
						this.forceRadius = 50;
					}
					dead();
				}
			}
			else
			{
				// 3d dead object 			爆炸
				if(autoDoDead)
				{
					// With autoDoDead off, only smoke and the AI death state run here, and dead()
					// is left to be called later.
					dead();
					
				}
				else
				{
					this.bodyScript.openSmoke();
					this.aiScript.do_DEAD();
				}
			}
			
			// The flags passed are, in order: gun or headshot, headshot, AI flashed, and MGL.
			ConstInstance.gameControl.killNpc(this.gameObject,updateKill,(hurtKind == HurtKind.Gun || hurtKind == HurtKind.HeadShot),hurtKind == HurtKind.HeadShot,this.aiScript && this.aiScript.isFlashed,hurtKind == HurtKind.MGL);

           return true;
        }

        return false;
    }

    /// <summary>
    /// Unlike the seven-argument overload, this skips the canbeHurt check, spawns a hit particle,
    /// and reports the kill with updateKill false.
    /// </summary>
    public virtual bool applyDamage(float damage)
    {
        if (hp < 0.5f)
        {
            if (Debug.isDebugBuild)
				Debug.Log(this.name + "** applyDamage HP <= 0 ");
			
            hp = 0;
            return false;
        }

        if (hp < 1)
        {
            // 遊戲中不需秀出敵人被攻擊的訊息
            if (Debug.isDebugBuild)
            {
                // 顯示被攻擊的訊息
                Debug.Log(this.name + "** applyDamage HP : " + hp + " , damage : " + damage);
            }
        }
		
		// 產生血跡
		createHitPointParticle();
		// HP
        hp -= damage;
		// critical
		this.damageCount += damage;
		if(this.damageCount >= this.interruptCount)
		{
			this.isInterrupt = true;	
		}
		// 遊戲中的被攻擊
		setHurt();
		
		if( this.hp < 0.5f)
        {
            // 死亡
			hp = 0;
			// setHurt above has already fetched aiScript, which dead() needs when autoDoDead is
			// true.
			dead();
			if(!this.aiScript)
			{
				this.aiScript = this.GetComponent("AI_Base") as AI_Base;
			}
			
			ConstInstance.gameControl.killNpc(this.gameObject,false,true,false,false,false);
           	return true;
        }
        return false;
    }
	private float recoreDeadTime;
	public virtual void resetInterruptCount()
	{
		this.damageCount = 0;
		this.isInterrupt = false;
	}
	
	public virtual bool getIsInterrupt()
	{
		return this.isInterrupt;
	}
	
	public virtual void setForcePower(float power)
	{
		forcePower = power;
	}
	
	public virtual void setForceRadius(float radius)
	{
		forceRadius = radius;
	}
	
	public virtual void setForcePosition(Vector3 position)
	{
		forcePosition = position;
	}
	
	/// <summary>
	/// The int is cast directly to HurtKind and later passed back to ModelDead as an int.
	/// </summary>
	public virtual void setIsForceDead(int isforce)
	{
		hurtKind = (HurtKind)isforce;
	}
	
    public virtual void setHurt()
    {
        isHurt = true;
        // Starting at -deltaTime lets this frame's Update bring the counter to 0, giving a full
        // hurtTime window.
        hurtTimeCnt = -Time.deltaTime;
		isHit = true;
		
        // 被攻擊的動作表情
		if(this.bodyScript)
		{
        	this.bodyScript.setHeadHurt(true);
		}
		// 被攻擊的動作
		if(!this.aiScript)
		{
			this.aiScript = this.GetComponent("AI_Base") as AI_Base;
		}
		// An exact type match: subclasses of AI_VIP do not get do_HIT.
		if(this.aiScript != null && this.aiScript.GetType() == typeof(AI_VIP))
		{
			((this.aiScript as AI_VIP)).do_HIT();
		}
    }

	/// <summary>
	/// Enlarges the head by 1.5, e.g. size 2 becomes 3, for the given number of seconds.
	/// </summary>
	public virtual void setBigHeadMode(float time)
	{
		this.bigHeadTime = time;
		this.bigHeadTimeCnt = 0;
		isBigHeadMode = true;
		if(originalBigHeadSize == 0 && this.bodyScript)
		{
			originalBigHeadSize = this.bodyScript.getBigHeadSize();
			if(originalBigHeadSize == -1)
			{
				isBigHeadMode = false;
				return;
			}
		}
				
		// If resizing fails, originalBigHeadSize goes back to 0 so Update reads it again.
		if(originalBigHeadSize > 0 && !this.bodyScript.setBigHeadSize(originalBigHeadSize * 1.5f))
		{
			this.originalBigHeadSize = 0;
		}
		
		Debug.Log(" name:" +this.transform.name + " ,originalBigHeadSize:" + this.originalBigHeadSize);
	}
	
    public virtual void dead()
    {
		// Arms the destroy timer in Update for paths that keep this object alive.
		isDead = true;
		timeToDestoryCnt = 0;
		
		if(this.explosionObject)
        {
            // 爆炸
            GameObject explosionclone = Instantiate(this.explosionObject) as GameObject;
			
			// The explosion clone inherits this model's attackPower as both bomb damage and enemy
			// damage.
			Boom_Remover bombRemoverScript =(Boom_Remover) explosionclone.GetComponent("Boom_Remover");
			if(bombRemoverScript != null)
			{
				bombRemoverScript.SetbombDamage(this.attackPower);
				bombRemoverScript.SetbombEnemyDamage(this.attackPower);
			}
			
			
            if (explosionclone != null)
            {
				explosionclone.transform.position = this.transform.position;
				BombEffectAmountManager.Add(explosionclone);
			}
        }
		// 20140808清除assignObj
		if(Time.time - 0.2f >= recoreDeadTime && this.timeToDestoryAssignObj>0 && assignObj.Length >0)
		{
			// Each assigned object is detached, has its particles stopped, and is destroyed after
			// timeToDestoryAssignObj.
			for(int i= 0,endI = assignObj.Length;i< endI;i++)
			{
				if(assignObj[i])
				{
					assignObj[i].transform.parent= null;
					 ParticleSystem ps = assignObj[i].GetComponent<ParticleSystem>();
					if(ps )
					{
						ps.Stop();
					}
					Destroy(assignObj[i],timeToDestoryAssignObj);
				}
			}
		}
		
        // 3D 死亡物件
        if (this.isPerformDeath)
        {
			
            // With a dead object, the ragdoll copy takes this model's pose and force and the live
            // object is destroyed at once.
            if (this.deadObject)
            {
				if(this.bodyScript)
				{
					// 移除鎧甲(身體及盔甲)
					this.bodyScript.setDead();
				}

				deadScript = (ModelDead)deadObject.GetComponent<ModelDead>();
				if(this.deadScript)
				{
					deadScript.isHitFly = this.isHitFly;
					
					deadScript.isDead = true;
					if(this.effectLevel == Effect_Level.High)
					{
						this.deadScript.removeTime = 5;
					}
					// low 的特效處理
					else
					{
						deadScript.lowEffectSet();
					}
					
					// Copies the live hierarchy's pose onto the dead object so the ragdoll starts
					// where the model stood.
					RecursiveDeepActivation(this.transform.transform,this.deadObject.transform);
					
					if(this.gameObject.layer == LayerMask.NameToLayer("RangeTarget"))
					{
						// Range targets get a random roll about z between 0 and 360 degrees.
						float randomS = Random.Range(0,360.0f);
						Vector3 deadTF = deadObject.transform.localEulerAngles;
						deadTF.z = randomS;
						deadObject.transform.localEulerAngles = deadTF;
					}
					deadScript.forceEffect(forcePower,forceRadius,forcePosition,(int)hurtKind);
				}

				
				// 刪除物件
                DestroyObject(this.gameObject);
            }
            else
            {
				// Without a dead object, only the death animator plays and Update destroys the
				// object later.
				if(this.bodyScript)
				{
					this.bodyScript.setDeadAnimator();
				}
            }
        }
        else
        {// 不執行死亡
			DestroyObject(this.gameObject);
        }

		if( this.autoDoDead)
		{
        	this.aiScript.do_DEAD();
		}
		
		// 敵人的死亡聲音
		if(AudioAmountManager.canPlayEnemyDeadSound() || this.bodyScript.isPlayer)
		{
			AudioDynamicObject deadAD = (AudioDynamicObject)this.GetComponent("AudioDynamicObject");
			
			if(deadAD != null)
			{
				// 使用特定輸出物件
				AudioSource tmpAS = bodyScript.getAudioSource1();
				if(tmpAS)
				{
					 deadAD.PlaySound(tmpAS);
				}
				else
				{
					deadAD.PlaySound();
				}
				
				AudioAmountManager.setUsePlayEnemyDeadSound();
			}
		}
    }
	
	/**
	 * 把自己隱藏起來
	 */
	public virtual void hideSelf()
	{
		// Hides and resets the flags so the object can be reused; HP is not restored here.
		this.gameObject.active = false;

		this.bodyScript.setRrevivalAnimator();
		this.isHit = false;
		this.isDead = false;
		timeToDestoryCnt = 0;
	}
	
	// 20121115 是要把骷髏停到角色位置 ，用這個只有人現在；骷髏還在角色～HP-怪物死亡後骷髏才移動到角色位置
	public virtual void RecursiveDeepActivation (Transform src,Transform dst)
	{
		// Pairs children by name; a destination child with no same-named source child keeps its
		// own pose.
		dst.gameObject.active = true;
		dst.position = src.position;
		dst.rotation = src.rotation;
		
		Transform tmpSrch;
		foreach (Transform child in dst)
		{
			tmpSrch = src.Find(child.name);
			
			if(tmpSrch)
			{
				this.RecursiveDeepActivation(tmpSrch,child);
			}
		}

	}
	
	
    /**
     * 產生hit particle
     */
    public virtual void createHitPointParticle()
    {
        // 沒有血跡
		if(this.hitPointTF.Length == 0 || this.hitParticle == null)
			return;
		else
		{
        // 隨機處理
        int randomPointIndex = Random.Range(0, this.hitPointTF.Length);
		EffectAmountManager.addObject((int)hitEffectKind,this.hitParticle,this.hitPointTF[randomPointIndex].position,this.hitPointTF[randomPointIndex].rotation);
		}
    }
	public virtual void createHelmetPointParticle()
	{
		if(this.helmetPointTF.Length == 0 || this.helmetParticle == null)
			return;
		else
		{
		int randomPointIndex = Random.Range(0, this.helmetPointTF.Length);
		// Like createHitPointParticle, but always uses the HELMET effect kind.
		EffectAmountManager.addObject((int)EFFECTKIND.HELMET,this.helmetParticle,this.helmetPointTF[randomPointIndex].position,this.helmetPointTF[randomPointIndex].rotation);
		}
	}
	
	public virtual void setHurtStatus(bool _canbeHurt)
	{
		// False makes the seven-argument applyDamage ignore hits.
		canbeHurt = _canbeHurt;
	}
}
