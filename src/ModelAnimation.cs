/*
 * Drives a legacy Unity Animation component from a fixed table of clip settings, and lets a caller
 * request several clips at once as one comma-separated string. Start adds the clips of the named
 * group, copies each table entry's wrap mode, blend mode, layer, weight and mixing bones onto its
 * state, and leaves the states disabled. Play splits the string, compares it slot by slot with the
 * previous request, retires replaced clips and queues the new names. Update starts one queued name
 * every 0.1 s of real time through PlayMyAnimation, and clears isPlay once no requested clip holds
 * playback open. OnGUI is a test panel that cycles preset requests and prints each state's
 * settings.
 */
using UnityEngine;
using System;

[Serializable]
public class ModelAnimation : MonoBehaviour
{
	
	/// <summary>
	/// Groups of clips keyed by aniName; AddAnimationClip registers the clips of groups whose
	/// aniName matches the requested name.
	/// </summary>
	public GroupAnimation[] groupAnimation = new GroupAnimation[1];
	
	/// <summary>
	/// Bones for table entries that use mixing; tfsIndex values index into this array, and indices
	/// past its end or empty slots are skipped.
	/// </summary>
	public Transform[] mixTFS;
	
	/// <summary>
	/// Shared by every instance; Start and PlayMyAnimation copy each entry's settings onto the
	/// state of the same clip name, and PlayMyAnimation ignores any name not listed here.
	/// </summary>
	public static MyAnimation[] myAnimation = new MyAnimation[]
	{
		new MyAnimation("aim_assault",
						WrapMode.Loop,
						AnimationBlendMode.Blend,21,0,"",true,new int[]{1},0.3f
						),
		
		new MyAnimation("aim_snipe",
						WrapMode.Once,
						AnimationBlendMode.Blend,21,0,"",true,new int[]{1},0.3f
						),
		
		new MyAnimation("change_assault",
						WrapMode.Once,
						AnimationBlendMode.Blend,22,0,"",true,new int[]{1},0
						),										

		new MyAnimation("hold_assault",
						WrapMode.Loop,
						AnimationBlendMode.Blend,22,0,"",true,new int[]{1},0.3f
						),										
		
		new MyAnimation("hurt1",
						WrapMode.Once,
						AnimationBlendMode.Additive,33,1,"",true,new int[]{1},0.1f
						),
						
		new MyAnimation("hurt2",
						WrapMode.Once,
						AnimationBlendMode.Additive,33,1,"",true,new int[]{1},0.1f
						),
						
		
		new MyAnimation("idle",
						WrapMode.Loop,
						AnimationBlendMode.Additive,20,0,"",true,new int[1],0.3f
						),
						
		new MyAnimation("idle kneel",
						WrapMode.Loop,
						AnimationBlendMode.Additive,20,0,"",true,new int[1],0.3f
						),
		
		
		new MyAnimation("kneel",
						WrapMode.Loop,
						AnimationBlendMode.Blend,3,0,"",false,new int[1],0.3f
						),
						
		
		new MyAnimation("load_assault",
						WrapMode.Once,
						AnimationBlendMode.Blend,22,0.5f,"",true,new int[]{1},0.1f
						),							
		
		new MyAnimation("reload_assault",
						WrapMode.Once,
						AnimationBlendMode.Blend,22,0,"",true,new int[]{1},0.3f
						),														
		
		new MyAnimation("run",
						WrapMode.Loop,
						AnimationBlendMode.Blend,1,0,"",false,new int[1],0.3f
						),

		new MyAnimation("run left",
						WrapMode.Loop,
						AnimationBlendMode.Blend,1,0,"",false,new int[1],0.3f
						),
						
		new MyAnimation("run left top",
						WrapMode.Loop,
						AnimationBlendMode.Additive,25,0,"run left",true,new int[]{1},0.3f
						),
		new MyAnimation("run right",
						WrapMode.Loop,
						AnimationBlendMode.Blend,1,0,"",false,new int[1],0.3f
						),
						
		new MyAnimation("run right top",
						WrapMode.Loop,
						AnimationBlendMode.Additive,25,0,"run right",true,new int[]{1},0.3f
						),
		new MyAnimation("run top",
						WrapMode.Loop,
						AnimationBlendMode.Additive,21,0,"run",true,new int[]{1},0.3f
						),																		
		
		new MyAnimation("shot_assault",
						WrapMode.Once,
						AnimationBlendMode.Additive,23,1,"",true,new int[]{1},0
						),														
		
		new MyAnimation("stand",
						WrapMode.Loop,
						AnimationBlendMode.Blend,1,0.5f,"",false,new int[1],0.3f
						)
	
	};
	
