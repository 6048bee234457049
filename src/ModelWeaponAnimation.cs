using UnityEngine;

/// <summary>
/// Model weapon animation.
/// </summary>
[System.Serializable]
public class ModelWeaponAnimation : ModelWeapon {

    /// <summary>
    /// The fire rate.
    /// </summary>
    private float fireRate = 0.4f;
    /// <summary>
    /// The roation.
    /// </summary>
    public Vector3 roation ;
    public Transform roationObject;
    public float runRate;
    /// <summary>
    /// Yes or no is firing.
    /// </summary>
    private bool isFire = false;
    private float isFireCnt;
    private float saveTime;

    /// <summary>
    /// The sound lingth.
    /// Anim timecnt
    /// </summary>
    public float soundLingth;
    public float soundLingthCnt;

    /// <summary>
    /// Fire this instance.
    /// set target
    /// play state
    /// </summary>
    /// <returns>
    /// The fire
    /// </returns>
    public override bool Fire ()
    {
        // The first call of a burst has no previous timestamp, so it falls back to the frame
        // delta. Later calls measure real time between calls, which is unaffected by
        // Time.timeScale.
        float deltaTime;
        if(saveTime == 0){
            saveTime = Time.realtimeSinceStartup;
            deltaTime = Time.deltaTime;
        }
        else
        {
            deltaTime = Time.realtimeSinceStartup - saveTime;
            saveTime = Time.realtimeSinceStartup;
        }
        runRate += deltaTime;
        isFire = true;
        // This gives a 0.4 second grace period after the last Fire call before the gun counts as
        // no longer firing.
        isFireCnt = 0.4f;
        if(runRate > fireRate){
            base.Fire ();
            // The wind-up is capped at twice fireRate (0.8 with 0.4), so after release it drains
            // at two seconds per second in about 0.4 s.
            if(runRate > fireRate + fireRate){
                runRate = fireRate + fireRate;
            }

            soundLingth = 0;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    public override void Update ()
    {
        base.Update ();
        if(!isFire)
        {
            if (runRate > 0) {
                runRate -= Time.deltaTime+Time.deltaTime;

                if(runRate < 0)
                    runRate = 0;
            }
        }
        else
        {
            isFireCnt-=Time.deltaTime;
            
            if(isFireCnt <  0)
            {
                isFire = false;
                // Clearing saveTime makes the next burst start timing afresh instead of counting
                // the idle gap.
                saveTime = 0;
            }
        }

        if(runRate > 0  || isFireCnt > 0)
        {
            soundLingthCnt+=Time.deltaTime;
            roationObject.Rotate(roation*(runRate+isFireCnt));
        }

        //sound check
        if(runRate < fireRate && runRate > 0 && soundLingthCnt >= soundLingth)
        {
            // The sound gets faster as the barrel winds up. For example, runRate 0.3 gives speed
            // 1.0, and the next clip waits the clip length times that speed.
            readySpeed = 1.3f-runRate;
            this.PlayReadySound();
            soundLingth = readyClips.Length > 0 ? readyClips[0].length * readySpeed : 0;
            soundLingthCnt = 0;
        }
    }
}
