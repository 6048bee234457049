/*
 * Drives a Mecanim Animator by action name. Play turns an action into a bool, int, float or vector
 * parameter write. For a bool set true, AddStateArray looks the name up in myAnimationList and
 * queues the state names that layer is expected to reach. FixedUpdate compares each layer's
 * current state with the head of its queue, works out how long one-shot actions last and when they
 * end, and tells bodyScript when a reload or load state is entered. Update clears trigger-like
 * bools a set number of frames after they were raised, using the close lists that AddStateArray
 * fills. Start sizes every per-layer array from animator.layerCount, so it must run before any
 * Play with true.
 */
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// One state the animator is expected to enter on a layer; name may hold several alternatives
/// separated by '|', and reaching any of them counts as reached.
/// </summary>
[System.Serializable]
public class MyAnimatorState
{
	public string name;
	public int layer;
	/// <summary>
	/// Animator-time seconds this entry has spent at the head of its queue. It starts at -1, so
	/// with no accumulated length the 0.7 timeout in FixedUpdate fires only after about 1.7
	/// seconds.
	/// </summary>
	public float cnt = -1;

	public MyAnimatorState(string _state_name,int _layer = 0)
	{
		name = _state_name;
		layer = _layer;
	}
}

/// <summary>
/// Per-layer state is kept in parallel arrays indexed by animator layer, all created in Start. The
/// layer numbers in myAnimationList must be valid indexes into these arrays.
/// </summary>
[System.Serializable]
public class ModelAnimator : MonoBehaviour
{
	public			MyAnimatorListSet[]				myAnimationList;
	public			bool							isPlay = false;
	
	/// <summary>
	/// Animator-scaled seconds since the latest one-shot action began; AddStateArray zeroes it, and
	/// FixedUpdate advances it only while some layer plays a one-shot.
	/// </summary>
	public			float							playTime = 0f;
	/// <summary>
	/// Rebuilt every FixedUpdate as the largest saveStateLength among layers still playing;
	/// playLengthCnt is the largest elapsed counter over all layers.
	/// </summary>
	public			float							playLength = 0f;
	public			float							playLengthCnt = 0f;

	/// <summary>
	/// Set by Play for Hurt1 and Hurt2, and cleared when that one-shot ends or times out, or when
	/// no layer is playing.
	/// </summary>
	public			bool							isHurt = false;
	/// <summary>
	/// Index into AnimatorData; while it is -1, Play never loads an action table by itself.
	/// </summary>
	public			int								animatorDataIdx = -1;
	public			float							speed = 0f;
	/// <summary>
	/// Blend factors written to the "Reload Speed" and "Load Speed" animator floats, and used as
	/// the Lerp weight between the AnimatorData base and max times.
	/// </summary>
	public			float							reloadSpeed = 1.0f;
	public			float							loadSpeed = 1.0f;
	/// <summary>
	/// Used only for Snipe and M60: it becomes 1 when a Load one-shot starts and 3 once that
	/// one-shot ends or times out. FixedUpdate only raises it, so it holds until
	/// initGunChangeHandData sets it back to 0.
	/// </summary>
	public			int								gunChangeHand = 0;
	/// <summary>
	/// Last action name accepted on each layer, cleared by resetData.
	/// </summary>
	public			string[]						nowAnimatorName;
	public			bool							onGUIDebug = false;

	[HideInInspector]
	public			Animator						animator;												// mecanimのアニメーションデータが入っているステートマシーンを取得するための

	private			Array							saveCloseStateArray = new Array( );					//  閉じるブールセットアッぱのデータ
	/// <summary>
	/// Each layer's list is a first-in queue of MyAnimatorState, with the next expected state at
	/// index 0.
	/// </summary>
	private			Array[]							saveNowStateArray;									//  現在のステートのアッぱのデータ

	public			bool[]							isInterrupt;										//  割込みを許可

	public			float[]							saveStateLength;									//  1Shotアニメーションの始まり
	public			float[]							saveStateLengthCnt;									//  1Shotアニメーションの終わり
	public			bool[]							saveStatePlay;										//  アニメーションがプレイ中かどうか
	public			float[]							saveStatePlayTime;									//  Play start time in playTime

	public			bool[]							saveStatePlayThrowGrenade;							//  投げることができるかどうか
	private			bool[]							saveStateHurt;										//  1Shotアニメーションのダメージ

	private			int[]							saveStateChangeHand;								//  素手になるとき
	private			int[]							getTransitionInfoState;								//  "0 = None , 1= Transition , 2 = no Transition"

	private			Array							saveNeedCloseArray = new Array( );					// 割込み許可されているとき、指定されるまで開かないブールセット


	/// <summary>
	/// Entries here count down from 1200 frames, and FixedUpdate drops one early when its state is
	/// actually reached.
	/// </summary>
	private			Array							completeNeedCloseArray = new Array( );				// 1Shotアニメーションのブールの自動閉じ忘れの対策


	/// <summary>
	/// Read by OnAnimatorIK on every IK pass.
	/// </summary>
	private			Transform						lookAtTarget;
	private			bool							isLookAtTarget = false;
	private			float							lookAtWeight = 1.0f;
	
	//  足の滑り補正、移動分を加算する値
	private			int								giddyState = 0;
	/// <summary>
	/// giddyCnt and runCnt mirror the Giddy and Run floats while FixedUpdate ramps them. giddyState
	/// and runState choose the direction: 1 ramps up, -1 ramps down, 0 leaves the value alone.
	/// </summary>
	private			float							giddyCnt = 0.0f;
	private			int								runState = 0;
	private			float							runCnt = 0.0f;

	public			int								shotgunLoopCnt = -1;								//  ショットガンのReload のループ中、足元を滑らせるため
	/// <summary>
	/// shotgunLoopCnt at -1 means off; otherwise it counts whole passes of the looping state last
	/// matched, and loopLength is that state's duration.
	/// </summary>
	private			float							loopLength = 0f;
	private			float							loopLengthCnt = 0f;

