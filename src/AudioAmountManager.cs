/*
 * Keeps one persistent manager object that owns a single music AudioSource and a fixed-size pool
 * of sound-effect AudioSources, and plays clips through them under master music and sound volumes.
 * Every static entry point goes through the shared instance. Most of them call Create first, which
 * builds the manager lazily, while CreatASObject, canPlayEnemyDeadSound, setUsePlayEnemyDeadSound
 * and sortFixedASArray use the instance as it stands. A sound request runs from Add to
 * CreatASObject, which grows the pool up to maxAmounts and then reuses slots in rotation, and then
 * to the AudioSource overload of Add, which starts playback. Init and Clear empty the pool and
 * rewind the slot cursor.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class AudioAmountManager : MonoBehaviour
{
	/// <summary>
	/// Shared instance for all static methods; set by Start on the first manager that starts, or by
	/// Create when none exists yet.
	/// </summary>
	[NonSerialized]
	private static AudioAmountManager instance;

	/// <summary>
	/// Size of the sound pool; a value of zero makes AddMusic and every Add overload return without
	/// playing anything.
	/// </summary>
	public int                      maxAmounts          = 10;
	public Array                    objectArray;

	public int                      LifeObjAmounts;
	public int                      EnemyBoomAmounts    = 1;
	public int                      EnemyFireAmounts    = 2;

	private int                     EnemyBoomCnt;
	private int                     EnemyFireCnt;

	/// <summary>
	/// Master volumes; the setters clamp values above 1 but leave lower values, negatives included,
	/// as given.
	/// </summary>
	public float                    ManagerMusicVolume  = 1;
	public float                    ManagerSoundVolume  = 1;

	/// <summary>
	/// The music source and its own base volume; the audible music level is ManagerMusicVolume
	/// times MusicVolume.
	/// </summary>
	public AudioSource              MusicAS;
	public bool                     MusicLoop           = false;
	public float                    MusicVolume;

	/// <summary>
	/// Throttle counter for enemy death sounds: setUsePlayEnemyDeadSound raises it, Update lowers
	/// it by one each frame, and canPlayEnemyDeadSound allows a sound only at zero.
	/// </summary>
	public int                      enemyDeadCnt        = 0;

	/// <summary>
	/// Pool of effect sources in creation order, and the index of the slot the next request reuses
	/// once the pool is full.
	/// </summary>
	public Array                    fixedASArray;
	public int                      fixedASIdx          = 0;

    /// <summary>
    /// Keeps the manager's object alive across scene loads, so the music source and the pool
    /// survive them.
    /// </summary>
    void  Awake ()
	{
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// Registers a manager placed in a scene; a later one leaves the existing instance in place.
	/// </summary>
	void Start ()
	{
		if (AudioAmountManager.instance == null) {
			AudioAmountManager.instance = this;
		}
	}
	
	/// <summary>
	/// Sets the pool size. It creates the manager if missing; otherwise it first stops and destroys
	/// the current tracked and pooled sources, so the new size applies to an empty pool. Zero only
	/// logs a warning in debug builds and then disables playback.
	/// </summary>
	public static void Init (int maxamount)
	{
		if (maxamount == 0 && Debug.isDebugBuild) {
			Debug.LogWarning(" *maxamount number  is  0 !");
		}
		if (AudioAmountManager.instance == null) {
			AudioAmountManager.Create();
			AudioAmountManager.instance.maxAmounts = maxamount;
		} else {
			AudioAmountManager.Clear();
			AudioAmountManager.instance.maxAmounts = maxamount;
		}
	}
	
	/// <summary>
	/// Builds the manager on a new GameObject with empty arrays and does nothing when an instance
	/// exists, so callers can run it before touching the instance.
	/// </summary>
	public static void Create ()
	{
		if (AudioAmountManager.instance == null) {
			GameObject go = new GameObject("AudioAmountManager");
			AudioAmountManager.instance = (AudioAmountManager)go.AddComponent("AudioAmountManager");
			AudioAmountManager.instance.objectArray = new Array();
			AudioAmountManager.instance.fixedASArray = new Array();
		}
	}

	/// <summary>
	/// Stores the master music level and applies it to the current music source at once. Example:
	/// vol 1.5 clamps to 1, so a source with MusicVolume 0.6 plays at 0.6; vol 0.5 gives 0.3.
	/// </summary>
	public static void SetManagerMusicVolume (float vol)
	{
		AudioAmountManager.Create();
		AudioAmountManager.instance.ManagerMusicVolume = vol;
		if (AudioAmountManager.instance.ManagerMusicVolume > 1) {
			AudioAmountManager.instance.ManagerMusicVolume = 1;
		}
		if (AudioAmountManager.instance.MusicAS != null) {
			AudioAmountManager.instance.MusicAS.volume = AudioAmountManager.instance.ManagerMusicVolume *AudioAmountManager.instance.MusicVolume;
		}
	}

	public static float GetManagerMusicVolume ()
	{
		AudioAmountManager.Create();
		return AudioAmountManager.instance.ManagerMusicVolume;
	}

	/// <summary>
	/// Only stores the master sound level; the AudioSource overload of Add applies it the next time
	/// it plays a source, and sounds already playing keep their level.
	/// </summary>
	public static void SetManagerSoundVolume (float vol)
	{
		AudioAmountManager.Create();
		AudioAmountManager.instance.ManagerSoundVolume = vol;
		if (AudioAmountManager.instance.ManagerSoundVolume > 1) {
			AudioAmountManager.instance.ManagerSoundVolume = 1;
		}
	}

	public static float GetManagerSoundVolume ()
	{
		AudioAmountManager.Create();
		return AudioAmountManager.instance.ManagerSoundVolume;
	}

	/// <summary>
	/// Plays a clip as music on the manager's own music source, creating a child object named Music
	/// for it on first use. The volume given becomes the base MusicVolume, and the other overload
	/// then scales it by the master level and starts playback.
	/// </summary>
	public static void AddMusic (
	    AudioClip clip,
	    AudioPriorityKind kind,
	    bool isbreak,
	    bool isloop, 
	    int priority,
	    float volume)
	{
		AudioAmountManager.Create();
		if (AudioAmountManager.instance.maxAmounts == 0) {
			return;
		}
		if (AudioAmountManager.instance.MusicAS == null) {
			GameObject musobj = new GameObject("Music");
			AudioSource asobj = musobj.AddComponent(typeof(AudioSource)) as AudioSource;
			asobj.playOnAwake = true;
			asobj.clip = clip;
			asobj.loop = isloop;
			musobj.transform.parent = AudioAmountManager.instance.transform;
			AudioAmountManager.instance.MusicAS = asobj as AudioSource;
		}
		AudioAmountManager.instance.MusicAS.priority = priority;
		AudioAmountManager.instance.MusicAS.volume = volume;
		AudioAmountManager.instance.MusicVolume = volume;
		AudioAmountManager.AddMusic (AudioAmountManager.instance.MusicAS, clip, kind, isbreak, isloop);
	}

	/// <summary>
	/// Makes asobj the music source and plays clip on it. A different source brings its current
	/// volume as the new base MusicVolume; kind and isbreak are accepted but not read here.
	/// </summary>
	public static void AddMusic (
	    AudioSource asobj,
	    AudioClip clip,
	    AudioPriorityKind kind,
	    bool isbreak,
	    bool isloop)
	{
		AudioAmountManager.Create();
		if (AudioAmountManager.instance.maxAmounts == 0) {
			return;
		}
		asobj.loop = isloop;
		if (asobj != AudioAmountManager.instance.MusicAS) {
			AudioAmountManager.instance.MusicAS = asobj as AudioSource;
			AudioAmountManager.instance.MusicVolume = asobj.volume;
		}
		AudioAmountManager.instance.MusicLoop = isloop;
		AudioAmountManager.instance.MusicAS.volume = AudioAmountManager.instance.ManagerMusicVolume * AudioAmountManager.instance.MusicVolume;
		// A different clip is swapped in and started from the beginning. The same clip is only
		// resumed when it is stopped or paused, so asking again for the current track does not
		// restart it.
		if (AudioAmountManager.instance.MusicAS.clip != clip) {
			AudioAmountManager.instance.MusicAS.clip = clip;
			AudioAmountManager.instance.MusicAS.Play();
		} else if (!AudioAmountManager.instance.MusicAS.isPlaying) {
			AudioAmountManager.instance.MusicAS.Play();
		}
	}

	public static void StopMusic ()
	{
		AudioAmountManager.Create();
		if (AudioAmountManager.instance.MusicAS != null) {
			AudioAmountManager.instance.MusicAS.Stop();
		}
	}

	public static void PauseMusic ()
	{
		AudioAmountManager.Create();
		if (AudioAmountManager.instance.MusicAS != null) {
			AudioAmountManager.instance.MusicAS.Pause();
		}
	}
	
	/// <summary>
	/// Returns a pooled source set up with the given priority, clip, loop flag and volume, or null
	/// when neither branch applies, as with a zero maxAmounts. Until the pool holds maxAmounts
	/// sources, each call adds a new child object; after that the source at fixedASIdx is
	/// reconfigured and handed out again without being stopped. After each handout the cursor
	/// advances, wrapping to slot 0, and then skips slots whose priority is 20 or lower.
	/// </summary>
	public static AudioSource CreatASObject (int priority, AudioClip clip, bool isloop, float volume)
	{
        AudioSource asobj = null;
        AudioSource delasobj = null;		
		GameObject go = null;
        
        int search_amount=0;
        
        if(AudioAmountManager.instance.fixedASArray.length<AudioAmountManager.instance.maxAmounts){
   			go = new GameObject("MySound"+AudioAmountManager.instance.fixedASArray.length);
            asobj = go.AddComponent(typeof(AudioSource)) as AudioSource;
            asobj.playOnAwake = false;
            asobj.priority = priority;
            asobj.clip = clip;
            asobj.loop = isloop;
            asobj.volume = volume;
            asobj.bypassEffects = true;
            go.transform.parent = AudioAmountManager.instance.transform;
            go.transform.localPosition=Vector3.zero;
            AudioAmountManager.instance.fixedASArray.Add(asobj);
            
            AudioAmountManager.instance.fixedASIdx=AudioAmountManager.instance.fixedASIdx+1;
            // The cursor wraps only once the pool is full, so this skip pass first runs on the
            // call that fills the last slot.
            if(AudioAmountManager.instance.fixedASIdx>=AudioAmountManager.instance.maxAmounts){
                AudioAmountManager.instance.fixedASIdx=0;
                search_amount=0;
                while(true){
                    if(++search_amount>AudioAmountManager.instance.fixedASArray.length){
                        break;
                    }
       				delasobj = AudioAmountManager.instance.fixedASArray[AudioAmountManager.instance.fixedASIdx] as AudioSource;
                    // Sources with priority 20 or lower are stepped over so they are not reused
                    // next, and the counter limits the scan to one lap. Example: priorities [10,
                    // 128, 128] with the cursor at 0 leave the cursor on slot 1; if every slot is
                    // 20 or lower, the cursor ends where it started.
                    if(delasobj.priority<=20){
                        AudioAmountManager.instance.fixedASIdx=AudioAmountManager.instance.fixedASIdx+1;
                        if(AudioAmountManager.instance.fixedASIdx>=AudioAmountManager.instance.fixedASArray.length){
                            AudioAmountManager.instance.fixedASIdx=0;
                        }
                    }else{
                        break;
                    }
                }
           }
        }else if(AudioAmountManager.instance.fixedASArray.length>0 && AudioAmountManager.instance.fixedASIdx<AudioAmountManager.instance.fixedASArray.length){
            asobj = AudioAmountManager.instance.fixedASArray[AudioAmountManager.instance.fixedASIdx] as AudioSource;
            asobj.priority = priority;
            asobj.clip = clip;
            asobj.loop = isloop;
            asobj.volume = volume;
            asobj.bypassEffects = true;
            
            AudioAmountManager.instance.fixedASIdx=AudioAmountManager.instance.fixedASIdx+1;
            if(AudioAmountManager.instance.fixedASIdx>=AudioAmountManager.instance.maxAmounts){
                AudioAmountManager.instance.fixedASIdx=0;
            }
            
            
            search_amount=0;
            while(true){
                if(++search_amount>AudioAmountManager.instance.fixedASArray.length){
                    break;
                }
       			delasobj = AudioAmountManager.instance.fixedASArray[AudioAmountManager.instance.fixedASIdx] as AudioSource;
                if(delasobj.priority<=20){
                    AudioAmountManager.instance.fixedASIdx=AudioAmountManager.instance.fixedASIdx+1;
                    if(AudioAmountManager.instance.fixedASIdx>=AudioAmountManager.instance.fixedASArray.length){
                        AudioAmountManager.instance.fixedASIdx=0;
                    }
                }else{
                    break;
                }
            }
           
        }
        return asobj;
	}

	public static AudioSource Add (int priority, 
	                               AudioClip clip, 
	                               AudioPriorityKind kind, 
	                               bool isbreak)
	{
		return Add (priority, clip, kind, isbreak, false, AudioDelay.Zero, 1);
	}

	public static AudioSource Add (int priority, 
	                               AudioClip clip, 
	                               AudioPriorityKind kind, 
	                               bool isbreak, 
	                               float volume)
	{
		return Add (priority, clip, kind, isbreak, false, AudioDelay.Zero, volume);
	}    

	public static AudioSource Add (int priority, 
	                               AudioClip clip, 
	                               AudioPriorityKind kind, 
	                               bool isbreak,
	                               bool isloop)
	{
		return Add (priority, clip, kind, isbreak, isloop, AudioDelay.Zero, 1);
	}
	
	public static AudioSource Add (int priority, 
	                               AudioClip clip, 
	                               AudioPriorityKind kind, 
	                               bool isbreak,
	                               AudioDelay delaytime)
	{
		return Add (priority, clip, kind, isbreak, false, delaytime, 1);
	}

	/// <summary>
	/// Main sound path. It returns null when the pool size is zero or the audio listener is paused;
	/// otherwise it takes a pooled source and plays clip on it. A later request can take over the
	/// returned source once the cursor cycles back to it.
	/// </summary>
	public static AudioSource Add (int priority, 
	                               AudioClip clip, 
	                               AudioPriorityKind kind, 
	                               bool isbreak,
	                               bool isloop,
	                               AudioDelay delaytime,
	                               float volume)
	{
		AudioAmountManager.Create();
        if(AudioAmountManager.instance.maxAmounts == 0 ||
		    AudioListener.pause)
        {
            return null;
        }
        AudioSource asobj=AudioAmountManager.CreatASObject(priority,clip,isloop,volume);
        
        AudioAmountManager.Add (asobj, clip, kind, isbreak, delaytime);
        return asobj;
	}

	public static void Add (AudioSource go, 
	                        AudioClip clip, 
	                        AudioPriorityKind kind, 
	                        bool isbreak)
	{
		Add (go, clip, kind, isbreak, AudioDelay.Zero);
	}

	/// <summary>
	/// Sets the source's base volume before playing, so the master sound level is applied on top of
	/// it.
	/// </summary>
	public static void Add (AudioSource go, 
	                        AudioClip clip, 
	                        AudioPriorityKind kind, 
	                        bool isbreak,
	                        float volume)
	{
		go.volume = volume;
		Add (go, clip, kind, isbreak, AudioDelay.Zero);
	}    

	public static void Add (AudioSource go, 
	                        AudioClip clip, 
	                        AudioPriorityKind kind, 
	                        bool isbreak, 
	                        AudioDelay delaytime)
	{
		AudioAmountManager.Create();
        if(AudioAmountManager.instance.maxAmounts == 0 ||
		    AudioListener.pause)
        {
            return;
        }
        // Zero delay plays as a one-shot scaled by the master sound volume, or, for a looping
        // source, with Play at that volume; a delayed play uses Play and ignores the master volume.
        if(delaytime ==  AudioDelay.Zero && go.loop){
            go.volume = AudioAmountManager.instance.ManagerSoundVolume*go.volume;
            go.Play();
        }else if(delaytime ==  AudioDelay.Zero){
            go.PlayOneShot(clip,AudioAmountManager.instance.ManagerSoundVolume*go.volume);
		}else{
            // The integer value of the AudioDelay is passed straight as the delay argument of
            // Play.
            go.Play((ulong)((int)delaytime));
        }
	}

	/// <summary>
	/// Stops and releases everything the manager tracks, then rewinds the cursor; Init relies on it
	/// to empty the pool before resizing. Tracked entries lose only their AudioSource component,
	/// while pooled sources lose their whole child object.
	/// </summary>
	public static void Clear ()
	{
		AudioAmountObject audioamountobj = null;
        if(AudioAmountManager.instance == null)
        {
            return;
        }
        object asvalue;
        AudioSource audioAS;
        if(AudioAmountManager.instance.objectArray.length>0){
            for(int i=0; i<AudioAmountManager.instance.objectArray.length; i++){
                audioamountobj = AudioAmountManager.instance.objectArray[i] as AudioAmountObject;
                
                asvalue = audioamountobj.ASObject;
                // ASObject is held as object, so it is cast directly when it is already an
                // AudioSource and converted through the Boo runtime otherwise.
                audioAS = (asvalue is AudioSource ? ((AudioSource)asvalue) : ((AudioSource)RuntimeServices.Coerce(asvalue, typeof(AudioSource))));
                if(audioAS!=null){
                    audioAS.Stop();
                    // Sources under the manager's own hierarchy are stopped but kept; other
                    // sources have their AudioSource component destroyed.
                    if(audioAS.transform.root.transform!=AudioAmountManager.instance.transform){
                        UnityEngine.Object.Destroy(audioAS);
                    }
                }
                audioamountobj = null;
            }
            AudioAmountManager.instance.objectArray.Clear();
        }
        if(AudioAmountManager.instance.fixedASArray.length>0){
            for(int j=0; j<AudioAmountManager.instance.fixedASArray.length; j++){
                audioAS = AudioAmountManager.instance.fixedASArray[j] as AudioSource;
                if(audioAS!=null){
                    UnityEngine.Object.Destroy(audioAS.transform.gameObject);
                }
            }
            AudioAmountManager.instance.fixedASArray.Clear();
        }
        // Resetting the cursor keeps it inside the emptied pool, so the next CreatASObject grows
        // the pool again from slot 0.
        AudioAmountManager.instance.fixedASIdx=0;
	}

	public static bool canPlayEnemyDeadSound ()
	{
		return (AudioAmountManager.instance.enemyDeadCnt == 0 ? true : false);
	}

	/// <summary>
	/// Marks a death sound as played; each mark blocks canPlayEnemyDeadSound for one more Update.
	/// Example: two marks in one frame give 2, so it returns true again after two Update calls.
	/// </summary>
	public static void setUsePlayEnemyDeadSound ()
	{
		AudioAmountManager.instance.enemyDeadCnt = AudioAmountManager.instance.enemyDeadCnt + 1;
	}

	void Update ()
	{
		if (this.enemyDeadCnt > 0) {
			this.enemyDeadCnt--;
		}
	}
	
	/// <summary>
	/// Sorts the pool by ascending priority in place: for each slot i, every later slot j with a
	/// lower priority is swapped into i. Swapped objects are renamed MySound&lt;new
	/// index&gt;_&lt;priority&gt;. fixedASIdx is not moved, so afterwards it may point at a
	/// different source.
	/// </summary>
	public static void sortFixedASArray(){
        int i=0;
        int j=0;
        AudioSource as1;
        AudioSource as2;
        while(true){
            if(i>=AudioAmountManager.instance.fixedASArray.length-1){
                break;
            }
            as1 = AudioAmountManager.instance.fixedASArray[i] as AudioSource;
            j=i+1;
            while(true){
                if(j>=AudioAmountManager.instance.fixedASArray.length){
                    break;
                }
       			as2 = AudioAmountManager.instance.fixedASArray[j] as AudioSource;
                // The array slots are swapped and as1 follows the item now at i, so later
                // comparisons in this pass use the current minimum.
                if(as1.priority>as2.priority){
                    AudioSource swapp=as2;
                    AudioAmountManager.instance.fixedASArray[j]=AudioAmountManager.instance.fixedASArray[i];
                    as2.name="MySound"+i+"_"+as2.priority;
                    AudioAmountManager.instance.fixedASArray[i]=swapp;
                    as1.name="MySound"+j+"_"+as1.priority;
                    as1=swapp;
                }
                j+=1;
                if(j>=AudioAmountManager.instance.fixedASArray.length){
                    break;
                }
            }
            i+=1;
            if(i>=AudioAmountManager.instance.fixedASArray.length-1){
                break;
            }
        }
    }
}
