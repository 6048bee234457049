/*
 * Moves a helicopter along keyframed flight paths. Start finds a descendant tagged
 * "Tag_FlyPathDummy" and detaches it to the scene root. setPathData plays a clip on that dummy's
 * first child, and doMove copies the child's pose onto the helicopter until the clip ends. Update
 * calls the do_ method for the current ai_status; most of these are empty here and left for
 * subclasses. checkPathArea sorts the position into a 3×3 grid around Move_Around_Bound, and
 * AnimationClipArray holds clip names indexed by PathType and then by area or side. OnDestroy
 * removes the detached dummy together with its component.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AI_HELICOPTER_BASE : AI_Base
{
	[Serializable]
	public enum FlyPathArea
	{
		TOP_LEFT = 0,
		TOP = 1,
		TOP_RIGHT = 2,
		CENTER_LEFT = 3,
		CENTER = 4,
		CENTER_RIGHT = 5,
		BOTTOM_LEFT = 6,
		BOTTOM = 7,
		BOTTOM_RIGHT = 8
	}

	[Serializable]
	public enum PathType
	{
		MOVE_IN = 0,
		MOVE_AROUND = 1,
		MOVE_OUT = 2,
		ATTACK = 3,
		DIE = 4
	}

	protected string PATH_TAG_DUMMY;

	protected Rect Move_Around_Bound;

	protected Vector2 Die_X;

	protected PathType pathTypeIndex;

	protected FlyPathArea flyPathAreaIndex;

	/// <summary>
	/// Outer index follows PathType. MOVE_AROUND has 9 rows in FlyPathArea order, and each of the
	/// other types has 2 one-clip rows.
	/// </summary>
	protected string[][][] AnimationClipArray;

	private Transform pathDummyTransform;

	private Transform pathTransform;

	private bool faceForward;

	private bool targetRotation;

	private Animation animationTarget;

	private float speed;

	protected Transform thisTransform;

	private float autoRotationTime;

	private string AnimationClipName;

	protected int action_index;

	protected int action_status;

	protected float action_time;

	protected float action_totaltime;

	protected int attack_loop_count;

	/// <summary>
	/// Statuses are mutable statics, not constants, so Update compares them with an if chain rather
	/// than a switch.
	/// </summary>
	[NonSerialized]
	protected static int STATUS_INIT;

	[NonSerialized]
	protected static int STATUS_ENTER = 1;

	[NonSerialized]
	protected static int STATUS_FORWARD = 2;

	[NonSerialized]
	protected static int STATUS_IDLE = 3;

	[NonSerialized]
	protected static int STATUS_WAIT_ATTACK = 4;

	[NonSerialized]
	protected static int STATUS_ATTACK = 5;

	[NonSerialized]
	protected static int STATUS_WITHDRAW = 6;

	[NonSerialized]
	protected static int STATUS_RUNAWAY = 7;

	[NonSerialized]
	protected static int STATUS_DIE = 8;

	protected int ai_status;

	protected int attackCount;

	protected bool attackHandler;

	protected float attackTime;

	protected bool isCanInterrupt;

	protected bool canRemoved;

	public AI_HELICOPTER_BASE()
	{
		PATH_TAG_DUMMY = "Tag_FlyPathDummy";
		// A Rect built from x, y, width and height gives x from -1.5 to 1.5 and y from 3 to 4;
		// checkPathArea measures against these limits.
		Move_Around_Bound = new Rect(-1.5f, 3f, 3f, 1f);
		Die_X = new Vector2(0.2f, -0.2f);
		pathTypeIndex = PathType.MOVE_IN;
		flyPathAreaIndex = FlyPathArea.TOP_LEFT;
		AnimationClipArray = new string[5][][]
		{
			new string[2][]
			{
				new string[1] { "in_l" },
				new string[1] { "in_r" }
			},
			new string[9][]
			{
				new string[6] { "move_l to r_1", "move_l to r_2", "move_t to b_1", "move_t to b_2", "move_lt to rb_1", "move_lt to rb_2" },
				new string[6] { "move_l to r_1", "move_r to l_1", "move_t to b_1", "move_t to b_2", "move_lt to rb_1", "move_rt to lb_1" },
				new string[4] { "move_r to l_1", "move_r to l_2", "move_t to b_1", "move_t to b_2" },
				new string[6] { "move_l to r_1", "move_l to r_2", "move_t to b_1", "move_b to t_1", "move_lt to rb_1", "move_lb to rt_1" },
				new string[8] { "move_l to r_1", "move_r to l_1", "move_t to b_1", "move_b to t_1", "move_lt to rb_1", "move_rt to lb_1", "move_lb to rt_1", "move_rb to lt_1" },
				new string[6] { "move_r to l_1", "move_r to l_2", "move_t to b_1", "move_b to t_1", "move_rt to lb_1", "move_rb to lt_1" },
				new string[6] { "move_l to r_1", "move_l to r_2", "move_b to t_1", "move_b to t_2", "move_lb to rt_1", "move_lb to rt_2" },
				new string[6] { "move_l to r_1", "move_r to l_1", "move_b to t_1", "move_b to t_2", "move_lb to rt_1", "move_rb to lt_1" },
				new string[6] { "move_r to l_1", "move_r to l_2", "move_b to t_1", "move_b to t_2", "move_rb to lt_1", "move_rb to lt_2" }
			},
			new string[2][]
			{
				new string[1] { "out_l" },
				new string[1] { "out_r" }
			},
			new string[][] { new string[1] { "attack_fly_l" }, new string[1] { "attack_fly_r" } },
			new string[2][]
			{
				new string[1] { "die_l" },
				new string[1] { "die_r" }
			}
		};
		faceForward = true;
		targetRotation = true;
		speed = 1f;
		autoRotationTime = 0.2f;
		AnimationClipName = "Take 001";
		ai_status = STATUS_INIT;
		attackTime = 0.3f;
	}

	/// <summary>
	/// Order matters here: thisTransform must be cached before setPosition uses it, and the dummy
	/// must be found while it is still under the helicopter.
	/// </summary>
	public override void Start()
	{
		base.Start();
		temp_data = (float[])AI_Data.ToBuiltin(typeof(float));
		thisTransform = base.transform;
		setPosition();
		pathDummyTransform = FindDummy(thisTransform);
		// Detached because doMove moves the helicopter to the dummy's animated child. Left as a
		// child, the path would be carried along by the very moves it drives.
		pathDummyTransform.parent = null;
		pathDummyTransform.name = "FlyPathDummy_" + thisTransform.name;
		// The dummy must have at least one child; its first child carries the Animation component
		// that plays the path clips.
		pathTransform = pathDummyTransform.GetChild(0);
		animationTarget = pathTransform.animation;
		aiAnimation.setTarget(target);
		hpScript.autoDoDead = false;
	}

	public override void setPosition()
	{
		// Random.Range with floats includes both ends, so the spawn lands within ±randomRange in x
		// and ±randomRangeY in y of the waypoint, with a zero z offset.
		randomRange = new Vector3(UnityEngine.Random.Range(0f - curWayPoint.randomRange, curWayPoint.randomRange), UnityEngine.Random.Range(0f - curWayPoint.randomRangeY, curWayPoint.randomRangeY), 0f);
		if (Debug.isDebugBuild)
		{
			Debug.Log("randomRange = " + randomRange);
		}
		thisTransform.position = curWayPoint.transform.position + randomRange;
	}

	public override void setPathData(PathType pathType, string clipName, float speed)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log(name + "-> setPathData = " + clipName);
		}
		pathTypeIndex = pathType;
		// Moves the dummy to the helicopter and zeroes the child, so the clip plays relative to
		// where the helicopter is now rather than where the last path ended.
		pathDummyTransform.position = thisTransform.position;
		pathTransform.localPosition = Vector3.zero;
		AnimationClipName = clipName;
		animationTarget[AnimationClipName].speed = speed;
		// With WrapMode.Once the clip stops at its end, so isPlaying becomes false and doMove
		// reports the path as finished.
		animationTarget.wrapMode = WrapMode.Once;
		animationTarget.Play(AnimationClipName);
	}

	/// <summary>
	/// Depth-first search: a node returns itself if tagged, a leaf without the tag returns null,
	/// and otherwise the first match among its children, in child order, wins.
	/// </summary>
	public override Transform FindDummy(Transform path)
	{
		Transform transform;
		if (path.tag == PATH_TAG_DUMMY)
		{
			transform = path;
		}
		else if (path.childCount == 0)
		{
			transform = null;
		}
		else
		{
			Transform transform2 = null;
			IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(path.transform);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is Transform))
				{
					current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Transform));
				}
				Transform transform3 = (Transform)current;
				transform2 = FindDummy(transform3);
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, transform3);
				if ((bool)transform2)
				{
					break;
				}
			}
			transform = transform2;
		}
		return transform;
	}

	public override void resetActionData()
	{
		action_index = 0;
		action_status = 0;
		action_time = 0f;
		action_totaltime = 0f;
	}

	/// <summary>
	/// Unlike resetActionData, this also clears the fire latch, the interrupt flag and the shot
	/// count.
	/// </summary>
	public override void resetALL()
	{
		resetActionData();
		attackHandler = false;
		isCanInterrupt = false;
		attackCount = 0;
	}

	public override void start_Attack()
	{
		// do_RUNAWAY removes the helicopter only after this flag is set, so a helicopter that
		// never attacked is not removed there.
		canRemoved = true;
	}

	public override void stop_Attack()
	{
	}

	public override void Update()
	{
		base.Update();
		// Turning toward the target runs before the status step, so do_ methods that rotate later
		// in the frame override it.
		if ((bool)target && isContinuedLook)
		{
			base.transform.LookAt(target);
		}
		int num = ai_status;
		if (num == STATUS_INIT)
		{
			do_INIT();
		}
		else if (num == STATUS_ENTER)
		{
			do_ENTER();
		}
		else if (num == STATUS_FORWARD)
		{
			do_FORWARD();
		}
		else if (num == STATUS_IDLE)
		{
			do_IDLE();
		}
		else if (num == STATUS_WAIT_ATTACK)
		{
			do_WAIT_ATTACK();
		}
		else if (num == STATUS_ATTACK)
		{
			do_ATTACK();
		}
		else if (num == STATUS_WITHDRAW)
		{
			do_WITHDRAW();
		}
		else if (num == STATUS_RUNAWAY)
		{
			do_RUNAWAY();
		}
		else if (num == STATUS_DIE)
		{
			do_DIE();
		}
	}

	public override void do_INIT()
	{
	}

	public override void do_ENTER()
	{
	}

	public override void do_FORWARD()
	{
	}

	public override void do_IDLE()
	{
	}

	public override void do_WAIT_ATTACK()
	{
	}

	public override void do_ATTACK()
	{
	}

	public override void setWITHDRAW()
	{
	}

	public override void do_WITHDRAW()
	{
	}

	public override void do_RUNAWAY()
	{
		if (!canRemoved)
		{
			return;
		}
		// The helicopter is taken off gameControl's list before any object is destroyed.
		gameControl.eraseNpc(base.gameObject);
		if ((bool)hpScript.deadObject)
		{
			UnityEngine.Object.Destroy(hpScript.deadObject);
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public override void do_DIE()
	{
		// The death path plays to its end before the helicopter is marked dead and destroyed.
		if (doMove())
		{
			do_Destroy();
		}
	}

	public override void do_DEAD()
	{
	}

	public override void do_Destroy()
	{
		hpScript.dead();
		// Destroys only this component; the helicopter object stays, and OnDestroy then removes
		// the path dummy.
		UnityEngine.Object.Destroy(this);
	}

	public override void goNext()
	{
	}

	public override bool doMove()
	{
		bool result;
		if (animationTarget.isPlaying)
		{
			thisTransform.position = pathTransform.position;
			if (targetRotation)
			{
				// In the last autoRotationTime seconds of the clip, the helicopter eases toward
				// the target instead of copying the path rotation. For example, with a 3 s clip at
				// time 2.85, 0.15 s remain, which is less than 0.2, so SmoothLookAt runs.
				if (animationTarget[AnimationClipName].length - animationTarget[AnimationClipName].time < autoRotationTime)
				{
					SmoothLookAt(target.position);
				}
				else
				{
					thisTransform.rotation = pathTransform.rotation;
				}
			}
			else if (faceForward)
			{
				thisTransform.forward = pathTransform.forward;
			}
			if (Debug.isDebugBuild)
			{
				Debug.Log("thisTransform.position = " + thisTransform.position);
			}
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	public override void checkPathArea()
	{
		float num = thisTransform.position.x;
		float y = thisTransform.position.y;
		int num2 = 1;
		int num3 = 1;
		// Columns are mirrored: x above 1.5 gives column 0 and x below -1.5 gives column 2.
		// Likewise, y below 3 gives row 2 and y above 4 gives row 0.
		if (num > Move_Around_Bound.xMax)
		{
			num2 = 0;
		}
		else if (num < Move_Around_Bound.xMin)
		{
			num2 = 2;
		}
		if (y < Move_Around_Bound.yMin)
		{
			num3 = 2;
		}
		else if (y > Move_Around_Bound.yMax)
		{
			num3 = 0;
		}
		// Row times 3 plus column. For example, x = 2 and y = 5 give row 0 and column 0, which is
		// TOP_LEFT, while x = 0 and y = 3.5 give 4, which is CENTER.
		flyPathAreaIndex = (FlyPathArea)(num3 * 3 + num2);
		if (Debug.isDebugBuild)
		{
			Debug.Log("checkPathArea flyPathAreaIndex = " + flyPathAreaIndex);
		}
	}

	public override void OnDestroy()
	{
		// The dummy lives at the scene root after Start, so it would outlive the helicopter unless
		// it is destroyed here.
		if ((bool)pathDummyTransform)
		{
			UnityEngine.Object.Destroy(pathDummyTransform.gameObject);
		}
	}
}