	public			ModelBodyAnimator				bodyScript;
	
	
    /// <summary>
    /// Seconds left during which FixedUpdate replays Shot whenever layer 1 is in the shotgun reload
    /// state; it is used only for Shotgun data.
    /// </summary>
    public float shotgunFireTime;
		
	/// <summary>
	/// Unity calls OnEnable after Awake but before Start, so the Animator and ModelBodyAnimator are
	/// looked up here for OnEnable to use.
	/// </summary>
	public void Awake()
	{
		animator = GetComponent<Animator>( );																				// mecanimのアニメーションデータが入っているステートマシーンを取得するための
		
		if ( animator == null && Debug.isDebugBuild) {
			Debug.LogError(" *** animator is Empty!");
		}

		if ( !bodyScript ) {
			bodyScript = GetComponent<ModelBodyAnimator>( );
		}
		
	}

	// Use this for initialization
	public void Start()
	{
		// Start runs once, after the first OnEnable, so the arrays below are still null during
		// that first OnEnable; resetData and initGunChangeHandData check for this.
		if ( animator == null ) {
			animator = GetComponent<Animator>( );																				// mecanimのアニメーションデータが入っているステートマシーンを取得するための
		}
		
		if ( animator.layerCount == 0 && Debug.isDebugBuild) {
			Debug.LogError(" *** animator.layerCount is 0 !");
		}

		// Each per-layer array gets one slot per animator layer, so a layer number of layerCount
		// or more in myAnimationList would index past them.
		isInterrupt = new bool[ animator.layerCount ];
		saveNowStateArray = new Array[ animator.layerCount ];
		saveStateLength = new float[ animator.layerCount ];
		saveStateLengthCnt = new float[ animator.layerCount ];
		saveStatePlay = new bool[ animator.layerCount ];
		saveStateHurt = new bool[ animator.layerCount ];
		saveStateChangeHand = new int[ animator.layerCount ];
		nowAnimatorName = new string[ animator.layerCount ];
		saveStatePlayTime = new float[ animator.layerCount ];
		getTransitionInfoState = new int[ animator.layerCount ];
		saveStatePlayThrowGrenade = new bool[ animator.layerCount ];

		for ( int ani_cnt = 0 ; ani_cnt < animator.layerCount ; ani_cnt++ ) {
			animator.SetLayerWeight( ani_cnt , 1 );
			saveNowStateArray[ ani_cnt ] = new Array( );
		}

		// Caches the controller's starting playback speed.
		speed = animator.speed;
	}

	// Called when the script instance is being enabled.
	public void OnEnable()
	{
		// Restores full weight on every layer each time the component is enabled; only player
		// models also have their queues and parameters reset.
		setAnimatorLayerWeight( 1 );

		if ( !bodyScript ) {
			bodyScript = GetComponent<ModelBodyAnimator>( );
		}

		if ( bodyScript.isPlayer ) {
			resetData( );
		}
		
	}
	
	// Update is called once per frame
	public void Update()
	{

		// close_func
		
		for ( int i = 0 ; i < saveCloseStateArray.length ; i++ ) {  
			// Each CloseData counts frames, not seconds: Update takes one off per frame, and the
			// bool goes false when the count reaches 0. A count of 3 therefore keeps the bool true
			// for three rendered frames.
			CloseData close_data = saveCloseStateArray[ i ] as CloseData;
			if ( ( --close_data.cnt ) <= 0 ) {
				animator.SetBool( string.Empty + close_data.name , false );
				saveCloseStateArray[ i ] = null;
				saveCloseStateArray.RemoveAt( i );
			}
		}

		//  CompleteClose
		if ( completeNeedCloseArray.length > 0 ) {
			// Same countdown for the 1200-frame entries that catch player one-shot bools raised
			// without auto close; the log line shows when one had to be forced closed.
			for ( int i = 0 ; i < completeNeedCloseArray.length ; i++ ) {
				CloseData close_data = completeNeedCloseArray[ i ] as CloseData;
				if ( ( --close_data.cnt ) <= 0 ) {

					if ( Debug.isDebugBuild) {
						Debug.Log( "  ******  completeNeedCloseArray SetBool  close_data.name : " + close_data.name );
					}

					animator.SetBool( string.Empty + close_data.name , false );
					completeNeedCloseArray[ i ] = null;
					completeNeedCloseArray.RemoveAt( i );
				}
			}
		}
	}

