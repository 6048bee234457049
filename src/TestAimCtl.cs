/*
 * Drives an AimControl from the mouse and handles fire and throw input. Each frame the cursor
 * becomes the aim center; while Fire1 is held, a shot fires at most once per timeToFire. A click
 * in the bottom-left corner damages tagged objects; otherwise the aim point plus the accuracy
 * deviation is raycast, every hit goes to WeaponsManager.HitGameObject, and the crosshair spreads.
 * Fire2 throws along a ray through the aim point, and finally the deviation is applied to the
 * crosshair through setOffsetPos.
 */
using UnityEngine;

[ System.Serializable ]
public class TestAimCtl : MonoBehaviour
{
    public AimControl           aimCtrScript; 
    public AccuracyControl      accuracyCtrScript;
    public WeaponsManager       weaponMgrScript;

    public LayerMask            layerMask; // rayでの当たり判定用

    public float timeToFire = 0.05f;
    /// <summary>
    /// Seconds since the last shot; it only resets when a shot fires, so the first press after a
    /// pause fires at once.
    /// </summary>
    public float timeCnt = 0;

    // Use this for initialization
    public void Awake ()
    {
        if( aimCtrScript == null && Debug.isDebugBuild ) Debug.Log("aimCtrScript is Empty!");
        if( accuracyCtrScript == null && Debug.isDebugBuild ) Debug.Log("accuracyCtrScript is Empty!");
        if( weaponMgrScript == null && Debug.isDebugBuild ) Debug.Log("weaponMgrScript is Empty!");
    }

    public void Start ()
    {
        accuracyCtrScript.SetAimData( true, 0, 0.0f, 100, 0, 2.0f, 120, 0.1f );
    }

    // Update is called once per frame
    public void Update()
    {
        // The cursor is the base center every frame; setOffsetPos at the end of Update adds the
        // deviation to it.
        aimCtrScript.setPosition((Vector2)Input.mousePosition );

        timeCnt += Time.deltaTime;

        int count = 0;
        if( Input.GetButton("Fire1") )
        {
            // At most one shot per timeToFire seconds, counted by frame time, so 0.05 gives up to
            // 20 per second.
            if( timeCnt > timeToFire )
            {
                timeCnt = 0;

                // Clicking inside the 50-pixel square at the bottom-left corner of the screen
                // applies 1000 damage to every tagged object instead of firing.
                Rect clearScreen = new Rect(0, 0, 50, 50);

                if( clearScreen.Contains( Input.mousePosition ) )
                {
                    GameObject[] BloodObj = null;
                    BloodObj = GameObject.FindGameObjectsWithTag("Tag_Blood");
                    count = 0;
                    for( count = 0; count < BloodObj.Length; count++ )
                    {
                        GameObject wkGameObj;
                        wkGameObj = BloodObj[ count ];
                        // A tagged child is judged by its parent's layer and name, but damage goes
                        // to the ModelHP on the tagged object itself.
                        if( BloodObj[ count ].transform.parent != null )
                        {
                            wkGameObj = BloodObj[ count ].transform.parent.gameObject;
                        }

                        if( wkGameObj.layer != LayerMask.NameToLayer( "DeadObject" ) )
                        {
                            // Only instantiated copies, whose names contain Clone, are damaged.
                            if( wkGameObj.name.Contains("Clone") == true )
                            {
                                ModelHP modelHPScript= BloodObj[ count ].GetComponent( typeof( ModelHP ) ) as ModelHP;
                                modelHPScript.applyDamage(1000, false, HurtKind.Gun);
                            }
                        }
                    }
                }
                else
                { 
                    if( accuracyCtrScript )
                    {
                        // Refreshes deviationAimPos before it is added to the aim point below.
                        accuracyCtrScript.GetAimDeviationPos();
                    }
                    if( weaponMgrScript )
                    {
                        Ray ray = new Ray();
                        RaycastHit[] hits = null;
                        Vector3 _aimpos =new Vector3(aimCtrScript.aimPos.x, aimCtrScript.aimPos.y, 0);

                        if( accuracyCtrScript ) { _aimpos.x += accuracyCtrScript.deviationAimPos.x; _aimpos.y += accuracyCtrScript.deviationAimPos.y; }

                        ray = Camera.main.ScreenPointToRay(_aimpos);
                        // RaycastAll returns every hit within 100 units on layerMask, and each one
                        // is passed to HitGameObject, not only the nearest.
                        hits = Physics.RaycastAll(ray, 100, layerMask);

                        for( count = 0; count < hits.Length; count++ )
                        {
                            int[] wkOutValue = new int[3];
                            wkOutValue = weaponMgrScript.HitGameObject( hits[count], 1000, 2000, 50, 1, 2, 300, 1000 );
                        }
                    }
                    // Each shot widens the crosshair by stabilityRange.
                    aimCtrScript.setAimStability( aimCtrScript.stabilityRange );
                }
            }
        }
        else
        if( Input.GetButton("Fire2") )
        {
            // Fire2 is read only while Fire1 is up, and it throws on every frame it is held, with
            // no rate limit.
            Vector3 _aimpos = aimCtrScript.aimPos;
            if( accuracyCtrScript ) { _aimpos.x += accuracyCtrScript.deviationAimPos.x; _aimpos.y += accuracyCtrScript.deviationAimPos.y; }
            Debug.Log( " Camera.main : " + Camera.main );
            Debug.Log( " _aimpos : " + _aimpos );
            Ray ray = Camera.main.ScreenPointToRay(_aimpos);
            // Passes the points 60 and 0.5 units along the ray through the aim point.
            weaponMgrScript.ThrowWeapson( ray.GetPoint(60), 100000, ray.GetPoint(0.5f), false );
        }

        // 照準ずれを反映
        if( accuracyCtrScript )
        {
            // Runs every frame after any shooting, so the crosshair shows the current deviation on
            // top of this frame's cursor position.
            aimCtrScript.setOffsetPos( accuracyCtrScript.deviationAimPos );
        }
    }
}