	/// <summary>
	/// Preset requests for the test panel, in the comma-separated form Play expects; position
	/// within a string matters because Play compares names slot by slot with the previous request.
	/// </summary>
	public static string[] testPlayAni = new string[]{
		"stand,aim_assault,idle",
		"stand,aim_assault,shot_assault",
		"stand,load_assault",
		"stand,reload_assault",
		"stand,change_assault",
		"run,hold_assault,run top",
		"run left,run left top,aim_assault",
		"run left,run left top,aim_assault,shot_assault",
		"run left,load_assault",
		"run left,reload_assault",
		"run left,change_assault",
		"kneel,aim_assault,shot_assault",
		"kneel,aim_assault,idle kneel",
		"kneel,load_assault",
		"kneel,reload_assault",
		"stand,aim_assault,hurt1",
		"stand,aim_assault,hurt2",
		"kneel,aim_assault,hurt1",
		"kneel,aim_assault,hurt2",
		};
	
	/// <summary>
	/// Names waiting to be started; Update takes the front entry at most once per 0.1 s, and Play
	/// removes a name when its slot is replaced before it started.
	/// </summary>
	UnityScript.Lang.Array savePlayAniArray = new UnityScript.Lang.Array();
	/// <summary>
	/// Real-time stamp that Update must pass before it dequeues the next name.
	/// </summary>
	float times = 0;

	/// <summary>
	/// The last request, as the full string and its split names; Play diffs against it and Update
	/// checks its clips. The empty name makes the first Play skip the diff.
	/// </summary>
	PlayAnimation savePlayAni = new PlayAnimation(string.Empty,new string[]{string.Empty});
	AnimationState saveAniState = null;
	/// <summary>
	/// -1 means no caller fade, so PlayMyAnimation uses each entry's own fade; otherwise one-shot
	/// clips cross-fade with this value and Update compares clip time against it.
	/// </summary>
	float saveFadeTime = -1;				// 사용자 , fadeTime 유지
	/// <summary>
	/// When positive, Update rewinds a running one-shot clip to time 0 once its time reaches
	/// saveFadeTime, then clears this, so the rewind happens at most once per Play.
	/// </summary>
	int saveAddCrossFadeTime = 0;
	/// <summary>
	/// Set by Play when at least one requested clip exists; cleared by Update when the request has
	/// run out, which also brings back the test panel's preset buttons.
	/// </summary>
	public bool isPlay = false;
	public static bool isShow = false;
	/// <summary>
	/// Seconds since the last Play, counted only while isPlay is set; Play restarts it at -0.02.
	/// </summary>
	public float playTime = 0;
	/// <summary>
	/// Length of the longest clip newly queued by the last Play, in seconds, not scaled by speed.
	/// </summary>
	public float length = 0;
	public float speed = 1;
	
	/// <summary>
	/// Group name Start passes to AddAnimationClip; it is read only there.
	/// </summary>
	public string dynamicAnimation = "assault";
	