	/// <summary>
	/// Runs per physics step and advances its timers by Time.deltaTime times animator.speed, so
	/// they follow the playback rate. For each layer it first tries to match the head of the
	/// expected-state queue, then advances the one-shot timer, then folds the layer into
	/// playLength, playLengthCnt and gunChangeHand.
	/// </summary>
	public void FixedUpdate()
	{
		bool ht = true;
		
		int		saveStateCnt = 0;
		int		ani_cnt = 0;

		bool	isAnimation = false;
		// Both maxima are rebuilt from zero each step.
		playLength = 0;
		playLengthCnt = 0;
		
		for ( ani_cnt = 0 ; ani_cnt < saveNowStateArray.Length ; ani_cnt++ ) {
			if ( saveNowStateArray[ ani_cnt ].length > 0) {
				MyAnimatorState o = saveNowStateArray[ ani_cnt ][ 0 ] as MyAnimatorState;																	// 現在選択中のステートを取得

				o.cnt += Time.deltaTime * animator.speed;

				// Only the current state is tested, not the one being transitioned to, so a match
				// waits until the animator has entered the state.
				AnimatorStateInfo now_state_info = animator.GetCurrentAnimatorStateInfo( o.layer );
				
				// Splitting on '|' lets one queued entry accept any of several states; the first
				// alternative that IsName accepts wins.
				string[] saveState = o.name.Split(new char[]{'|'});

				bool IsNameBoolean = false;

				for ( saveStateCnt = 0 ; saveStateCnt < saveState.Length ; saveStateCnt++ ) {
					// ステート名が一致したら登録を削除し。
					if ( now_state_info.IsName( saveState[ saveStateCnt ] ) ) {
						string[] state_data = null;

						if ( bodyScript && bodyScript.isPlayer) {
							// Alternatives are written as "Layer.State", and only the second
							// dot-separated part is compared with action names.
							state_data = saveState[saveStateCnt].Split ( new char[] { '.' } );
							if ( state_data.Length > 1) {
								// The reload and load calls on bodyScript fire when the animator
								// enters these states, not when Play is called.
								if ( state_data[1] == "Reload" || state_data[1] == "Reload Shotgun") {
									bodyScript.weaponReload( );
								}
								else if ( state_data[1] == "Load") {
									bodyScript.weaponLoad( );
								}

								// Reaching the state closes its matching 1200-frame bool at once;
								// only the first entry with that name is removed.
								if ( completeNeedCloseArray.length > 0 ) {
									for ( int i = 0 ; i < completeNeedCloseArray.length ; i++ ) {
										CloseData close_data2 = completeNeedCloseArray[ i ] as CloseData;
										if ( close_data2.name == state_data[ 1 ] ) {
											animator.SetBool(  string.Empty + close_data2.name , false );
											completeNeedCloseArray[ i ] = null;
											completeNeedCloseArray.RemoveAt( i );
											break;
										}
									}
								}
							}
						}

						// state_data is still null here when bodyScript is not a player, so the
						// name is split again.
						if (animatorDataIdx == AnimatorData.Snipe || animatorDataIdx == AnimatorData.M60) {
							if( System.Object.Equals(state_data, null) ) {
								state_data = saveState [saveStateCnt].Split (new char[]{ '.' });
							}
							if ( state_data.Length > 1 ) {
								if ( state_data [ 1 ] == "Load") {
									// Marks the hand change on this layer as started; it turns
									// into 3 when the one-shot ends.
									saveStateChangeHand [ani_cnt] = 1;
								}
							}
						}

						IsNameBoolean = true;
						o.cnt = -1;
						break;
					}
				}
				
				// ステートを削除する
				if ( IsNameBoolean ) {
					// With more states still queued, the whole state length is added and
					// saveStatePlayTime is moved. Example: length 1.0, playTime 0.3 and
					// saveStatePlayTime 0 give saveStateLength 1.0 and saveStatePlayTime 0.7. For
					// the last state, the time since saveStatePlayTime is subtracted: a 1.2 second
					// state at playTime 0.3 adds 0.9.
					if ( saveNowStateArray[ ani_cnt ].length > 1 ) {
						saveStateLength[ ani_cnt ] += now_state_info.length;
						saveStatePlayTime[ o.layer ] = saveStateLength[ ani_cnt ] - ( playTime - saveStatePlayTime[ o.layer ] ); 
					}else {
						saveStateLength[ ani_cnt ] += (now_state_info.length - (playTime - saveStatePlayTime[ o.layer ]) );
					}

					saveNowStateArray[ ani_cnt ][ 0 ] = null;
					saveNowStateArray[ ani_cnt ].RemoveAt( 0 );
					getTransitionInfoState[ ani_cnt ] = 0;

					// A looping state starts the loop counter, timed by that state's length.
					if (now_state_info.loop) {
						shotgunLoopCnt = 0;
						loopLength = now_state_info.length;
						loopLengthCnt = 0;
					}

				}else {
					//  ステートのTimeOutをチェック,　
					if ( ( o.cnt > 0.7f && saveStateLength[ ani_cnt ] <= 0 )
					    || ( o.cnt > saveStateLength[ ani_cnt ] + 0.7f ) ) {
						// Timed out: the expected state was not reached within 0.7 seconds past
						// the accumulated length, counted from -1. The head is dropped and the
						// whole layer is treated as finished. Example: with saveStateLength 0, the
						// head is given up once cnt passes 0.7.
						saveNowStateArray[ ani_cnt ][ 0 ] = null;
						saveNowStateArray[ ani_cnt ].RemoveAt( 0 );
						saveStatePlay[ ani_cnt ] = false;
						saveStatePlayThrowGrenade[ ani_cnt ] = false;
						if ( saveStateHurt[ ani_cnt ] == ht ) {
							isHurt = false;
						}

						saveStateHurt[ ani_cnt ] = false;
						saveStateLengthCnt[ ani_cnt ] = 0;
						saveStateLength[ ani_cnt ] = 0;
						getTransitionInfoState[ ani_cnt ] = 0;

						if (animatorDataIdx == AnimatorData.Snipe || animatorDataIdx == AnimatorData.M60) {
							if ( saveStateChangeHand[ ani_cnt ] == 1 ) {
								saveStateChangeHand[ ani_cnt ] = 3;
							}
						}

					}
				}
			}

			//  1Shotアニメーション
			if ( saveStatePlay[ ani_cnt ] ) {

				isAnimation = true;
				// The one-shot counter keeps running while states are still queued; ending is
				// checked only once the queue is empty.
				saveStateLengthCnt[ ani_cnt ] += Time.deltaTime * animator.speed;
				
				// Ending is considered only from 0.1 seconds before the expected length, and only
				// after every queued state has been matched or dropped.
				if ( saveStateLengthCnt[ ani_cnt ] > saveStateLength[ ani_cnt ] - 0.1f && saveNowStateArray[ani_cnt].length == 0) {
					
					bool b_stop = false;
					
					// Fallback stop: 0.1 seconds past the length with no exit transition seen.
					if ( saveStateLengthCnt[ ani_cnt ] > saveStateLength[ ani_cnt ] + 0.1f && getTransitionInfoState[ ani_cnt ] == 0 ) {
						b_stop = true;
						
					}
					
					// getTransitionInfoState tracks the layer's exit: it moves to 1 once a
					// transition is seen in progress (normalizedTime not zero), then to 2 with a
					// stop when normalizedTime is back at 0, meaning the transition finished.
					AnimatorTransitionInfo now_info = animator.GetAnimatorTransitionInfo( ani_cnt );
					
					
					if ( now_info.normalizedTime != 0 ) {
						if ( getTransitionInfoState[ ani_cnt ] == 0 ) {
							getTransitionInfoState[ ani_cnt ] = 1;
						}
					}else {
						if ( getTransitionInfoState[ ani_cnt ] == 1 && now_info.normalizedTime == 0 ) {
							getTransitionInfoState[ ani_cnt ] = 2;
							b_stop = true;
							
						}
					}
					
					
					// Grenade throwing and the hand change are released as soon as the expected
					// length passes, even if the layer keeps playing until b_stop.
					if ( saveStateLengthCnt[ ani_cnt ] > saveStateLength[ ani_cnt ] || b_stop ) {
						saveStatePlayThrowGrenade[ ani_cnt ] = false;
						if (animatorDataIdx == AnimatorData.Snipe || animatorDataIdx == AnimatorData.M60) {
							if ( saveStateChangeHand[ ani_cnt ] == 1 ) {
								saveStateChangeHand[ ani_cnt ] = 3;
							}
						}
					}
					
					//  アニメーション終わり
					if ( b_stop ) {
						// Only the counter is reset here; saveStateLength keeps its value until
						// the next one-shot or a timeout.
						saveStatePlay[ ani_cnt ] = false;
						if ( saveStateHurt[ ani_cnt ] == ht ) {
							isHurt = false;
						}
						saveStateHurt[ ani_cnt ] = false;
						saveStateLengthCnt[ ani_cnt ] = 0;
					}
				}
				
			}

			// Only playing layers feed playLength, but playLengthCnt takes every layer's counter.
			if ( saveStateLength[ ani_cnt ] > playLength && saveStatePlay[ ani_cnt ] == true ) {
				playLength = saveStateLength[ ani_cnt ];
			}

			if ( saveStateLengthCnt[ ani_cnt ] > playLengthCnt ) {
				playLengthCnt = saveStateLengthCnt[ ani_cnt ];
			}
			
			// gunChangeHand only grows here.
			if ( saveStateChangeHand[ ani_cnt ] > gunChangeHand ) {
				gunChangeHand = saveStateChangeHand[ ani_cnt ];
			}
		}


		// isAnimation is true when any layer had a one-shot active at the start of this step, even
		// one that stopped during it.
		if ( isAnimation ) {

			playTime += Time.deltaTime * animator.speed;
			isPlay = true;
		}else {

			isHurt = false;
			isPlay = false;
		}

		// Example: with loopLength 0.5 and animator.speed 1, shotgunLoopCnt goes from 0 to 1 just
		// after 0.5 seconds, and the timer restarts from 0.
		if ( shotgunLoopCnt >= 0 ) {

			loopLengthCnt += Time.deltaTime * animator.speed;
			if ( loopLengthCnt > loopLength ) {
				shotgunLoopCnt++;
				loopLengthCnt = 0;
			}
		}

		// shotgunFireTime counts down by Time.deltaTime without animator.speed. While it lasts,
		// every step that finds layer 1 in the shotgun reload state plays Shot again.
		if ( animatorDataIdx == AnimatorData.Shotgun && shotgunFireTime > 0 ) {

			shotgunFireTime -= Time.deltaTime;

			if ( animator ) {
				if ( animator.GetCurrentAnimatorStateInfo( 1 ).nameHash == Animator.StringToHash( "Reload load Shotgun.Reload Shotgun" ) ) {
					Play( "Shot");
				}
			}
		}

		//  足の滑り補正
		if ( animatorDataIdx != AnimatorData.Animal ) {
			// Ramps Giddy by 3 per animator second toward 1 or 0, with no clamp, so it can end a
			// little past the bound. Example: with deltaTime 0.02 and speed 1, each step adds
			// 0.06, so starting from 0.2 it stops at 1.04 after 14 steps.
			if ( giddyState != 0 ) {
				if ( giddyState == 1 ) {
					if ( giddyCnt < 1 ) {
						giddyCnt += Time.deltaTime * animator.speed * 3;
						animator.SetFloat( "Giddy" , giddyCnt );
					}
				}else {
					if ( giddyCnt > 0 ) {
						giddyCnt -= Time.deltaTime * animator.speed * 3;
						animator.SetFloat( "Giddy" , giddyCnt );
					}
				}
			}
		}

		// Run ramps the same way, but only for Hostage and Animal data.
		if ( animatorDataIdx == AnimatorData.Hostage ||  animatorDataIdx == AnimatorData.Animal ) {
			if ( runState != 0 ) {
				if ( runState == 1 ) {
					if ( runCnt < 1 ) {
						runCnt += Time.deltaTime * animator.speed *3;
						animator.SetFloat( "Run" , runCnt );
					}
				}else {
					if ( runCnt > 0 ) {
						runCnt -= Time.deltaTime * animator.speed *3;
						animator.SetFloat( "Run" , runCnt );
					}
				}
			}
		}

	}
	
