/*
 * Drives a character model's animations, weapon switching and reload/load timing, sitting between
 * callers and the attached ModelAnimator, ModelBodyAnimator and ModelHP components. Callers either
 * play a clip at once through aniPlay or queue a TimeToSetAnimator entry through setAnimatorTime;
 * Update advances each entry and, once due, plays a follow-up clip, clears the isReload/isLoad
 * flags or calls the body script to fire, add a bullet or eject a shell. Per-weapon data is kept
 * in three-slot arrays indexed by weaponMode, and slot 2 is treated differently in several places.
 * Reload and load playback speeds are derived from AnimatorData timings and the configured times,
 * and are recomputed whenever a weapon or the add-speed state changes.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class ModelPlayer : MonoBehaviour
{
    public ModelBodyAnimator bodyScript;
    public ModelAnimator animatorScript;

    
    /// <summary>
    /// Playback speed last applied to the animator; aniPlay overwrites it with 1 on every play
    /// outside a reload.
    /// </summary>
    public float speed = 1;
    
    /// <summary>
    /// Seconds since the last clip was played or timer queued: every aniPlay, playGiddy and
    /// setAnimatorTime call resets it, and Update adds each frame's delta to it.
    /// </summary>
    public float timeCnt = 0;

    /// <summary>
    /// Pending timed actions (TimeToSetAnimator entries) that Update counts down; cleared on
    /// disable and on every weapon change, which also drops any queued shots and flag resets.
    /// </summary>
    private UnityScript.Lang.Array timeToSetAniArray = new UnityScript.Lang.Array();

    public bool isReload = false;
    public bool isLoad = false;
    public bool isCanFire = false;
    public bool isCanThrowGrenade = false;
    public bool isMove = false;

    /// <summary>
    /// Active weapon slot, 0 to 2, used as the index into every per-weapon array below.
    /// </summary>
    private int weaponMode = 0;
    private float[] reloadTime = new float[3];
    private float[] loadTime = new float[3];
    /// <summary>
    /// Delay before the shell is ejected after a fire-load; setLoadTime always keeps it at half of
    /// loadTime.
    /// </summary>
    private float[] loadShellTime = new float[3];
    public float[] reloadSpeed = new float[3];
    public float[] loadSpeed = new float[3];
    public bool[] isShotgun = new bool[3];
    public bool[] isFireLoad = new bool[3];


    public bool isAddSpeed = false;
    public float addSpeedRatio = 0;

    public GameObject[] weaponGOs = new GameObject[3];
    public RuntimeAnimatorController[] weaponControllers = new RuntimeAnimatorController[3];

    public bool isDead = false;

    private ModelHP hpScript;
    private InputControl inputCtlScript;

    private string characterName = "";

    private bool isInShow = false;
    private bool isOutShow = false;
    private Vector3 targetPos = Vector3.zero;

    public void Start()
    {

        if (!bodyScript)
            bodyScript = GetComponent<ModelBodyAnimator>();
        if (!animatorScript)
            animatorScript = GetComponent<ModelAnimator>();
        if (!hpScript)
            hpScript = GetComponent<ModelHP>();

        aniPlay("Aim");

    }
    
    public void OnDisable()
    {
        timeToSetAniArray.Clear();
    }

    public void OnEnable()
    {
        isCanFire = false;
        isLoad = false;
        isCanThrowGrenade = false;
    }

    /// <summary>
    /// Computes the reload speed of the active slot as the ratio of the remaining reload span to
    /// the clip span, then recomputes its load speed. Non-shotgun example: getTimeReload 2,
    /// getTimeLoad 1, reloadTime 1.5, getTimeReloadMax 0.5, getTimeLoadMax 0.5 gives (3 - 1.5) / (3
    /// - 1) = 0.75. The shotgun branch uses only the reload terms. Reload/load flags are cleared at
    /// the end.
    /// </summary>
    public void init(int _animator_data_idx)
    {
        if (!animatorScript)
            animatorScript = GetComponent<ModelAnimator>();


        float reload_speed_temp = 0;
        float reload_anim_time_temp = 0;


        if (isShotgun[weaponMode])
        {
            //霰弾銃
            reload_speed_temp = AnimatorData.getTimeReload(_animator_data_idx) - reloadTime[weaponMode];
            reload_anim_time_temp = AnimatorData.getTimeReload(_animator_data_idx) - AnimatorData.getTimeReloadMax(_animator_data_idx);
        }
        else
        {

            reload_speed_temp = (AnimatorData.getTimeReload(_animator_data_idx) + AnimatorData.getTimeLoad(_animator_data_idx)) - reloadTime[weaponMode];
            reload_anim_time_temp = (AnimatorData.getTimeReload(_animator_data_idx) + AnimatorData.getTimeLoad(_animator_data_idx)) - AnimatorData.getTimeReloadMax(_animator_data_idx) - AnimatorData.getTimeLoadMax(_animator_data_idx);
        }
        reloadSpeed[weaponMode] = reload_speed_temp / reload_anim_time_temp;
        animatorScript.SetReloadSpeed(reloadSpeed[weaponMode]);

        initLoadSpeed(_animator_data_idx, weaponMode);

        isReload = false;
        isLoad = false;
    }

    /// <summary>
    /// Load speed = (getTimeLoad - effective load time) / (getTimeLoad - getTimeLoadMax), where the
    /// load time is scaled by addSpeedRatio only while add-speed is on and the slot is not 2.
    /// Example: getTimeLoad 1, loadTime 0.8, getTimeLoadMax 0.2 gives 0.2 / 0.8 = 0.25; with ratio
    /// 0.5 it is (1 - 0.4) / 0.8 = 0.75.
    /// </summary>
    public void initLoadSpeed(int _animator_data_idx, int _weaponMode)
    {
        float load_speed_temp = AnimatorData.getTimeLoad(_animator_data_idx) - ((this.isAddSpeed && _weaponMode != 2) ? loadTime[_weaponMode] * this.addSpeedRatio : loadTime[_weaponMode]);
        float load_anim_time_temp = AnimatorData.getTimeLoad(_animator_data_idx) - AnimatorData.getTimeLoadMax(_animator_data_idx);
        loadSpeed[_weaponMode] = load_speed_temp / load_anim_time_temp;
        animatorScript.SetLoadSpeed(loadSpeed[_weaponMode]);
    }


    public void Update()
    {

        // Each entry accumulates frame time; once it reaches its target it plays its doName,
        // resolves its name-based flag, runs its doKind action, and is removed.
        for (int i = 0; i < timeToSetAniArray.length; i++)
        {
            TimeToSetAnimator _tts = (TimeToSetAnimator)timeToSetAniArray[i];
            _tts.timeCnt = _tts.timeCnt + Time.deltaTime;
            if (_tts.timeCnt >= _tts.time)
            {
                if (_tts.doName != string.Empty)
                {
                    // In slot 2 a due "Add Bullet" entry adds a bullet through the body script
                    // instead of being played as a clip name.
                    if (weaponMode == 2)
                    {
                        if (_tts.doName == "Add Bullet")
                        {
                            if (bodyScript)
                                bodyScript.weaponAddBullet();
                        }
                        else
                        {
                            aniPlay(_tts.doName);
                        }
                    }
                    else
                    {
                        aniPlay(_tts.doName);
                    }
                }

                // Named entries act as end markers: "Reload"/"Reload Shotgun" end the reload
                // state, "Load" ends the loading state that blocks getCanReload.
                if ((_tts.name == "Reload" || _tts.name == "Reload Shotgun"))
                {
                    isReload = false;
                }
                else if ((_tts.name == "Load"))
                {
                    isLoad = false;
                }
                else if ((_tts.name == "FireLoad"))
                {
                    animatorScript.Play("Load", true, false);
                    timeToSetAniArray.Add(new TimeToSetAnimator("Load", ((!isAddSpeed) ? loadTime[weaponMode] : (loadTime[weaponMode] * addSpeedRatio)), string.Empty, DO_KIND.Nothing));
                    timeToSetAniArray.Add(new TimeToSetAnimator(string.Empty, ((!isAddSpeed) ? loadShellTime[weaponMode] : (loadShellTime[weaponMode] * addSpeedRatio)), string.Empty, DO_KIND.FireLoad));
                }
                // Fire kinds read the Damage/IsRocket/Pos entries that the aniPlayShot overloads
                // put in the Hashtable; an entry missing any of those keys fires nothing.
                if (_tts.doKind == DO_KIND.Fire)
                {
                    if (_tts.ht.ContainsKey("Damage") && _tts.ht.ContainsKey("IsRocket") && _tts.ht.ContainsKey("Pos"))
                    {
                        bodyScript.weaponFire(
                            (int)_tts.ht["Damage"],
                            (Vector3)_tts.ht["Pos"],
                            (bool)_tts.ht["IsRocket"]
                            );
                    }
                }
                else if (_tts.doKind == DO_KIND.FireGrenade)
                {
                    if (_tts.ht.ContainsKey("Damage") && _tts.ht.ContainsKey("IsRocket") && _tts.ht.ContainsKey("Pos"))
                    {
                        bodyScript.weaponFire(
                            (int)_tts.ht["Damage"],
                            (Vector3)_tts.ht["Pos"],
                            (bool)_tts.ht["IsRocket"]
                            );
                        // After a grenade shot the bullet is re-added 0.15 s later and ammo of
                        // type 2 is spent, so setInputCtlScript must have been called before any
                        // grenade fires.
                        setAnimatorTime("", 0.15f, "Add Bullet");

                        inputCtlScript.useBullet(2);
                    }
                }
                else if (_tts.doKind == DO_KIND.FireRocket)
                {
                    if (_tts.ht.ContainsKey("Damage") && _tts.ht.ContainsKey("IsRocket") && _tts.ht.ContainsKey("Pos"))
                    {
                        bodyScript.weaponFire(
                            (int)_tts.ht["Damage"],
                            (Vector3)_tts.ht["Pos"],
                            (bool)_tts.ht["IsRocket"]
                            );
                    }
                }
                else if (_tts.doKind == DO_KIND.FireLanuch)
                {
                    // The launch kind only needs Damage and Pos and uses the two-argument
                    // weaponFire.
                    if (_tts.ht.ContainsKey("Damage") && _tts.ht.ContainsKey("Pos"))
                    {
                        bodyScript.weaponFire(
                            (int)_tts.ht["Damage"],
                            (Vector3)_tts.ht["Pos"]
                            );
                    }
                }
                else if (_tts.doKind == DO_KIND.FireLoad)
                {
                    bodyScript.weaponOutShell();
                }
                timeToSetAniArray.RemoveAt(i);
            }
        }

        timeCnt = timeCnt + Time.deltaTime;
        // Whether the character can fire is taken from the animator once per frame, after the
        // queued actions have run.
        isCanFire = animatorScript.getCanFire();

        // Entrance walk: x grows by 2 units per second until it passes targetPos.x, then snaps to
        // the target and returns to aiming. From -3.7 to a target at x = 0 this takes 1.85 s.
        if (isInShow)
        {
            if (this.transform.localPosition.x < targetPos.x)
            {
                float x_temp = this.transform.localPosition.x + 2.0f * Time.deltaTime;
                Vector3 _pos = this.transform.localPosition;
                _pos.x = x_temp;
                this.transform.localPosition = _pos;
            }
            else
            {
                this.transform.localPosition = targetPos;
                isInShow = false;
                setMoveState(false);
            }
        }
        else if (isOutShow)
        {
            if (this.transform.localPosition.x < targetPos.x)
            {
                float x_temp = this.transform.localPosition.x + 2.0f * Time.deltaTime;
                Vector3 _pos = this.transform.localPosition;
                _pos.x = x_temp;
                this.transform.localPosition = _pos;
            }
            else
            {
                this.transform.localPosition = targetPos;
                isOutShow = false;
            }
        }
    }

    public void setInputCtlScript(InputControl _input_script)
    {
        this.inputCtlScript = _input_script;
    }

    public void setAnimatorTime(string _name, float _time, string _doName)
    {
        setAnimatorTime(_name, _time, _doName, DO_KIND.Nothing);
    }

    /// <summary>
    /// Plays the named clip right away when the name is not empty, then queues the entry so its
    /// doName and kind run after _time seconds; an empty name only delays the action.
    /// </summary>
    public void setAnimatorTime(string _name, float _time, string _doName, DO_KIND _kind)
    {
        if (_name != string.Empty)
        {
            aniPlay(_name);
        }

        timeToSetAniArray.Add(new TimeToSetAnimator(_name, _time, _doName, _kind));
        timeCnt = 0;
    }

    public void setAnimatorTime(string _name, float _time, string _doName, DO_KIND _kind, Hashtable _ht)
    {
        if (_name != string.Empty)
        {
            aniPlay(_name);
        }
        timeToSetAniArray.Add(new TimeToSetAnimator(_name, _time, _doName, _kind, _ht));
        timeCnt = 0;
    }

    public void setSpeed(float _speed)
    {
        speed = _speed;
        if (animatorScript)
            animatorScript.SetSpeed(speed);
    }

    /// <summary>
    /// Outside a reload clips play at speed 1; during a reload the stored speed is reused, so the
    /// reload pace is not reset by other clips.
    /// </summary>
    public void aniPlay(string _name)
    {

        aniPlay(_name, (isReload == false) ? 1.0f : speed);
        
    }

    /// <summary>
    /// Also pushes the speed to the animator through setSpeed.
    /// </summary>
    public void aniPlay(string _name, float _speed)
    {
        animatorScript.Play(_name);
        setSpeed(_speed);
        timeCnt = 0;
    }

    public bool aniPlayShot()
    {
        return aniPlayShot(isFireLoad[weaponMode]);
    }

    /// <summary>
    /// When is_load is set, a fire-load entry is queued for 0.2 s later and isLoad stays true until
    /// the following Load entry ends, blocking reloads in between. Returns the result of the body's
    /// weaponFire call.
    /// </summary>
    public bool aniPlayShot(bool is_load)
    {
        aniPlay("Shot");
        if (is_load)
        {
            timeToSetAniArray.Add(new TimeToSetAnimator("FireLoad", 0.2f, string.Empty, DO_KIND.Nothing));
            isLoad = true;
        }

        if (isShotgun[weaponMode])
        {
            animatorScript.shotgunFireTime = 0.66f;
        }

        return bodyScript.weaponFire();
    }

    /// <summary>
    /// Packs the shot parameters for Update to read later. A rocket fires 0.1 s after the Shot clip
    /// starts; otherwise a bullet is added and readied, Shot Speed is forced to 1 and the grenade
    /// path fires after 0.15 s.
    /// </summary>
    public void aniPlayShot(int _damage, Vector3 _pos, bool is_rocket)
    {
        Hashtable _ht = new Hashtable();
        _ht.Add("Damage", _damage);
        _ht.Add("IsRocket", is_rocket);
        _ht.Add("Pos", _pos);
        if (is_rocket)
        {
            //ロケット
            setAnimatorTime("Shot", 0.1f, string.Empty, DO_KIND.FireRocket, _ht);
        }
        else
        {

            
            if (bodyScript)
                bodyScript.weaponAddBullet();

            

            if (bodyScript)
                bodyScript.weaponReadyFire();

            animatorScript.animator.SetFloat("Shot Speed", 1.0f);
            setAnimatorTime("Shot", 0.15f, string.Empty, DO_KIND.FireGrenade, _ht);
        }
    }

    public void aniPlayShotGrenade(int _damage, Vector3 _pos)
    {
        Hashtable _ht = new Hashtable();
        _ht.Add("Damage", _damage);
        _ht.Add("Pos", _pos);

        setAnimatorTime("Lanuch", 0.01f, string.Empty, DO_KIND.FireLanuch, _ht);
    }

    /// <summary>
    /// The reload state ends 0.05 s after _time, e.g. 2.05 s for a 2 s reload, via the "Reload"
    /// entry handled in Update.
    /// </summary>
    public void aniPlayReload(float _time)
    {
        aniPlay("Reload");
        
        animatorScript.SetReloadSpeed(reloadSpeed[weaponMode]);
        isReload = true;
        timeToSetAniArray.Add(new TimeToSetAnimator("Reload", _time + 0.05f, string.Empty, DO_KIND.Nothing));
    }

    /// <summary>
    /// Resets the shotgun fire time and, when this is the last shell, plays Load once the reload
    /// entry is due.
    /// </summary>
    public void aniPlayReloadShotgun(float _time, bool last_bullet)
    {
        aniPlay("Reload Shotgun");

        animatorScript.SetReloadSpeed(reloadSpeed[weaponMode]);
        animatorScript.shotgunFireTime = 0;
        isReload = true;
        timeToSetAniArray.Add(new TimeToSetAnimator("Reload Shotgun", _time + 0.05f, last_bullet ? "Load" : string.Empty, DO_KIND.Nothing));
    }

    public void aniPlayHurt()
    {
        if (hpScript)
            hpScript.createHitPointParticle();

        // A hurt clip plays only when the animator allows both hurting and firing; Random.Range(0,
        // 2) returns 0 or 1, so each clip has an even chance.
        if (animatorScript.getCanHurt() && animatorScript.getCanFire())
            aniPlay((UnityEngine.Random.Range(0, 2) == 0) ? "Hurt2" : "Hurt1");
    }

    public void aniPlayHelmet()
    {
        if (hpScript)
            hpScript.createHelmetPointParticle();
    }

    /// <summary>
    /// Lazily captures the current slot's weapon object and controller from the body and animator
    /// so they can be restored later, then swaps the active weapon object and controller.
    /// </summary>
    public void aniPlayChangeWeapon(int _kind)
    {
        
        if (weaponGOs[weaponMode] == null && bodyScript)
        {
            GameObject[] _gos = bodyScript.getWeaponGO();
            if (_gos[0])
            {
                weaponGOs[weaponMode] = _gos[0];
            }
        }
        

        if (weaponControllers[weaponMode] == null && animatorScript)
            weaponControllers[weaponMode] = animatorScript.getController();

        // When the current and target slots share a controller, slot 2's controller is applied
        // first, so the target controller is set over a different one.
        if (weaponControllers[weaponMode] == weaponControllers[_kind])
        {
            if (animatorScript)
                animatorScript.setController(weaponControllers[2]);
        }

        weaponGOs[weaponMode].SetActive(false);
        weaponMode = _kind;
        weaponGOs[weaponMode].SetActive(true);
        if (bodyScript)
        {
            bodyScript.setRighrWeaponGO(weaponGOs[weaponMode]);
        }

        
        

        if (animatorScript)
        {
            animatorScript.setController(weaponControllers[weaponMode]);

            

            // In training mode, slots 0 and 1 look up the equipment through the gun shop's
            // try-item index; slot 2 and other modes use the level's equipment ID.
            int id = (ConstInstance.gameMode == GameMode.Training)
                                ? ConstInstance.getLevelDataEquipmentID(weaponMode, (weaponMode >= 2) ? (ConstInstance.getLevelDataEquipmentID(weaponMode)) : ConstInstance.GunShopTryItemIndex[weaponMode])
                                : ConstInstance.getLevelDataEquipmentID(weaponMode);
            int animator_data_idx = LevelData.getWeaponAnimatorDataIndex(weaponMode, id);
            animatorScript.initAnimatorData(AnimatorData.getAnimatorData(animator_data_idx), animator_data_idx);

            // Only training mode reloads the full weapon timing data here; otherwise the stored
            // reload speed is kept and only the load speed is recomputed while add-speed is on.
            if (ConstInstance.gameMode == GameMode.Training)
            {
                int store_idx = (weaponMode >= 2) ? (ConstInstance.getEquipmentIndex(weaponMode)) : ConstInstance.GunShopTryItemIndex[weaponMode];
                setIsShotgun(_kind, LevelData.getWeaponIsShotgun(_kind, id));
                setIsFireLoad(_kind, LevelData.getWeaponIsFireLoad(_kind, id));
                setReloadTime(_kind, LevelData.getWeaponReloadTime(_kind, id, ConstInstance.getStoreItemDataReload(_kind, store_idx)));
                setLoadTime(_kind, LevelData.getWeaponLoadTime(_kind, id, ConstInstance.getStoreItemDataLoad(_kind, store_idx)));

                init(animator_data_idx);
            }
            else
            {
                

                if (isAddSpeed)
                {
                    initLoadSpeed(animator_data_idx, weaponMode);
                }
                isReload = false;
                isLoad = false;
            }
            animatorScript.SetReloadSpeed(reloadSpeed[weaponMode]);
            animatorScript.SetLoadSpeed(loadSpeed[weaponMode]);
        }
        
        // Pending entries are dropped so shots or flag resets from the previous weapon cannot fire
        // after the switch.
        timeToSetAniArray.Clear();

        aniPlayChangeWeapon();
    }

    /// <summary>
    /// Stops the body's second audio source and returns to running or aiming, adding the Change
    /// clip for slots 0 and 1. Without an animator script the same clips are queued for 0.1 s later
    /// instead.
    /// </summary>
    public void aniPlayChangeWeapon()
    {
        if (bodyScript)
        {
            AudioSource _audio_source2 = bodyScript.getAudioSource2();
            if (_audio_source2)
            {
                _audio_source2.Stop();
            }
        }

        if (animatorScript)
        {
            if (this.isMove)
            {
                aniPlay("Run Player");
            }
            else
            {
                aniPlay("Aim");
            }
            if (weaponMode < 2)
                aniPlay("Change");
        }
        else
        {
            if (this.isMove)
            {
                setAnimatorTime(string.Empty, 0.1f, "Run Player");
            }
            else
            {
                setAnimatorTime(string.Empty, 0.1f, "Aim");
            }
            if (weaponMode < 2)
                setAnimatorTime(string.Empty, 0.1f, "Change");
        }

    }

    public void aniPlayDead()
    {
        aniPlay((UnityEngine.Random.Range(0, 2) == 0) ? "Die2" : "Die1");
        isDead = true;
    }

    /// <summary>
    /// Places the model at _pos, then, when showing, moves it to x = -3.7 and starts running so
    /// Update walks it back to _pos. A one-second reload is started whether or not _show is set.
    /// </summary>
    public void inShow(bool _show, Vector3 _pos)
    {
        isInShow = _show;
        targetPos = _pos;
        this.transform.localPosition = _pos;
        if (isInShow)
        {
            float x_temp = -3.7f;
            Vector3 _pos2 = this.transform.localPosition;
            _pos2.x = x_temp;
            this.transform.localPosition = _pos2;

            setMoveState(true);
        }
        aniPlayReload(1);
    }

    /// <summary>
    /// Keeps the y and z of the previous target and sets x to 3.7, so the model runs right from
    /// where it stands.
    /// </summary>
    public void outShow(bool _show)
    {
        isOutShow = _show;
        if (isOutShow)
        {
            targetPos.x = 3.7f;
            setMoveState(true);
        }
    }

    /// <summary>
    /// Only sets the flag and target; no run animation or position change is started.
    /// </summary>
    public void outShow(bool _show, Vector3 _pos)
    {
        isOutShow = _show;
        targetPos = _pos;
    }

    /// <summary>
    /// Coroutine, so it must be run with StartCoroutine; Victory plays 0.3 s after Idle, with a
    /// positive gunChangeHand set to 3 first.
    /// </summary>
    public IEnumerator playVictory()
    {

        aniPlay("Idle");
        if (animatorScript.gunChangeHand > 0)
            animatorScript.gunChangeHand = 3;

        yield return new WaitForSeconds(.3f);
        aniPlay("Victory");
    }

    /// <summary>
    /// Plays directly on the animator without setSpeed, so the stored speed is left as it was.
    /// </summary>
    public void playGiddy()
    {
        animatorScript.Play("Giddy", 1.0f, false);

        timeCnt = 0;
        
    }

    public bool getCanFire()
    {
        return isCanFire;
    }

    /// <summary>
    /// Refreshes the cached flag from the animator when one is attached; otherwise the last cached
    /// value is returned.
    /// </summary>
    public bool getCanThrowGrenade()
    {
        if (animatorScript)
        {
            isCanThrowGrenade = animatorScript.getCanThrowGrenade();
        }
        return isCanThrowGrenade;
    }

    public bool getCanReload()
    {
        return !isLoad;
    }

    public void setMoveState(bool is_set)
    {
        isMove = is_set;
        if (animatorScript)
        {
            if (this.isMove)
            {
                aniPlay("Run Player");
            }
            else
            {
                aniPlay("Aim");
            }
        }
    }

    public void setWeaponMode(int weapon_mode)
    {
        weaponMode = weapon_mode;
    }

    public int getWeaponMode()
    {
        return weaponMode;
    }

    public void setWeaponGOs(GameObject _go1, GameObject _go2, GameObject _go3)
    {
        weaponGOs[0] = _go1;
        weaponGOs[1] = _go2;
        weaponGOs[2] = _go3;
    }

    /// <summary>
    /// Indexes at or past the array length give null.
    /// </summary>
    public GameObject getWeaponGOs(int _idx)
    {
        if (_idx >= weaponGOs.Length)
        {
            return null;
        }
        else
        {
            return weaponGOs[_idx];
        }
    }

    public GameObject getWeaponGOs()
    {
        return getWeaponGOs(weaponMode);

    }

    /// <summary>
    /// A time of -1 is replaced by 2 seconds and logged in debug builds.
    /// </summary>
    public void setReloadTime(float _time)
    {
        if (_time == -1)
        {
            if (Debug.isDebugBuild)
                Debug.LogError(" *** setReloadTime -  _time : " + _time + "  is Error");
            _time = 2;
        }

        reloadTime[weaponMode] = _time;
    }

    public void setReloadTime(int _mode, float _time)
    {
        if (_time == -1)
        {
            if (Debug.isDebugBuild)
                Debug.LogError(" *** setReloadTime -  _time : " + _time + "  is Error");
            _time = 2;
        }

        reloadTime[_mode] = _time;
    }

    /// <summary>
    /// A time of -1 is replaced by 1 second; the shell delay is kept at half, e.g. 0.5 s for a 1 s
    /// load.
    /// </summary>
    public void setLoadTime(float _time)
    {

        if (_time == -1)
        {
            if (Debug.isDebugBuild)
                Debug.LogError(" *** setLoadTime -  _time : " + _time + "  is Error");
            _time = 1;
        }

        loadTime[weaponMode] = _time;
        loadShellTime[weaponMode] = _time / 2;
    }

    public void setLoadTime(int _mode, float _time)
    {
        if (_time == -1)
        {
            if (Debug.isDebugBuild)
                Debug.LogError(" *** setLoadTime -  _time : " + _time + "  is Error");
            _time = 1;
        }

        loadTime[_mode] = _time;
        loadShellTime[_mode] = _time / 2;
    }

    public void setIsShotgun(bool y_n)
    {
        isShotgun[weaponMode] = y_n;
    }

    public void setIsShotgun(int _mode, bool y_n)
    {
        isShotgun[_mode] = y_n;
    }

    public void setIsFireLoad(bool y_n)
    {
        isFireLoad[weaponMode] = y_n;
    }

    public void setIsFireLoad(int _mode, bool y_n)
    {
        isFireLoad[_mode] = y_n;
    }

    /// <summary>
    /// Only the first call recomputes load speeds, for slots 0 and 1 whose shot mode is 0; later
    /// calls just store the new ratio, which takes effect the next time initLoadSpeed runs.
    /// </summary>
    public void setAddSpeed(float _ration)
    {
        this.addSpeedRatio = _ration;
        if (!this.isAddSpeed)
        {
            this.isAddSpeed = true;
            for (int _mode = 0; _mode < 2; ++_mode)
            {
                int _equip_idx = ConstInstance.getLevelDataEquipmentID(_mode);
                
                if (
                    LevelData.getWeaponShotMode(_mode, _equip_idx) == 0)
                {
                    int _animator_data_idx = LevelData.getWeaponAnimatorDataIndex(_mode, _equip_idx);
                    initLoadSpeed(_animator_data_idx, _mode);
                }
                

            }
        }
        isAddSpeed = true;
    }

    /// <summary>
    /// Recomputes the same slots' load speeds with the ratio turned off, so they fall back to the
    /// unscaled load time.
    /// </summary>
    public void closeAddSpeed()
    {
        this.isAddSpeed = false;
        this.addSpeedRatio = 0;
        for (int _mode = 0; _mode < 2; ++_mode)
        {
            int _equip_idx = ConstInstance.getLevelDataEquipmentID(_mode);

            if (
                LevelData.getWeaponShotMode(_mode, _equip_idx) == 0)
            {
                int _animator_data_idx = LevelData.getWeaponAnimatorDataIndex(_mode, _equip_idx);
                initLoadSpeed(_animator_data_idx, _mode);
            }

        }
    }

    public void setCharacterName(string _name)
    {
        this.characterName = _name;
    }

    /// <summary>
    /// Loads the controller before the weapon, because setWeapon applies weaponControllers for the
    /// active slot; unused assets are released after the old resources are replaced.
    /// </summary>
    public bool setAnimatorControllerAndWeapon(int equip_kind, int equip_idx, int store_item_idx)
    {
        setAnimatorController(equip_kind, equip_idx, store_item_idx);
        setWeapon(equip_kind, equip_idx, store_item_idx);
        Resources.UnloadUnusedAssets();
        return weaponMode == equip_kind ? false : true;// trueのとき、銃を持ち替えるモーションを入れる
    }

    public void setAnimatorController(int equip_kind, int equip_idx, int store_item_idx)
    {
        RuntimeAnimatorController _new_animator_controller = null;

        string _animator_name = LevelData.getWeaponAnimatorDataControllerName(characterName, equip_kind, equip_idx);
        if (this.weaponControllers[weaponMode] == null && animatorScript)
            this.weaponControllers[weaponMode] = animatorScript.getController();

        // The name comparison needs the active slot's controller, which the lazy capture just
        // above fills in.
        if (equip_kind == weaponMode && this.weaponControllers[equip_kind].name == _animator_name)
        {
            //現在装備している    
            return;
        }

        // The new controller is only stored in its slot here; setWeapon or a weapon change applies
        // it to the animator.
        _new_animator_controller = (RuntimeAnimatorController)Resources.Load(_animator_name);
        weaponControllers[equip_kind] = _new_animator_controller;

    }

    public void setWeapon(int equip_kind, int equip_idx, int store_item_idx)
    {
        if (weaponGOs[weaponMode] == null && bodyScript)
        {
            GameObject[] _gos = bodyScript.getWeaponGO();
            if (_gos[0])
            {
                weaponGOs[weaponMode] = _gos[0];
            }
        }

        string _new_weapon_prefab_name = LevelData.getItemDataPrefabName(equip_kind, equip_idx);
        // The instantiated copy is renamed to the prefab name below, so this comparison recognises
        // a weapon that is already equipped.
        if (equip_kind == weaponMode && this.weaponGOs[equip_kind].name == _new_weapon_prefab_name)
        {
            //現在装備している    
            return;
        }

        GameObject _go = null;

        GameObject newGo = (GameObject)Resources.Load(bodyScript.gunResPath + _new_weapon_prefab_name, typeof(GameObject));
        _go = (GameObject)Instantiate(newGo);

        _go.name = _new_weapon_prefab_name;
        if (_go.rigidbody)
        {
            // rigidbodyが付いていたら削除
            Destroy(_go.rigidbody);
        }

        ModelWeaponBase weaponBase = _go.GetComponent<ModelWeaponBase>();
        weaponBase.setModelBodyScript(bodyScript);

        ModelWeapon weapon = _go.GetComponent<ModelWeapon>();
        if (weapon)
        {
            // Each store module state becomes a level: 2 maps to 1 and anything else to 0, e.g.
            // [2, 0, 1, 2] becomes [1, 0, 0, 1].
            int[] lvs = new int[]{ConstInstance.getStoreItemDataSinperState(equip_kind, store_item_idx),
                                ConstInstance.getStoreItemDataRecoilState(equip_kind, store_item_idx),
                                ConstInstance.getStoreItemDataGrenadeState(equip_kind, store_item_idx),
                                ConstInstance.getStoreItemDataMagazineCountState(equip_kind, store_item_idx)
                                };
            for (int i = 0; i < 4; ++i)
            {
                if (lvs[i] == 2)
                {
                    lvs[i] = 1;
                }
                else
                {
                    lvs[i] = 0;
                }
            }
            weapon.moduleLv = lvs;
            weapon.init();

            weaponBase.delAllCollider();

        }

        // The slot owns its weapon object, so the old one is destroyed before the new one replaces
        // it.
        Destroy(weaponGOs[equip_kind]);
        weaponGOs[equip_kind] = _go;

        // Only the active slot is attached to the body and has its animator data, timings and
        // speeds rebuilt; other slots get the new object inactive until aniPlayChangeWeapon
        // activates it.
        if (equip_kind == weaponMode)
        {



            if (bodyScript)
            {
                bodyScript.setRighrWeaponGO(weaponGOs[weaponMode]);
            }

            if (animatorScript)
            {
                animatorScript.setController(weaponControllers[weaponMode]);


                int animator_data_idx = LevelData.getWeaponAnimatorDataIndex(weaponMode, equip_idx);
                animatorScript.initAnimatorData(AnimatorData.getAnimatorData(animator_data_idx), animator_data_idx);
                setIsShotgun(equip_kind, LevelData.getWeaponIsShotgun(equip_kind, equip_idx));
                setIsFireLoad(equip_kind, LevelData.getWeaponIsFireLoad(equip_kind, equip_idx));
                setReloadTime(equip_kind, LevelData.getWeaponReloadTime(equip_kind, equip_idx, ConstInstance.getStoreItemDataReload(equip_kind, store_item_idx)));
                setLoadTime(equip_kind, LevelData.getWeaponLoadTime(equip_kind, equip_idx, ConstInstance.getStoreItemDataLoad(equip_kind, store_item_idx)));

                init(animator_data_idx);
            }
            isReload = false;
            isLoad = false;

            timeToSetAniArray.Clear();
            
        }
        else
        {
            _go.SetActive(false);
        }

    }
}
