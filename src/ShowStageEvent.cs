using UnityEngine;

/// <summary>
/// Show stage event.
/// </summary>
[System.Serializable]
public class ShowStageEvent : MonoBehaviour {

    /// <summary>
    /// The stage1.
    /// </summary>
    public GameObject Stage1;
    /// <summary>
    /// The stage2.
    /// </summary>
    public GameObject Stage2;
    /// <summary>
    /// The stage3.
    /// </summary>
    public GameObject Stage3;

    /// <summary>
    /// The level big.
    /// </summary>
    public int LevelBig = 1;
    /// <summary>
    /// The level small.
    /// </summary>
    public int LevelSmall = 1;

    /// <summary>
    /// The dummy level big.
    /// </summary>
    public Transform DummyLevelBig;
    /// <summary>
    /// The dummy level small.
    /// </summary>
    public Transform DummyLevelSmall;

    /// <summary>
    /// The level number object.
    /// </summary>
    public GameObject[] LevelNumberObject;

    /// <summary>
    /// The level big object.
    /// </summary>
    private GameObject LevelBigObject;
    /// <summary>
    /// The level small object.
    /// </summary>
    private GameObject LevelSmallObject;

    /// <summary>
    /// Sets the level.
    /// </summary>
    /// <param name='lb'>
    /// Lb.
    /// </param>
    /// <param name='ls'>
    /// Ls.
    /// </param>
    public virtual void SetLevel (int lb, int ls)
    {
        // If any reference is missing, it returns before storing the new levels, so LevelBig and
        // LevelSmall keep their old values.
        if(DummyLevelBig == null || DummyLevelSmall == null || LevelNumberObject.Length == 0)
        {
            if(Debug.isDebugBuild)
            {
                Debug.LogError(" *SetLevel() - DummyLevelBig or DummyLevelSmall or LevelNumberObject is Empty !");
            }
            
            return;
        }
        
        LevelBig = lb;
        LevelSmall = ls;

        // The values are used as index plus one and must be between 1 and
        // LevelNumberObject.Length. Only 0 is corrected, to 1.
        if(LevelBig == 0)
        {
            if(Debug.isDebugBuild)
            {
                Debug.LogError(" *SetLevel() - LevelBig   == 0 ");
            }

            LevelBig = 1;
        }
        
        if(LevelSmall == 0)
        {
            if(Debug.isDebugBuild)
            {
                Debug.LogError(" *SetLevel() - LevelSmall  == 0 ");
            }

            LevelSmall = 1;
        }

        // The previous digit is removed first so each dummy shows only one number.
        if(LevelBigObject != null)
        {
            Destroy(LevelBigObject);
        }
        // For example, LevelBig 3 shows LevelNumberObject[2].
        LevelBigObject = Instantiate(LevelNumberObject[LevelBig-1],DummyLevelBig.position,DummyLevelBig.rotation) as GameObject;
        // The digit is parented to the dummy so it moves with the animated announcement.
        LevelBigObject.transform.parent = DummyLevelBig;

        if(LevelSmallObject != null)
        {
            Destroy(LevelSmallObject);
        }
        LevelSmallObject = Instantiate(LevelNumberObject[LevelSmall-1],DummyLevelSmall.position,DummyLevelSmall.rotation) as GameObject;
        LevelSmallObject.transform.parent = DummyLevelSmall;
        
    }

    /// <summary>
    /// Close stage1.
    /// </summary>
    public virtual void Close1 ()
    {
        // Each Open and Close method toggles one stage object, and only logs in debug builds when
        // it is unassigned.
        if(Stage1 != null)
        {
            Stage1.SetActiveRecursively(false);
        }
        else
        {
            if(Debug.isDebugBuild)
            {
                Debug.LogError(" *Close1() - Stage1  is Empty !");
            }
        }
    }

    /// <summary>
    /// Close stage2.
    /// </summary>
    public virtual void Close2 ()
    {
        if(Stage2 != null)
        {
            Stage2.SetActiveRecursively(false);
        }
        else
        {
            if(Debug.isDebugBuild)
            {
                Debug.LogError(" *Close2() - Stage2  is Empty !");
            }
        }
    }

    /// <summary>
    /// Close stage3.
    /// </summary>
    public virtual void Close3 ()
    {
        if(Stage3 != null)
        {
            Stage3.SetActiveRecursively(false);
        }
        else
        {
            if(Debug.isDebugBuild)
            {
                Debug.LogError(" *Close3() - Stage3  is Empty !");
            }
        }
    }

    /// <summary>
    /// Open stage1.
    /// </summary>
    public virtual void Open1 ()
    {
        if(Stage1 != null)
        {
            Stage1.SetActiveRecursively(true);
        }
        else
        {
            if(Debug.isDebugBuild)
            {
                Debug.LogError(" *Open1() - Stage1  is Empty !");
            }
        }
    }

    /// <summary>
    /// Open stage2.
    /// </summary>
    public virtual void Open2 ()
    {
        if(Stage2 != null)
        {
            Stage2.SetActiveRecursively(true);
        }
        else
        {
            if(Debug.isDebugBuild)
            {
                Debug.LogError(" *Open2() - Stage2  is Empty !");
            }
        }
    }

    /// <summary>
    /// Open stage3.
    /// </summary>
    public virtual void Open3 ()
    {
        if(Stage3 != null)
        {
            Stage3.SetActiveRecursively(true);
        }
        else
        {
            if(Debug.isDebugBuild)
            {
                Debug.LogError(" *Open3() - Stage3  is Empty !");
            }
        }
    }

    /// <summary>
    /// Dels my selft.
    /// </summary>
    public virtual void DelMySelft ()
    {
        Destroy(gameObject);
    }
}