	//  Mecanimで使用。指定オブジェクトを見る。
	public void OnAnimatorIK( int layerIndex )
	{
		// Applies the look-at on each IK pass with the stored weight, body 0.3, head 0.3, eyes 1
		// and clamp 0.5; Unity calls this only for layers with IK Pass enabled.
		if ( animator && isLookAtTarget && lookAtTarget != null ) {
			animator.SetLookAtWeight( lookAtWeight , 0.3f , 0.3f ,1 , 0.5f);
			animator.SetLookAtPosition( lookAtTarget.position );
		}
	}


	/// <summary>
	/// Replaces the action table that Play and AddStateArray search; the second overload also
	/// records which AnimatorData set it is.
	/// </summary>
	public		void	initAnimatorData( MyAnimatorListSet[] animator_datas )
	{
		myAnimationList = animator_datas;

	}

	public		void	initAnimatorData( MyAnimatorListSet[] animator_datas ,int _idx )
	{
		myAnimationList = animator_datas;
		animatorDataIdx = _idx;
	}
	
	public		void	setAnimatorLayerWeight( float _wn )
	{
		for ( int ani_cnt = 0 ; ani_cnt < animator.layerCount ; ani_cnt++ ) {
			animator.SetLayerWeight( ani_cnt , _wn );
		}
	}
	
