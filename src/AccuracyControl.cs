/*
 * Turns each shot into an aim offset and a bullet-hole position inside a bounded area, then eases
 * the offset back to zero over the following frames. SetAimData sets the spread, recoil and
 * recovery speed, scaled by RealScaleY, so Start must run before it. GetAimDeviationPos adds
 * recoil and a random spread that leans toward TrajectoryToDirection, then clamps the result with
 * CheckRectRange, which can reverse that lean. Update waits for the upCnts delay, moves both axes
 * toward zero, and calls ResetData once the offset is zero.
 */
using System;
using UnityEngine;

[Serializable]
public class AccuracyControl : MonoBehaviour
{

    /// <summary>
    /// Size of one accuracy step; SetAimData scales it by RealScaleY.
    /// </summary>
    private float accuracyDeviationUnit = 1.0f;
    public int accuracyLv;
    public float accuracyShakeResume = 3.0f;
    public Vector2 accuracyShakeResumeV2;
    private bool isAccuracyShakeResumeV2;
    public float accuracyShakeNum;
    private float recoilUnit = 2.0f;
    public int recoilLv;
    public float recoilNum;
    public Vector2 deviationAimPos;
    public Vector2 hitPos;
    public float upCnts;
    public Rect AttackRangeRect = new Rect(-40, -50, 40, 50);
    private float recoveryTime;
    public bool isRecoil = false;
    private int FireCnt = 0;
    /// <summary>
    /// Side the spread leans to: -1 leans left, 0 spreads both ways, 1 leans right.
    /// </summary>
    public int TrajectoryToDirection = 0;
    private bool isRrapidFire;
    public float aimYResume;
    private bool isPlay;
    private float RealScaleY;
    public bool testSet;

    public virtual void Start()
    {
        RealScaleY = Paladin.Util.ScreenParameter.getRealScaleY();
        // Sizes the clamp area to the screen. CheckRectRange treats x and y as the lower limits
        // and width and height as the upper ones.
        AttackRangeRect = new Rect(-20 * RealScaleY, -25 * RealScaleY, 20 * RealScaleY, 25 * RealScaleY);
    }

    public virtual void ResetData()
    {
        upCnts = 0;
        deviationAimPos.x = 0;
        deviationAimPos.y = 0;
        isRecoil = false;
        // The int overload of Random.Range excludes its upper bound, so this picks -1, 0 or 1.
        TrajectoryToDirection = UnityEngine.Random.Range(-1, 2);
    }

    public virtual void SetAimData(bool is_rrapid_fire, int accuracy_lv, float accuracy_unit, float shake_resume, int recoil_lv, float recoil_unit, float recoil_resume, float recovery_time)
    {
        // 是否为连射
        isRrapidFire = is_rrapid_fire;
        // 准星恢复时间                 
        recoveryTime = recovery_time;
        // 准星精度
        accuracyDeviationUnit = accuracy_unit * RealScaleY;
        accuracyLv = accuracy_lv;
        // The spread has one more step than the level. With unit 1, scale 1 and level 2, the
        // result is 1*2+1 = 3.
        accuracyShakeNum = (accuracyDeviationUnit * accuracyLv) + accuracyDeviationUnit;
        // 准星恢复速度
        accuracyShakeResume = shake_resume * RealScaleY;
        // 准星恢复速度V2
        accuracyShakeResumeV2 = deviationAimPos.normalized * accuracyShakeResume;
        // Uses the absolute value of each part so Update can move each axis toward zero whatever
        // its sign. With a zero offset the vector is zero, and Update recomputes it after the next
        // shot.
        accuracyShakeResumeV2 = new Vector2(Mathf.Abs(accuracyShakeResumeV2.x), Mathf.Abs(accuracyShakeResumeV2.y));
        // 跳枪距离               
        recoilUnit = recoil_unit * RealScaleY;
        recoilLv = recoil_lv;
        recoilNum = recoilUnit * recoilLv;
    }

