using UnityEngine;

/// <summary>
/// Jar target A.
/// </summary>
[System.Serializable]
public class JarTargetAI : MonoBehaviour {
    public float timeToFall = 2f;

    /// <summary>
    /// The time to fall cnt.
    /// </summary>
    private float timeToFallCnt;

    /// <summary>
    /// The is exit table.
    /// </summary>
    public bool isExitTable;

    /// <summary>
    /// The my transform.
    /// </summary>
    private Transform myTransform;

    /// <summary>
    /// The out position Y.
    /// </summary>
    public float outPosY = -4f;

    /// <summary>
    /// The is dead.
    /// </summary>
    private bool isDead;

    private bool isLieDown;
    
    /// <summary>
    /// The eulerAngles X.
    /// </summary>
    public float eulerAnglesX = 270;
    
    /// <summary>
    /// The beforeeulerAngles.
    /// </summary>
    public Vector3 beforeeulerAngles;

    /// <summary>
    /// Start this instance.
    /// </summary>
    public virtual void Start ()
    {
        myTransform = transform;

        // The tilt baseline is the jar's starting pose, which replaces the inspector value of 270.
        eulerAnglesX = myTransform.localEulerAngles.x;
        beforeeulerAngles = myTransform.localEulerAngles;

    }

    public virtual void Update ()
    {
        // Once the jar is off the table or lying down, it scores after timeToFall seconds, 2 by
        // default.
        if(isExitTable || isLieDown) 
        {
            timeToFallCnt += Time.deltaTime; 
            if(timeToFallCnt >= timeToFall)
            {
                getScore();
            }
        }
        else
        {
            // Tilt is judged only when the rotation is unchanged since last frame, that is, with
            // the jar at rest. While it moves, the baseline is updated and isLieDown is cleared.
            if(beforeeulerAngles == myTransform.localEulerAngles)
            {
                Vector3 v3 = myTransform.localEulerAngles;
                float X = v3.x;
                // Lying down means X has moved more than 45 degrees from the start. For example,
                // with a start of 270 that is below 225 or above 315.
                if(X < eulerAnglesX)
                {
                    if(X < eulerAnglesX-45)
                    {
                        isLieDown = true;
                    }
                }
                else
                {
                    if(X > eulerAnglesX && X > eulerAnglesX+45)
                    {
                        isLieDown = true;
                    }
                }
            }
            else
            {
                beforeeulerAngles = myTransform.localEulerAngles;
                isLieDown = false;
            }
        }

        // Dropping below outPosY scores straight away, whatever the timers say.
        if(myTransform.position.y < outPosY)
        {
            getScore();
        }
    }

    /// <summary>
    /// Gets the score.
    /// </summary>
    public virtual void getScore(){

        // The guard keeps the score to once, since Update can call this again before Destroy takes
        // effect at the end of the frame.
        if(isDead == false)
        {
            isDead = true;
            ConstInstance.gameControl.killNpc(
                    gameObject,
                    false,//Sniper
                    false,//kill friend
                    false,//knife
                    false,//enemy bomb
                    false//friend bomb
                    );
            Destroy(gameObject);
        }
    }

    public virtual void setExitTable(bool y_n)
    {
        isExitTable = y_n;
        // Every change of table state restarts the fall timer from zero.
        timeToFallCnt = 0;
    }
}