	/// <summary>
	/// Swapping the controller keeps any queued state unless the model is a player; then resetData
	/// clears it and re-zeroes every listed parameter on the new controller.
	/// </summary>
	public			void		setController( RuntimeAnimatorController _controller )
	{
		if ( !animator ) {
			animator = GetComponent<Animator>( );																				// mecanimのアニメーションデータが入っているステートマシーンを取得するための
		}
		
		animator.runtimeAnimatorController = _controller;
		setAnimatorLayerWeight( 1 );

		if ( !bodyScript ) {
			bodyScript = GetComponent<ModelBodyAnimator>( );
		}

		if ( bodyScript.isPlayer ) {
			resetData( );
		}
	}

	public			RuntimeAnimatorController		getController( )
	{
		if ( !animator ) {
			animator = GetComponent<Animator>( );																				// mecanimのアニメーションデータが入っているステートマシーンを取得するための
		}
		
		return animator.runtimeAnimatorController;
	}
	

	public			void	setAnimatorDataIdx( int _idx )
	{
		animatorDataIdx = _idx;
	}

	public			int		getAnimatorDataIdx( )
	{
		return animatorDataIdx;
	}
	
	public			void		SetLookAtTarget( Transform _lookAtTarget )
	{
		SetLookAtTarget(  _lookAtTarget , 1.0f );
	}
	
	public			void		SetLookAtTarget( Transform _lookAtTarget , float _weight)
	{
		lookAtTarget = _lookAtTarget;
		isLookAtTarget = true;
		lookAtWeight = _weight;
	}

	/// <summary>
	/// Writes the weight straight to the animator; while enabled, OnAnimatorIK overwrites it with
	/// lookAtWeight on the next IK pass.
	/// </summary>
	public			void		SetLookAtTarget( bool is_enable )
	{
		isLookAtTarget = is_enable;
		if ( !is_enable ) {
			animator.SetLookAtWeight( 0 );
		}else {
			animator.SetLookAtWeight( 1.0f );
		}
	}

	/// <summary>
	/// Play writes its own speed into animator.speed on every call (1.0 for the short overloads),
	/// so this value lasts only until the next Play.
	/// </summary>
	public			void	SetSpeed( float _speed )
	{
		animator.speed = _speed;
		speed = _speed;
	}

	/// <summary>
	/// Mathf.Lerp clamps its weight to 0..1. Example: with base and max times of 2.0 and 1.0, a
	/// speed of 0.5 gives bodyScript 1.5 seconds.
	/// </summary>
	public			void	SetReloadSpeed( float _speed )
	{
		reloadSpeed = _speed;

		if (Debug.isDebugBuild) {
			Debug.Log (" SetReloadSpeed - animator " + animator);
		}

		animator.SetFloat ("Reload Speed", reloadSpeed);

		float set_relaod_time = Mathf.Lerp( AnimatorData.getTimeReload( getAnimatorDataIdx() ),
			AnimatorData.getTimeReloadMax( getAnimatorDataIdx()),  reloadSpeed );

		bodyScript.weaponSetReloadTime( set_relaod_time );
	}

	/// <summary>
	/// Same blend as SetReloadSpeed, using the load times and the "Load Speed" float.
	/// </summary>
	public			void	SetLoadSpeed( float _speed )
	{
		loadSpeed = _speed;
		animator.SetFloat( "Load Speed" , loadSpeed );

		float set_load_time = Mathf.Lerp( AnimatorData.getTimeLoad( getAnimatorDataIdx() ),
		                                   AnimatorData.getTimeLoadMax( getAnimatorDataIdx()),  loadSpeed );

		bodyScript.weaponSetLoadTime( set_load_time );
	}

	/// <summary>
	/// Sets the named bool true with auto close and speed 1.
	/// </summary>
	public			void	Play( string _name)
	{
		Play( _name , true , 1.0f, true );
		
	}
	public			void	Play( string _name,object _obj)
	{
		Play( _name , _obj , 1.0f, true);
	}

	public			void	Play( string _name,object _obj,bool _auto_close)
	{
		Play( _name , _obj , 1.0f, _auto_close );
	}
	
	/// <summary>
	/// Dispatches on the boxed type of _obj. Only a bool set true goes through AddStateArray, and
	/// nothing is written if that returns false. A false bool, an int or a vector is written
	/// straight to the animator. Other types write nothing but still set animator.speed.
	/// </summary>
	public			void	Play( string _name,object _obj,float _speed,bool _auto_close)
	{
		bool ai_true = true;

		// Loads the action table from AnimatorData when it is empty and an index is known.
		if (myAnimationList.Length == 0 && animatorDataIdx != -1) {
			initAnimatorData(AnimatorData.getAnimatorData(animatorDataIdx));
		}

		if ( animator != null ) {
			

			// Boolセット

			if ( _obj.GetType( ) == typeof( bool) ) {

				bool b =  (bool)_obj;

				if ( b == ai_true ) {
					if ( !AddStateArray( _name , _auto_close , b )) {
						return ;
					}
				}

				if ( _name == "Hurt1" || _name == "Hurt2" ) {
					isHurt = true;
				}
				
				animator.SetBool( _name  , b );

			}else if ( _obj.GetType( ) == typeof( int) ) {
				int b =  (int)_obj;
				animator.SetInteger( _name , b);

			}else if ( _obj.GetType( ) == typeof( float) ) {
				float b =  (float)_obj;
				
				// Giddy and Run are not written as given: a value above 0.9 starts a ramp up,
				// anything else a ramp down, and FixedUpdate continues it. The 0.2 or 0.1 step
				// goes only to the animator; giddyCnt and runCnt keep the value read, so the ramp
				// continues from there. Other float names write nothing.
				if ( _name == "Giddy" ) {
					if ( animatorDataIdx != AnimatorData.Animal ) {
						giddyCnt = animator.GetFloat( _name );
						//  増加中
						if ( b > 0.9f ) {
							if ( giddyCnt < 1 ) {
								giddyState = 1;
								animator.SetFloat( _name , giddyCnt + 0.2f );
							}
						}else {

							if ( giddyCnt > 0 ) {
								giddyState = -1;
								animator.SetFloat( _name , giddyCnt - 0.2f );
							}
						}
					}

				}else if ( _name == "Run" ) {
					if ( animatorDataIdx == AnimatorData.Hostage || animatorDataIdx == AnimatorData.Animal) {
						runCnt = animator.GetFloat( _name );
						//  増加中
						if ( b > 0.9f ) {
							if ( runCnt < 1 ) {
								runState = 1;
								animator.SetFloat( _name , runCnt + 0.1f );
							}
						}else {
							
							if ( runCnt > 0 ) {
								runState = -1;
								animator.SetFloat( _name , runCnt - 0.1f );
							}
						}
					}
				}

				
			}else if ( _obj.GetType( ) == typeof( Vector3 ) ) {

				Vector3 b =  (Vector3)_obj;
				animator.SetVector( _name , b );
			}

			// Reached on every path, so each Play also sets the playback speed.
			animator.speed = _speed;

		}


	}
	