    // 获取偏移值
    public virtual Vector2 GetAimDeviationPos()
    {
        Vector2 fixAimPos = new Vector2(0, 0);
        isRecoil = true;

        // With accuracyShakeNum 3, A1 = 6, A2 = 12 and A3 = 18: the two-way jitter, the one-sided
        // jitter and the upward kick.
        float A1 = accuracyShakeNum + accuracyShakeNum;
        float A2 = A1 + A1;
        float A3 = A1 + A1 + A1;

        // The bullet hole starts from the offset before this shot's recoil, so the hole trails the
        // aim.
        hitPos = deviationAimPos;
        deviationAimPos.y = deviationAimPos.y + recoilNum;

        // For rapid fire, the lean stays the same from shot to shot; only CheckRectRange or a full
        // recovery changes it.
        if (!isRrapidFire)
        {
            TrajectoryToDirection = UnityEngine.Random.Range(-1, 2);
        }

        //散射半径所带来的影响
        if (TrajectoryToDirection == 0)
        {
            deviationAimPos.x = deviationAimPos.x + UnityEngine.Random.Range(-A1, A1);
        }
        else if (TrajectoryToDirection > 0)
        {
            deviationAimPos.x = deviationAimPos.x + UnityEngine.Random.Range(0, A2);
        }
        else
        {
            deviationAimPos.x = deviationAimPos.x - UnityEngine.Random.Range(0, A2);
        }

        // Vertical spread only pushes upward, on top of the recoil.
        deviationAimPos.y = deviationAimPos.y + UnityEngine.Random.Range(0, A3);

        //弹痕位置
        if (TrajectoryToDirection == 0)
        {
            hitPos.x = hitPos.x + UnityEngine.Random.Range(-A1, A1);
        }
        else if (TrajectoryToDirection > 0)
        {
            // The hole uses the narrower A1 on the lean side, so it stays closer to the previous
            // aim than the new offset does.
            hitPos.x = hitPos.x + UnityEngine.Random.Range(0, A1);
        }
        else
        {
            hitPos.x = hitPos.x - UnityEngine.Random.Range(0, A1);
        }

        hitPos.y = hitPos.y + UnityEngine.Random.Range(-A1, A1);

        fixAimPos.x = deviationAimPos.x;
        fixAimPos.y = deviationAimPos.y;

        fixAimPos = CheckRectRange(AttackRangeRect, fixAimPos);
        deviationAimPos.x = fixAimPos.x;
        deviationAimPos.y = fixAimPos.y;

        // A non-zero upCnts makes Update wait about one frame before recovery starts.
        upCnts = Time.deltaTime;
        isPlay = true;
        // Tells Update to rebuild the recovery vector from the new offset.
        isAccuracyShakeResumeV2 = true;

        return deviationAimPos;
    }

    public virtual Vector2 CheckRectRange(Rect range, Vector2 pos2)
    {
        var fixAimPos = pos2;
        // Counts every call, that is every shot. Update clears the count only after a full
        // recovery.
        FireCnt++;
        if (!range.Contains(pos2))
        {
            // A point pushed back to an edge lands within a fifth of the width on either side of
            // that edge.
            var A1 = range.width / 5;
            //X Axis.
            if (pos2.x >= range.width)
            {
                fixAimPos.x = range.width + UnityEngine.Random.Range(-A1, A1);
                // After more than five shots, hitting the right edge makes the lean turn left; the
                // left edge below does the reverse.
                if (FireCnt > 5 && TrajectoryToDirection >= 0)
                {
                    TrajectoryToDirection = -1;   //- => ←
                }
            }
            else if (pos2.x <= range.x)
            {
                fixAimPos.x = range.x + UnityEngine.Random.Range(-A1, A1);
                if (FireCnt > 5 && TrajectoryToDirection <= 0)
                {
                    TrajectoryToDirection = 1;  //+ =>→
                }
            }

            //Y Axis.
            if (pos2.y >= range.height)
            {
                fixAimPos.y = range.height + UnityEngine.Random.Range(-A1, A1);
                // Hitting the top does not reverse anything. It only gives a neutral spread a
                // random lean, so rapid fire walks sideways.
                if (TrajectoryToDirection == 0)
                {
                    TrajectoryToDirection = UnityEngine.Random.Range(-1, 2);
                }
            }
            else if (pos2.y <= range.y)
            {
                fixAimPos.y = range.y + UnityEngine.Random.Range(-A1, A1);
            }
        }
        // A point that passes Contains, or lies between the limits on an axis, comes back
        // unchanged on that axis.
        return fixAimPos;
    }