	// test
	public int testIndexAni = -1;
	/// <summary>
	/// -1 stands for no fade, matching saveFadeTime; the slider snaps any negative value to -1.
	/// </summary>
	float testCrossFadeTime = -1;
	int testTimeQueuedAnimateion = 0;
	public static float testSpeed = 1;
	
	
	#region monoBehaviour

	public virtual void Start()
	{
		// Clips must be added before the table loop, or their states are null and the loop skips
		// them.
		AddAnimationClip(dynamicAnimation);
		
		Stop();
		
		// Default for states the table does not cover; each table entry overrides it below.
		animation.wrapMode =WrapMode.Loop;
		
		AnimationState myAniState;

		int j;
		
		foreach(MyAnimation members in myAnimation)
		{
			myAniState = animation[members.clipName];
			
			if(myAniState == null)
				continue;
			
			// States start disabled so nothing plays until PlayMyAnimation enables one.
			myAniState.enabled = false;
			myAniState.wrapMode = members.wrapMode;
			myAniState.blendMode = members.blendMode;
			myAniState.layer = members.layer; 
			myAniState.weight = members.weight;
			
			// Mixing limits a clip to the given bones and their children, so an upper-body clip
			// can run over a leg clip; an empty mixTFS turns mixing off for all entries.
			if(members.addMixing == true && mixTFS.Length > 0)
			{
				j = 0;
				for(; j < members.tfsIndex.Length; ++j)
				{	
					if(members.tfsIndex[j] < mixTFS.Length && mixTFS[members.tfsIndex[j]] != null)
					{
						myAniState.AddMixingTransform(mixTFS[members.tfsIndex[j]]);
					}
				}
			}
		}
	}

