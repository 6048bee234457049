/*
 * Runs an escort VIP that enters the screen, waves for help, and then walks left toward an escape
 * point while the player protects it. Start reads the HP and escort distance from the level data,
 * and it takes the bound x values from tagged transforms, falling back to defaults when they are
 * missing. The escape and exit points are then placed relative to the left bound. The states go
 * INIT → ENTER → HELP → FORWARD → THANKS → WITHDRAW. Hits divert FORWARD into AFRAID. During
 * FORWARD, Update switches between walking and running speed based on the VIP's position relative
 * to the camera. The hit timer and isWalking link do_HIT, do_AFRAID and Update.
 */
using UnityEngine;

[System.Serializable]
public class AI_VIP : AI_HOSTAGE_BASE 
{
	public static int ITEM_ID_FORWARD_SPEED_WALK = 0;
	public static int ITEM_ID_FORWARD_SPEED_RUN = 1;
	
	public static int ITEM_ID_HIT_TIME_RUN = 2;
	public static int ITEM_ID_HIT_TIME_SCARE = 3;
	
	public static int ITEM_ID_WITHDRAW_SPEED = 4;
	
	public Transform start_point;
	public Transform left_bound;
	public Transform right_bound;
	public Transform escapt_point;
	public Transform exit_point;
	/// <summary>
	/// These are default x values, used when no transform is assigned or tagged.
	/// </summary>
	private float start_point_X = 10f;
	private float left_bound_X = 5f;
	private float right_bound_X = -5f;
	private float escapt_point_X = -50f;
	private float exit_point_X = -60f;
	
	private float Escort_Distance;
	private float speed;
	private bool isWalking = true;
	private bool isHitting = false;
	private float hittingTime = 0;
	
	private bool isPass = false;
	
	private Transform _transform;
	private Transform _cameraTransform;
	
	private bool isStart = false;

	
	//
	//===============================  Function
	//
	public override void  Awake() 
	{
	}
	
	public override void  Start() 
	{
		int _animatorData = AnimatorData.Hostage;
		
		
		ModelBodyAnimator _m = GetComponent<ModelBodyAnimator>();
		_m.SetModelIndex(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(LevelData.MODELLIST[15][1]), Boo.Lang.Runtime.RuntimeServices.UnboxInt32(LevelData.MODELLIST[15][2]), _animatorData);
		
		int[] levelData = LevelData.getLevelData(ConstInstance.mainLevelSelectIndex, ConstInstance.subLevelSelectIndex);
		ModelHP _model = GetComponent<ModelHP>();
		// levelData[3] sets the HP, and levelData[2] later sets the escort distance.
		_model.setHP(levelData[3]);
		
		
		setProfile(LevelData.getNpcProfileData(27));
		
		setAIData(0);
		
		Escort_Distance = levelData[2];
		
		//取起始點
		if(!start_point){
			start_point = FindTaggedTransform("Vip_Start_Point");
		}
		if(start_point){
			start_point_X = start_point.position.x;
		}
		
		//取左界
		if(!left_bound){
			left_bound = FindTaggedTransform("Vip_Left_Bound");
		}
		if(left_bound){
			left_bound_X = left_bound.position.x;
		}
		
		//取右界
		if(!right_bound){
			right_bound = FindTaggedTransform("Vip_Right_Bound");
		}
		if(right_bound){
			right_bound_X = right_bound.position.x;
		}
		
		//取逃走點
		if(!escapt_point){
			escapt_point = FindTaggedTransform("Vip_Escapt_Point");
		}
		if(escapt_point){
			// The escape point is moved to Escort_Distance left of the left bound. For example, a
			// left bound of 5 and a distance of 40 put it at -35. If no escape point exists, the
			// default of -50 stays in place.
			float _pos_x = left_bound_X - Escort_Distance;
		    	Vector3 _pos = escapt_point.position;
	     		_pos.x = _pos_x;
	     		escapt_point.position = _pos;
	     		//init
	     		escapt_point_X = escapt_point.position.x;
		}
		//取離場點
		if(!exit_point){
			exit_point = FindTaggedTransform("Vip_Exit_Point");
		}
		if(exit_point){
			// The exit point sits 8 units beyond the escape point. In the example above, that is
			// -43.
			float _xPosition = escapt_point_X-8;
	     		Vector3 _point = exit_point.position;
	     		_point.x = _xPosition;
	     		exit_point.position = _point;
	     		//init
	     		exit_point_X = exit_point.position.x;
		}
		
		_transform = this.transform;
		//取相機
		_cameraTransform = Camera.main.transform;
		
		
		// base.Start runs only after every bound and the camera are cached, so nothing that uses
		// them later finds them unset.
		base.Start();
		if(_transform.position.y < 0)
		{
			int _yPosition = 1;
			Vector3 _pos = _transform.position;
	     		_pos.y = _yPosition;
	     		_transform.position = _pos;
		}
	}
	
