using UnityEngine;

/// <summary>
/// Animation close del my self.
/// </summary>
[System.Serializable]
public class AnimationCloseDelMySelf : MonoBehaviour {

    /// <summary>
    /// The time to destroy.
    /// </summary>
    public float waitTimeToDestroy = 1f;

    /// <summary>
    /// The timecnt.
    /// </summary>
    public float timecnt;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    public virtual void Awake ()
    {
        // The deadline is in real time, so it is unaffected by Time.timeScale.
        timecnt = Time.realtimeSinceStartup+waitTimeToDestroy;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    public virtual void Update ()
    {
        // The object is destroyed only when the Animation component has stopped and at least
        // waitTimeToDestroy has passed.
        if(!animation.isPlaying && timecnt <= Time.realtimeSinceStartup)
            {
            Destroy (gameObject);
        }
    }
}