	/// <summary>
	/// Finds the first entry named _name. In order, it releases held bools this action may
	/// interrupt, raises the entry's interrupt parameters, queues its states when the layer is free
	/// or interruptible, and registers how its own bool will close. Names not in the table change
	/// nothing.
	/// </summary>
	public			bool	AddStateArray( string _name , bool _auto_close , bool _is_true )
	{
		bool bb = true;
		
		int ani_cnt;
		int save_cnt;
		int inter_cnt;
		bool ab;
		
		ab = false;
		
		for ( ani_cnt = 0 ; ani_cnt < myAnimationList.Length ; ani_cnt++ ) {
			// Compare name
			if ( myAnimationList[ ani_cnt ].name == _name ) {

				// Any action other than a hurt ends shotgun loop counting.
				if ( _name != "Hurt1" && _name != "Hurt2") {
					shotgunLoopCnt = -1;
					loopLength = 0;
				}
				
				//  割込み許可されているとき、指定されるまで開かないブールセット
				for ( save_cnt = 0 ; save_cnt < saveNeedCloseArray.length ; save_cnt++ ) {
					NeedCloseData need_close_data = saveNeedCloseArray[ save_cnt ] as NeedCloseData;
					
					//  同じ層にある場合。
					if ( need_close_data.layer == myAnimationList[ ani_cnt ].layer ) {
						//  名前が一致したら終わり
						if ( _name == need_close_data.name ) {
							ab = true;
							break;
						}
						
						bool flg = false;
						
						//  割込みリストが一致したら開く
						for ( inter_cnt = 0 ; inter_cnt < need_close_data.interName.Length ; inter_cnt++ ) {
							if ( need_close_data.interName[ inter_cnt ] == string.Empty || need_close_data.interName[ inter_cnt ] == _name ) {
								flg = true;
								break;
							}
						}
						
						if ( flg ) {
							saveCloseStateArray.Add( new CloseData( need_close_data.name , 1 ) );
							saveNeedCloseArray[ save_cnt ] = null;
							saveNeedCloseArray.RemoveAt( save_cnt-- );
						}
					}
					
				}
				
				// The held action is already active, so nothing is queued or registered again.
				if ( ab ) {
					break;
				}
				
				//  再生中アニメーションがあり、割り込み不能の場合。
				bool b_Reload = false;
				if ( !System.Object.Equals( myAnimationList[ ani_cnt ].stateName , string.Empty ) ) {
					// These parameters are raised only while a one-shot is playing, and closed one
					// frame later by Update.
					for ( inter_cnt = 0 ; inter_cnt < myAnimationList[ ani_cnt ].interParamName.Length ; inter_cnt++ ) {
						if ( myAnimationList[ ani_cnt ].interParamName[ inter_cnt ] != string.Empty && isPlay ) {
							animator.SetBool( myAnimationList[ ani_cnt ].interParamName[ inter_cnt ] , true);
							saveCloseStateArray.Add( new CloseData( myAnimationList[ ani_cnt ].interParamName[ inter_cnt ] , 1 ) );
						}
					}

					int layer_no = myAnimationList[ ani_cnt ].layer;
					//  現在再生中レイアーで可能かどうか確認
					if ( !saveStatePlay[ layer_no ] || ( isInterrupt[ layer_no ] && saveStatePlay[ layer_no ]) ) {

						// Interrupting drops whatever states were still expected on the layer.
						if ( isInterrupt[ layer_no ] ) {
							saveNowStateArray[ layer_no ].Clear( );
							//  Reloadの場合のみ、ダメージを許可する。
							if ( _name == "Reload" ) {
								b_Reload = true;
							}
						}
						
						
						nowAnimatorName[ layer_no ] = _name;
						
						//  再生許可
						for ( save_cnt = 0 ; save_cnt < myAnimationList[ ani_cnt ].stateName.Length ; save_cnt++ ) {
							MyAnimatorState m = new MyAnimatorState( myAnimationList[ ani_cnt ].stateName[ save_cnt ], layer_no );
							// The flag comes from the new entry, so it decides whether the next
							// action may cut in.
							isInterrupt[ layer_no ] = myAnimationList[ ani_cnt ].interrupt;
							//  1Shotは始めの設定
							if ( myAnimationList[ ani_cnt ].oneTime ) {
								
								saveNowStateArray[ layer_no ].Add( m );
								saveStatePlay[ layer_no ] = true;
								saveStatePlayThrowGrenade[ layer_no ] = true;
								
								if ( myAnimationList[ ani_cnt ].name == "Hurt1" || myAnimationList[ ani_cnt ].name == "Hurt2" ) {
									saveStateHurt[ layer_no ] = true;
								}
								
								saveStateLength[ layer_no ] = 0;
								saveStateLengthCnt[ layer_no ] = 0;

								playTime = 0;
								saveStatePlayTime[ layer_no ] = playTime;
								isPlay = true;

								if (animatorDataIdx == AnimatorData.Snipe || animatorDataIdx == AnimatorData.M60) {
									if ( myAnimationList[ ani_cnt ].name == "Load") {
										gunChangeHand = 1;
									}
								}
								
							}else {
								isPlay = false;
								saveStatePlay[ layer_no ] = false;
								saveStatePlayThrowGrenade[ layer_no ] = false;
								saveStateLength[ layer_no ] = 0;
								saveStateLengthCnt[ layer_no ] = 0;
								saveStatePlayTime[ layer_no ] = playTime;
							}
						}
					}
					
				}
				
				
				// 割込み許可なので、次のアニメーション再生のため、開く変数として登録
				if ( !myAnimationList[ ani_cnt ].oneTime && myAnimationList[ ani_cnt ].interrupt ) {
					NeedCloseData n = new NeedCloseData( _name , myAnimationList[ ani_cnt ].layer , myAnimationList[ ani_cnt ].interName );
					saveNeedCloseArray.Add( n );
				}
				
				//  Closeの登録
				if ( _auto_close && _is_true == bb && myAnimationList[ ani_cnt ].oneTime ) {
					saveCloseStateArray.Add( new CloseData( _name , ( b_Reload == false )? 3:8 ) );
				}
				else if ( !_auto_close && _is_true == bb && myAnimationList[ ani_cnt ].oneTime && bodyScript.isPlayer ) {
					completeNeedCloseArray.Add( new CloseData( _name , 1200 ) );
				}
				
				break;
			}
			
		}
		// Every path returns true, so Play always goes on to set the bool.
		return true;
	}