	public override void  start_Attack() 
	{
		//do nothing
	}
	
	public override void  stop_Attack() {
		//do nothing
	}
	
	public override void  Update() 
	{
		//此處是特別設定，測試用
		if(ai_status != STATUS_INIT && !isStart){
			// Only the INIT state runs before doStart sets isStart, so the VIP is positioned and
			// then waits in ENTER.
			return;
		}
		
		//to 下一步							
		base.Update();
		
		if(ai_status == STATUS_FORWARD){
			//避免現在走LEFT_BOUND後又因向左走而RIGHT_BOUND
			if(isWalking){
				Vector3 _pos = _transform.position;
				// Here the bound values act as offsets from the camera x. With defaults of 5 and
				// -5 and the camera at 0, the VIP runs once x ≥ 5 and walks once x ≤ -5. Between
				// those values it keeps its current mode, which stops it from switching back and
				// forth every frame.
				if(_pos.x >= _cameraTransform.position.x + left_bound_X ){
						isWalking = false;
						speed = temp_data[ITEM_ID_FORWARD_SPEED_RUN];
				}
			}
			else if(!isWalking){
				Vector3 _pos = _transform.position;
				if(_pos.x <= _cameraTransform.position.x + right_bound_X ){
						isWalking = true;
						speed = temp_data[ITEM_ID_FORWARD_SPEED_WALK];
				}
			}
			
			
			if(isHitting){
				hittingTime += Time.deltaTime;
				// After a hit, the VIP keeps running for HIT_TIME_RUN seconds and then drops back
				// to walking speed.
				if(hittingTime > temp_data[ITEM_ID_HIT_TIME_RUN]){
					isHitting = false;
					if(!isWalking){
						isWalking = true;
						speed = temp_data[ITEM_ID_FORWARD_SPEED_WALK];
					}
				}
			}
		}
	}
	
	private static Transform FindTaggedTransform(string tag)
	{
		GameObject _go = GameObject.FindWithTag(tag);
		return _go ? _go.transform : null;
	}
	
	public override void doStart ()
	{
		isStart = true;
	}
	