    public virtual Rect GetMaxAttackRange()
    {
        Rect AimOffSetRange = new Rect(0, 0, 0, 0);
        // Half-size r = recoilLv*recoilUnit + accuracyShakeNum*accuracyDeviationUnit. For level 2,
        // unit 2, shake 3 and unit 1, r = 4 + 3 = 7, so x = y = -7 and width = height = 7.
        AimOffSetRange.x = -(recoilLv * recoilUnit + accuracyShakeNum * accuracyDeviationUnit);
        AimOffSetRange.width = -(AimOffSetRange.x);
        AimOffSetRange.y = AimOffSetRange.x;
        AimOffSetRange.height = -(AimOffSetRange.y);
        return AimOffSetRange;
    }

    public virtual void Update()
    {
        if (isRecoil)
        {
            if (upCnts == 0)
            {
                // The recovery vector is rebuilt once per shot. Each axis then moves at its own
                // part of the speed, so both reach zero together: offset (3,4) at speed 5 gives
                // (3,4) per second, which takes one second.
                if (isAccuracyShakeResumeV2)
                {
                    isAccuracyShakeResumeV2 = false;
                    accuracyShakeResumeV2 = deviationAimPos.normalized * accuracyShakeResume;
                    accuracyShakeResumeV2 = new Vector2(Mathf.Abs(accuracyShakeResumeV2.x), Mathf.Abs(accuracyShakeResumeV2.y));
                }

                if (deviationAimPos.x > 0)
                {

                    deviationAimPos.x = deviationAimPos.x - accuracyShakeResumeV2.x * Time.deltaTime;

                    // Clamps to zero so a large deltaTime cannot push the offset past the centre.
                    if (deviationAimPos.x < 0)
                    {
                        deviationAimPos.x = 0;
                    }

                }
                else if (deviationAimPos.x < 0)
                {
                    deviationAimPos.x = deviationAimPos.x + accuracyShakeResumeV2.x * Time.deltaTime;
                    if (deviationAimPos.x > 0)
                    {
                        deviationAimPos.x = 0;
                    }
                }


                if (deviationAimPos.y > 0)
                {

                    deviationAimPos.y = deviationAimPos.y - accuracyShakeResumeV2.y * Time.deltaTime;

                    if (deviationAimPos.y < 0)
                    {
                        deviationAimPos.y = 0;
                    }

                }
                else if (deviationAimPos.y < 0)
                {
                    deviationAimPos.y = deviationAimPos.y + accuracyShakeResumeV2.y * Time.deltaTime;
                    if (deviationAimPos.y > 0)
                    {
                        deviationAimPos.y = 0;
                    }
                }

                if (deviationAimPos.x == 0 && deviationAimPos.y == 0)
                {
                    // ResetData picks a random lean, but the next line forces it back to neutral
                    // after a full recovery.
                    ResetData();
                    FireCnt = 0;
                    TrajectoryToDirection = 0;
                    aimYResume = 1;
                }

            }
            else
            {
                // Counts down the wait after a shot. isPlay stays true only until the first
                // countdown frame.
                upCnts -= Time.deltaTime;
                isPlay = false;
                if (upCnts <= 0)
                {
                    upCnts = 0;
                }
            }
        }
    }

    public virtual Boolean getIsPlay()
    {
        return isPlay;
    }

    public virtual void setEnable(Boolean y_n)
    {
        // The argument is ignored; every call just resets the aim.
        ResetData();
    }
}