	/// <summary>
	/// AlwaysAnimate keeps the animator updating while off screen.
	/// </summary>
	public			void	setCullingModeAlways()
	{
		animator.cullingMode = AnimatorCullingMode.AlwaysAnimate ;
	}
	
	public			void	setCullingModeBased()
	{
		// CullUpdateTransforms keeps the state machine running but skips writing transforms while
		// the renderer is not visible.
		animator.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
	}
	
	public			void	setAnimatorEnabled( bool isenabled )
	{
		animator.enabled = isenabled;
	}
	
	/// <summary>
	/// initAllParameters runs before the fields below are reset, because its Play calls can start
	/// Giddy or Run ramps, which those resets then cancel. The per-layer loop is skipped until
	/// Start has created the arrays.
	/// </summary>
	public			void	resetData()
	{
		if (animator) {
			initAllParameters ();
		}

		initGunChangeHandData( );

		isPlay = false;
		playTime = 0;
		playLength = 0;
		playLengthCnt = 0;
		isHurt = false;
		saveCloseStateArray.Clear( );

		int save_cnt = 0;

		if ( saveNowStateArray != null ) {
			for ( save_cnt = 0 ; save_cnt < saveNowStateArray.Length ; save_cnt++ ) {
				nowAnimatorName[ save_cnt ] = string.Empty;
				saveNowStateArray[ save_cnt ].Clear( );
				saveStateLength[ save_cnt ] = 0;
				saveStateLengthCnt[ save_cnt ] = 0;
				saveStatePlay[ save_cnt ] = false;
				saveStatePlayTime[ save_cnt ] = 0;
				saveStateHurt[ save_cnt ] = false;
				isInterrupt[ save_cnt ] = false;
				getTransitionInfoState[ save_cnt ] = 0;
				saveStatePlayThrowGrenade[ save_cnt ] = false;
			}
		}
		
		saveNeedCloseArray.Clear( );
		completeNeedCloseArray.Clear( );

		giddyState = 0;
		giddyCnt = 0;
		runState = 0;
		runCnt = 0;

		shotgunLoopCnt = -1;
		loopLength = 0;
		loopLengthCnt = 0;

		// Reapplies the stored reload and load blend factors to the animator.
		animator.SetFloat("Reload Speed" , reloadSpeed );
		animator.SetFloat("Load Speed"  ,loadSpeed);

		shotgunFireTime = 0;

	}

	/// <summary>
	/// Sends every listed action through Play with false, so each bool goes false without queuing
	/// anything. Giddy (Run for Animal data) gets 0 instead, which only starts a ramp down when it
	/// is above 0. Each call also sets animator.speed to 1.
	/// </summary>
	public	 	void	initAllParameters()
	{
		int save_cnt = 0;

		//  animationListのすべてのboolとfloatを初期化する。
		for ( save_cnt = 0 ; save_cnt < myAnimationList.Length ; save_cnt++ ) {
			if ( animatorDataIdx != AnimatorData.Animal ) {
				if ( myAnimationList[save_cnt].name == "Giddy") {
					Play(myAnimationList[save_cnt].name ,0.0f ,false );
				}else {
					Play(myAnimationList[save_cnt].name ,false ,false );
				}
			}else if ( animatorDataIdx == AnimatorData.Hostage || animatorDataIdx == AnimatorData.Animal ) {
				if (myAnimationList[save_cnt].name == "Run") {
					Play(myAnimationList[save_cnt].name ,0.0f ,false );
				}else {
					Play(myAnimationList[save_cnt].name ,false ,false );
				}				
			}
		}
	}

	/// <summary>
	/// Only Snipe and M60 data use the hand-change state.
	/// </summary>
	public	 	void	initGunChangeHandData()
	{
		if (animatorDataIdx == AnimatorData.Snipe || animatorDataIdx == AnimatorData.M60) {
			if (saveStateChangeHand != null ) {
				for ( int i = 0 ; i < saveStateChangeHand.Length ; i++ ) {
					saveStateChangeHand[ i ] = 0;
				}
			
				gunChangeHand = 0;
			}
		}
	}



	/// <summary>
	/// True when layer 1 has no one-shot playing; false when there are fewer than two layers.
	/// </summary>
	public			bool	getCanFire( )
	{
		bool ret = false;

		if ( saveStatePlay.Length > 1) {
			ret = !saveStatePlay[ 1 ];
		}

		return ret;
	}
	