	public override void  do_INIT() 
	{
		//雖然敵人都是使用正方向，不過因會反向行走所以讓敵人對正point直往前走
		float _x = start_point_X;
		Vector3 _pos = _transform.position;
     		_pos.x = _x;
     		_transform.position = _pos;
     	
     		start_waypointPosition = _transform.position;
     		
     		target_waypointPosition = _transform.position;
		target_waypointPosition.x = left_bound_X;
		
		if(UnityEngine.Debug.isDebugBuild)
		UnityEngine.Debug.Log("start_waypointPosition = "+start_waypointPosition+",target_waypointPosition="+target_waypointPosition);
		
		speed = temp_data[ITEM_ID_FORWARD_SPEED_RUN];
		
		ai_status = STATUS_ENTER;
	}
	public override void  do_ENTER() 
	{
		// MoveTowards returning false ends the move. The VIP then waves and waits in HELP.
		if(!MoveTowards(start_waypointPosition, target_waypointPosition, speed,true,true,true,true)){
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Hostage.ANIMATION_WAVE));
			ai_status = STATUS_HELP;
		}
	}
	public override void  do_HELP() 
	{
		RotateTowards(target.position);
		if(!aiAnimation.isPlaying()){
			aiAnimation.Play("Walk");
			start_waypointPosition = _transform.position;
     			target_waypointPosition = _transform.position;
			target_waypointPosition.x = escapt_point_X;
			ai_status = STATUS_FORWARD;
			// This reads the run speed item, while isWalking false matches the
			// running state.
			speed = temp_data[ITEM_ID_FORWARD_SPEED_RUN];			
			isWalking = false;
			targetedStatus = TARGET_AVAILABLE;
			// Reaching the end of the wave animation is what registers the hostage with
			// gameControl and starts the game.
			gameControl.updateHostage(true,this);
			gameControl.doGameStart();
		}
	}
	public override void  do_FORWARD() {
		// Arriving at the escape point marks the VIP as passed and turns off hurt status, so any
		// later do_HIT does nothing.
		if(!MoveTowards(start_waypointPosition, target_waypointPosition, speed,true,true,true,true)){
			aiAnimation.Play(aiAnimation.getState(AIAnimation_Hostage.ANIMATION_WAVE));
			ai_status = STATUS_THANKS;
			isPass = true;
			setHurtStatus(false);
			gameControl.doVIP_GameStop();
		}
	}
	public override void  do_HIT() 
	{
		// The first hit while walking only speeds the VIP up to a run. A hit while already running
		// switches it to the scare animation and the AFRAID state. A second hit during the hit
		// window is ignored.
		if(!isPass && !isHitting){
			isHitting = true;
			hittingTime = 0;
			
			if(isWalking){
				isWalking = false;
				speed = temp_data[ITEM_ID_FORWARD_SPEED_RUN];				
			}else{
				aiAnimation.Play(aiAnimation.getState(AIAnimation_Hostage.ANIMATION_SCARE),true);
				ai_status = STATUS_AFRAID;
			}
		}
	}
	
	public override void  do_AFRAID() 
	{
		hittingTime += Time.deltaTime;

		// The scare ends after HIT_TIME_SCARE seconds, or earlier if the VIP reaches either
		// camera-relative bound. Each of these sets the matching speed mode.
		if(hittingTime > temp_data[ITEM_ID_HIT_TIME_SCARE]){
			stopAFRAID();
		}else{
			Vector3 _pos = transform.position;
			if(_pos.x >= _cameraTransform.position.x + left_bound_X ){
				stopAFRAID();
				isWalking = false;
				speed = temp_data[ITEM_ID_FORWARD_SPEED_RUN];
			}else{
				Vector3 _pos2 = transform.position;
				if(_pos2.x <= _cameraTransform.position.x + right_bound_X ){
					stopAFRAID();
					isWalking = true;
					speed = temp_data[ITEM_ID_FORWARD_SPEED_WALK];
				}
			}
		}
	}
	
	public override void  stopAFRAID() 
	{
		isHitting = false;
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Hostage.ANIMATION_SCARE),false);
		ai_status = STATUS_FORWARD;
	}
	
	public override void  do_THANKS() 
	{
		RotateTowards(target.position);
		if(!aiAnimation.isPlaying()){
			aiAnimation.Play("Walk");
			
			start_waypointPosition = _transform.position;
     			target_waypointPosition = _transform.position;
			target_waypointPosition.x = exit_point_X;
			// The walk off to the exit point uses a fixed speed of 2, not a value from temp_data.
			speed = 2;
			ai_status = STATUS_WITHDRAW;
		}
	}
	
	public override void  do_WITHDRAW() 
	{
		if(!MoveTowards(start_waypointPosition, target_waypointPosition, speed,true,true,true,true)){
			gameControl.doVIP_GameOver(false);
			ai_status = STATUS_RUNAWAY;
		}
	}
	
	public override void  do_DEAD() 
	{
		// The game-over flag is passed before the base death handling runs.
		gameControl.doVIP_GameOver(true);
		base.do_DEAD();
	}
	public override int getLeftDistance()
	{
		// The result is the x distance still left to the escape point, capped at Escort_Distance.
		// For example, with an escape point at -35, a VIP at x = 0 and a distance of 40, it gives
		// min(40, 35) = 35.
		int _distance = Mathf.RoundToInt(Mathf.Min(Escort_Distance ,transform.position.x-escapt_point_X));
			
		return _distance;
	}
}
