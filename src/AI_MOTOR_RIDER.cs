/*
 * Plays the ride animation for a rider that never attacks, lifting a spawn below y = 0 to y = 1.
 */
using System;

[Serializable]
public class AI_MOTOR_RIDER : AI_ENEMY_BASE
{
	private AI_MOTORCYCLE motorcycleAI;

	public override void  Start()
	{
		base.Start();
		if (!(transform.position.y >= 0))
		{
			UnityEngine.Vector3 pos = transform.position;
			pos.y = 1;
			transform.position = pos;
		}
	}

	public override void  start_Attack()
	{
	}

	public override void  stop_Attack()
	{
	}

	public override void  do_INIT()
	{
		aiAnimation.Play(aiAnimation.getState(AIAnimation_Motorcycle.ANIMATION_RIDE));
		ai_status = AI_ENEMY_BASE.STATUS_IDLE;
	}

	public override void  setRunaway()
	{
		ai_status = AI_ENEMY_BASE.STATUS_RUNAWAY;
		canRemoved = true;
	}

	public override void  setMotorcycle(AI_MOTORCYCLE _motorcycleAI)
	{
		motorcycleAI = _motorcycleAI;
	}

	public override void  do_DEAD()
	{
		// The linked motorcycle is told of the rider's death before the base death handling runs.
		if ((bool)motorcycleAI)
		{
			motorcycleAI.setRiderDead();
		}
		base.do_DEAD();
	}
}