	/// <summary>
	/// Layer 1's grenade flag is released when the one-shot passes its expected length, slightly
	/// before the layer itself is free.
	/// </summary>
	public			bool	getCanThrowGrenade( )
	{
		bool ret = false;
		
		if ( saveStatePlayThrowGrenade.Length > 1) {
			ret = !saveStatePlayThrowGrenade[ 1 ];
		}
		
		return ret;
	}
	
	
	/// <summary>
	/// Same check on layer 2; false when there are fewer than three layers.
	/// </summary>
	public			bool	getCanHurt( )
	{
		bool ret = false;

		if ( saveStatePlay.Length > 2 ) {
			ret = !saveStatePlay[ 2 ];
		}

		
		return ret;
	}

	/// <summary>
	/// Debug panel drawn only when onGUIDebug is set. It shows columns of buttons, 80 by 30 pixels
	/// when both screen sides are under 960 and 160 by 60 otherwise, and each button calls Play
	/// with the name it shows.
	/// </summary>
	public void OnGUI( )
	{

		if ( !onGUIDebug) {
			return;
		}


		float reload_speed = 0;
		
		float main_top_offset = 20;
		float main_left_offset = 5;

		float button_w = ( Screen.width < 960 && Screen.height < 960 )? 80:160;
		float button_h = ( Screen.width < 960 && Screen.height < 960 )? 30:60;
		float button_space = button_h + 5;

		main_left_offset = 5;
		main_top_offset = 20;

		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Aim")) {
			// Toggle buttons read the animator bool and send its opposite.
			Play( "Aim" , !animator.GetBool( "Aim" ) );
		}
		
		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Run Left")) {
			Play( "Run Left" , true );
		}
		
		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Run Right")) {
			Play( "Run Right" , true );
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Reload" )) {
			Play( "Reload" , true  );
			
			// Recomputes the reload and load times from the animator's current blend floats, as
			// SetReloadSpeed and SetLoadSpeed do.
			reload_speed = Mathf.Lerp( AnimatorData.getTimeReload( getAnimatorDataIdx() ) , AnimatorData.getTimeReloadMax(getAnimatorDataIdx())
			                          , animator.GetFloat( "Reload Speed" ) );
			
			if ( Debug.isDebugBuild) {
				Debug.Log( "Reload save_speed : " + reload_speed + " , Reload Speed :" + animator.GetFloat( "Reload Speed" ));
			}
			
			bodyScript.weaponSetReloadTime( reload_speed);

			reload_speed = Mathf.Lerp( AnimatorData.getTimeLoad( getAnimatorDataIdx() ) , AnimatorData.getTimeLoadMax( getAnimatorDataIdx()), animator.GetFloat( "Load Speed" ) );
			
			if ( Debug.isDebugBuild) {
				Debug.Log( "Load save_speed : " + reload_speed + " ,  Load Speed :" + animator.GetFloat( "Load Speed" ));
			}
			
			bodyScript.weaponSetLoadTime( reload_speed);
			
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Giddy" )) {
			// Goes through the float path, so Giddy ramps rather than jumps.
			Play( "Giddy" , 1.0f , false );
		}
		

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Giddy Stop" )) {
			Play( "Giddy" , 0.0f , false );
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Hide" )) {
			Play( "Hide" , true );
		}


		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Hide Over" )) {
			Play( "Hide Over" , true );
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Hide Right" )) {
			Play( "Hide Right" , true );
		}

		// Starts the next column at the top.
		main_left_offset += button_w;
		main_top_offset = 20;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Change" )) {
			Play( "Change" );
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Load" )) {
			Play( "Load");

			reload_speed = Mathf.Lerp( AnimatorData.getTimeLoad( getAnimatorDataIdx() ) , AnimatorData.getTimeLoadMax( getAnimatorDataIdx()), animator.GetFloat( "Load Speed" ) );

			if ( Debug.isDebugBuild) {
				Debug.Log( "Load save_speed : " + reload_speed + " , Load Speed:" + animator.GetFloat( "Load Speed" ));
			}

			bodyScript.weaponSetLoadTime( reload_speed);

		}
		
		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Shot" )) {
			Play("Shot");

			// Grenade and Mgl data fire with the main camera position; other data use the default
			// fire call.
			if ( animatorDataIdx == AnimatorData.Grenade ) {
				bodyScript.weaponFire( 1 , Camera.main.transform.position , false );
			}else if( animatorDataIdx == AnimatorData.Mgl ) {
				bodyScript.weaponFire( 1 , Camera.main.transform.position ,true);
			}else {
				bodyScript.weaponFire( );
			}
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Kneel" )) {
			Play("Kneel");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Hurt1" )) {
			Play("Hurt1");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Hurt2" )) {
			Play("Hurt2");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Die1" )) {
			Play("Die1");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Die2" )) {
			Play("Die2");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Hide Left" )) {
			Play( "Hide Left" , true );
		}

		main_left_offset += button_w;
		main_top_offset = 20;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Roll" )) {
			Play("Roll");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Idle" )) {
			Play("Idle");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Victory" )) {
			Play("Victory");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Reload2" )) {
			Play("Reload2");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Lanuch" )) {
			Play("Lanuch");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Reload Shotgun" )) {
			Play("Reload Shotgun");
		}

		main_top_offset += button_space;

		main_left_offset += button_w;
		main_top_offset = 20;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Run" )) {
			Play("Run");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Lift" )) {
			Play("Lift" , !animator.GetBool( "Lift" ));
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Hostage Die" )) {
			Play("Hostage Die");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Thank" )) {
			Play("Thank" , !animator.GetBool( "Thank" ));
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Walk" )) {
			Play("Walk" , !animator.GetBool( "Walk" ));
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Idle1" )) {
			Play("Idle1" , !animator.GetBool( "Idle1" ));
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Idle2" )) {
			Play("Idle2" , !animator.GetBool( "Idle2" ));
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Action" )) {
			Play("Action");
		}

		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Action2" )) {
			Play("Action2");
		}

		
		main_top_offset += button_space;
		if (GUI.Button(new Rect(main_left_offset, main_top_offset ,button_w ,button_h), "Action3" )) {
			Play("Action3");
		}

		main_top_offset += button_space;
				
	}
}