	public virtual void Update()
	{
		if(isPlay == true)
		{
			playTime += Time.deltaTime;
		}
		
		// While names are queued, the end-of-playback check is skipped. The first name starts at
		// once if the stamp has passed, later ones 0.1 s apart, so a three-clip request has all
		// started about 0.2 s after the first.
		if(savePlayAniArray.length > 0)
		{
			if(times < Time.realtimeSinceStartup)
			{
				times = Time.realtimeSinceStartup + 0.1f;
				// Concatenating with string.Empty turns the queued object into a string.
				PlayMyAnimation(string.Empty+savePlayAniArray[0]);
				savePlayAniArray[0]=null;
				savePlayAniArray.RemoveAt(0);
			}
			return;
		}

		if(isPlay == true)
		{
			// cntStop counts clips that no longer hold playback open: missing states, looping
			// states (any wrap mode but Once, Default or Clamp) and one-shots that disabled
			// themselves. For "run,hold_assault,run top" all three loop, so isPlay clears on the
			// first check after the queue empties while the clips keep looping.
			int cntStop = 0;
			for(int i = 0 ; i < savePlayAni.aniList.Length ; ++i)
			{
				AnimationState setAniState = animation[savePlayAni.aniList[i]];
				
				if(setAniState==null)
				{
					++cntStop;
				}
				else
				{
					
					if(setAniState.wrapMode==WrapMode.Once ||
						setAniState.wrapMode==WrapMode.Default ||
						setAniState.wrapMode==WrapMode.Clamp)
					{
						if(setAniState.enabled==false)
						{
							++cntStop;
						}
						else if(saveAddCrossFadeTime > 0)
						{
							// Rewinds the first running one-shot whose time reaches saveFadeTime;
							// clearing the counter stops later clips from rewinding.
							if(setAniState.time >= saveFadeTime)
							{
								saveAddCrossFadeTime=0;
								setAniState.time = 0;
							}
						}
					}
					else
					{
						++cntStop;
					}
				}
			}
			
			// Every requested clip is done; saveAniState, when set, can still hold playback open.
			if(cntStop == savePlayAni.aniList.Length)
			{
				if(saveAniState != null)
				{
					if(saveAniState.enabled==false)
					{
						isPlay = false;
						saveFadeTime = -1;
					}
					else if(saveAddCrossFadeTime > 0)
					{
						if(saveAniState.time >= saveFadeTime)
						{
							saveAddCrossFadeTime=0;
							saveAniState.time = 0;
						}
					}
				}
				else
				{
					isPlay = false;
					saveFadeTime = -1;
				}
				
				// Disables the states Play moved to layer -1 while fading them out, and restores
				// their table layers.
				if(isPlay == false)
					StopAniLayer(-1);

			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// Takes effect only if called before Start reads dynamicAnimation.
	/// </summary>
	public virtual void SetDynamicAnimationName(string _name)
	{
		dynamicAnimation = _name;
	}
	
	
	public virtual void AddAnimationClip(string clip_name)
	{
		int i = 0;
		int j = 0;
		// An empty name adds nothing. Each clip is registered under its own asset name, which is
		// the name the table and Play look up.
		if(clip_name == string.Empty)
		{
		}
		else
		{
			for(;i<groupAnimation.Length;++i)
			{
				if(groupAnimation[i].aniName==clip_name)
				{
					for(;j<groupAnimation[i].anis.Length;++j)
					{			
						transform.animation.AddClip(groupAnimation[i].anis[j],groupAnimation[i].anis[j].name);
					}
				}
			}
		}

	}

	/// <summary>
	/// Plaies my animation.
	/// </summary>
	
	public virtual void PlayMyAnimation(string name)
	{
		// Names not in the table are ignored. The state is looked up without a null check; Play
		// queues only names that have a state.
		AnimationState myAniState;
		
		foreach(MyAnimation members in myAnimation)
		{
			if(name == members.clipName)
			{
				myAniState = animation[members.clipName];
				
				// Settings are reapplied because Play may have moved the state to layer -1 and
				// StopAniLayer restores it.
				myAniState.enabled = true;
				myAniState.wrapMode = members.wrapMode;
				myAniState.blendMode = members.blendMode;
				myAniState.layer = members.layer; 
				myAniState.weight = members.weight;
				
				// A paired clip, such as "run top" with "run", starts 0.03 s ahead of its
				// partner's current time so the two stay in step.
				if(members.syncName!=string.Empty)
				{
					if(animation[members.syncName]!=null)
					{
						myAniState.time = animation[members.syncName].time+0.03f;
					}
				}
				
				// With a caller fade, one-shots cross-fade over it and looping clips keep their
				// table fade; without one, every clip uses its table fade.
				// Play("stand,aim_assault,shot_assault", 0.5f) fades shot_assault over 0.5 s, the
				// other two over their table fade.
				if(saveFadeTime!=-1)
				{
					if( myAniState.wrapMode==WrapMode.Once ||
						myAniState.wrapMode==WrapMode.Clamp ||
						myAniState.wrapMode==WrapMode.Default)
					{
						animation.CrossFade(members.clipName,saveFadeTime);
					}
					else
					{
						// 강제화 
						animation.CrossFade(members.clipName,members.fadeTime);
					}
				}
				else
				{
					animation.CrossFade(members.clipName,members.fadeTime);
				}
				
				// Stops at the first table match.
				break;
			}
		}
	}
	
	public virtual void Stop()
	{
		animation.Stop();
	}
	
	// ready for play 
	public virtual void StopAni()
	{
		// Disables each table entry's state without rewinding it; every table clip needs a state,
		// since none is null-checked here.
		AnimationState myAniState;
		
		foreach(MyAnimation members in myAnimation)
		{
			myAniState = animation[members.clipName];
			myAniState.enabled = false;
		}
	}

	/// <summary>
	/// Stops the animation layer.
	/// </summary>

	public virtual void StopAniLayer(int _layer)
	{
		// Only enabled states are touched.
		bool isEnable = true;
		
		AnimationState myAniState; 
		AnimationState syncAniState;
		
		foreach(MyAnimation members in myAnimation)
		{
			myAniState = animation[members.clipName];
			
			if(myAniState != null && myAniState.enabled==isEnable)
			{
				
				// States on _layer are disabled and given back their table layer.
				if(myAniState.layer == _layer)
				{
					myAniState.enabled=false;
					myAniState.layer = members.layer;
				}
			
				// Copies an enabled clip's time onto its partner, for example "run top" onto
				// "run", even when the clip was just disabled above.
				if(members.syncName!=string.Empty)
				{
					syncAniState = animation[members.syncName];
					if(syncAniState != null)
					{
						syncAniState.time = myAniState.time;
					}
				}
			}

		}		
	}
	
	#region oldVersion animation
	
	
	public virtual void Play(string name)
	{
		// A fade of -1 means table fades, with no rewind and speed 1.
		Play(name,-1,0,1);
	}
	
	public virtual void Play(string name,float fadetime)
	{
		Play (name,fadetime,0,1);
	}

	public virtual void Play(string name,float fadetime,int add_crossfade_time)
	{
		Play (name,fadetime,add_crossfade_time,1);
	}
	
	public virtual void Play(string name,float fadetime,int add_crossfade_time,float _speed)
	{
		// An empty request leaves the previous one running.
		if(name==string.Empty)
		{
			return;
		}
		
		saveFadeTime = fadetime;
		saveAddCrossFadeTime = add_crossfade_time;
		speed = _speed;
		
		playTime = -0.02f;

		// A name kept in the same slot as before is not restarted, and a different name in a slot
		// retires the old one.
		string[] anis = name.Split(new char[]{','});
		float maxLength = 0;
		
		int i = 0;
		for(; i < anis.Length; ++i)
		{
			// A name with no state is skipped but keeps its slot in savePlayAni, so later slots
			// line up with the next request.
			AnimationState saveAni = animation[anis[i]];
			if(saveAni==null)
			{
				if(Debug.isDebugBuild)
				{
					Debug.LogError("Play name: "+anis[i]+" is Empty!");
				}
				
				continue;
			}

			// Diff only where the previous request had a name at this slot.
			if(savePlayAni.aniName!=string.Empty && i < savePlayAni.aniList.Length)
			{
				if(savePlayAni.aniList[i] == anis[i])
				{
					if(saveAni!=null)
					{
						// A looping clip already in this slot keeps running and only takes the new
						// speed; it is not queued again.
						if(saveAni.wrapMode == WrapMode.Loop || 
						   saveAni.wrapMode == WrapMode.ClampForever || 
						   saveAni.wrapMode == WrapMode.PingPong)
						{
							// loop상태인 animation 필요 없는 Loop는 play로 대체 animation clip에서 강제 설정으로 유베 결정
							saveAni.speed = speed;
							continue;
						}
						
						// A running one-shot in the same slot is left alone rather than restarted.
						if(saveAni.enabled==true)
						{
							continue;
						}
						
						if(saveAniState!=null && saveAniState.name==anis[i] && saveAniState.enabled)
						{
							continue;
						}
					}
					else
					{
						if(Debug.isDebugBuild)
						{
							Debug.LogError("Animation:"+anis[i]+"is Empty!");
						}
						
						continue;
					}
				}
				else if(animation[savePlayAni.aniList[i]]!=null && animation[savePlayAni.aniList[i]].enabled==true)
				{
					// The old clip in this slot is still running. A Blend clip first moves to
					// layer -1 so it can fade while the new one starts, and Update's
					// StopAniLayer(-1) disables it later; a Blend clip already on -1, or an
					// additive clip, stops at once.
					if(animation[savePlayAni.aniList[i]].blendMode==AnimationBlendMode.Blend)
					{
						if( animation[savePlayAni.aniList[i]].layer==-1)
						{
							animation.Stop(savePlayAni.aniList[i]);
						}
						else
						{
							animation[savePlayAni.aniList[i]].layer=-1;
						}
					}
					else
					{
						animation.Stop(savePlayAni.aniList[i]);
					}
				}
				else
				{
					// The old clip never started, so its pending entry is dropped from the queue.
					for(int j = 0; j < savePlayAniArray.length;++j)
					{
						if(object.Equals(savePlayAniArray[j],savePlayAni.aniList[i]))
						{
							savePlayAniArray.RemoveAt(j);
							break;
						}
					}
				}
			}
			
			// Only clips queued here count toward length; kept looping clips do not.
			if(maxLength < saveAni.length)
			{
				maxLength = saveAni.length;
			}
			saveAni.speed = speed;
			// Queued rather than started; Update starts it.
			savePlayAniArray.Add(anis[i]);
			isPlay = true;
		}
		
		length = maxLength;
		
		// 기존 savePlayAni 와 비교해서 없어진것은 정지
		if(i < savePlayAni.aniList.Length)
		{
			for(;i<savePlayAni.aniList.Length;++i)
			{
				animation.Stop(savePlayAni.aniList[i]);
			}
		}

		// The split names are kept for the next diff and for Update's end check.
		savePlayAni.aniName = name;
		savePlayAni.aniList = new string[anis.Length];
		i = 0;
		for(; i < anis.Length; ++i)
		{	
			savePlayAni.aniList[i] = anis[i];
		}
		
	}
	#endregion
	
	#region test
	//==========================================================================================
	// test 용도.
	//==========================================================================================	
	public virtual void OnGUI()
	{
		
		float posY = 5;
		float posX = 5;
		// Controls are half size when both screen sides are under 960 pixels.
		float siz = Screen.width < 960 && Screen.height < 960 ? 160 : 320;
		float sizH = Screen.width < 960 && Screen.height < 960 ? 40 : 80;
		float jumpHight = sizH + 5;

		posX = Screen.width - siz - 5;
		posY = 100;
		// The toggle sits one row above the panel, at 100 - jumpHight; on a small screen that is
		// 100 - 45 = 55.
		posY -= jumpHight;

		// isShow is static, so toggling it shows or hides the panel of every instance.
		if(isShow==false)
		{
			if(GUI.Button( new Rect( posX , posY , siz , sizH ) , "Show")==true)
			{
				isShow = !isShow;
			}
			return;
		}
		else
		{
			if(GUI.Button( new Rect( posX , posY , siz , sizH ) , "Hide")==true)
			{
				isShow = !isShow;
			}
		}
		
		posY += jumpHight;
		
		GUI.Label(new Rect(30,10,siz,sizH) , savePlayAni.aniName );
		
		

		GUI.Label(new Rect(posX , posY , siz/2 , sizH ) , "CrossFade :"+testCrossFadeTime);
		testCrossFadeTime = GUI.HorizontalSlider(new Rect(posX , posY+20 , siz/2 , sizH ),testCrossFadeTime , -0.1f , 1 );
		
		// Values below 0 become -1, which Play treats as no caller fade.
		if(testCrossFadeTime < 0 )
			testCrossFadeTime = -1;
		
		posX += siz/2+10;
		
		GUI.Label(new Rect(posX , posY , siz/2 , sizH ) , "initTimeQueued :"+testTimeQueuedAnimateion);
		// The int cast yields 1 only at the slider's right end and 0 elsewhere.
		testTimeQueuedAnimateion = (int)GUI.HorizontalSlider(new Rect(posX , posY+20 , siz/2 , sizH ),(float)testTimeQueuedAnimateion , 0 , 1 );
		
		if(testTimeQueuedAnimateion < 0 )
			testTimeQueuedAnimateion = 0;
		
		posX -= siz/2+10;
		posY += jumpHight;
		
		GUI.Label(new Rect(posX , posY , siz/2 , sizH ) , "Speed :"+testSpeed);
		testSpeed = GUI.HorizontalSlider(new Rect(posX , posY+20 , siz , sizH ),testSpeed , 0 , 5);
		
		

		
		if(isPlay==false)
		{
			// test 용 
			posY += jumpHight;
			
			if(GUI.Button( new Rect( posX , posY , siz , sizH ) , "Up Animation"))
			{	
				// Stepping up from -1 or 0 wraps to the last preset.
				if(testIndexAni <= 0)
				{
					testIndexAni = testPlayAni.Length-1;	
				}
				else
				{
					--testIndexAni;
				}
				
				Play(testPlayAni[testIndexAni],testCrossFadeTime,testTimeQueuedAnimateion,testSpeed);
			}			
			posY += jumpHight;
			
			if(GUI.Button( new Rect( posX , posY , siz , sizH ) , "Down Animation"))
			{	
				// Stepping down past the end wraps to 0; from the initial -1 it starts at preset
				// 0.
				if(++testIndexAni >= testPlayAni.Length)
				{
					testIndexAni = 0;	
				}
				Play(testPlayAni[testIndexAni],testCrossFadeTime,testTimeQueuedAnimateion,testSpeed);
			}
			
			if(testIndexAni >= 0)
			{
				posY += jumpHight;
			
				if(GUI.Button( new Rect( posX , posY , siz , sizH ) , "Play"))
				{	
					Play(testPlayAni[testIndexAni],testCrossFadeTime,testTimeQueuedAnimateion,testSpeed);
				}
			}
		
		}
		
		
		#region Animation status
		// Builds a status table with one row per table entry, a row for saveAniState when it is
		// set, and then the saved play parameters.
		string str = null;
		
		// save
		str += "name  |  enabled  |  wrapMode  |  blendMode  |  layer  |  weight  |  time | Speed \n" ;
		
		AnimationState myAniState;
		foreach(MyAnimation members in myAnimation)
		{
			myAniState = animation[members.clipName];
			if(myAniState==null)
			{
				str  += "*"+string.Format("{0,-14}",members.clipName)+" is Empty!\n";
				continue;
			}
			
			str  += string.Empty+
				 string.Format("{0,-14}",members.clipName)+"  ,  "+
				 myAniState.enabled+"  ,  "+
				 myAniState.wrapMode+"  ,  "+
				 myAniState.blendMode+"  ,  "+
				 myAniState.layer
				;

			str  += "  ,  "+
				 myAniState.weight+"  ,  "+
				 myAniState.time+"  ,  "+
				 "  ,  "+
				 myAniState.speed
				;
			str  += "\n" ;
		}	

		if(saveAniState!=null)
		{	
			str  += 
				 string.Empty+
				 saveAniState.name+"  ,  "+
				 saveAniState.enabled+"  ,  "+
				 saveAniState.wrapMode+"  ,  "+
				 saveAniState.blendMode+"  ,  "+
				 saveAniState.layer
				;
			
			str  += "  ,  "+
				 saveAniState.weight+"  ,  "+
				 saveAniState.time+"  ,  True"+
				 "  "
				;
				
			str  += "\n" ;
		}
		#endregion
		
		str  += "saveFadeTime:"+saveFadeTime+"\n";
		str  += "saveAddCrossFadeTime:"+saveAddCrossFadeTime+"\n";
		str  += "playTime:"+playTime+"\n";
		str  += "length:"+length;
		
		
		GUI.Label(new Rect(30,30,siz*2,sizH*5) , str );
		
		// Rotation buttons sit on the seventh row; Right turns by -10 degrees about Y and Left by
		// +10.
		posY = jumpHight*6;
		if(GUI.Button(new Rect(posX , posY , siz/3, sizH) , "Right"))
		{
			transform.Rotate(0, -10, 0);
		}
		
		posX = 0 + (siz/2);
		
		if(GUI.Button(new Rect(posX , posY , siz/3, sizH) , "Left"))
		{
			transform.Rotate(0, 10, 0);
		}
		
	}
	#endregion
		
	public virtual void Main()
	{
	}
	
}
