/*
 * Draws the same four-piece crosshair with GUITextures placed through pixelInset in raw screen
 * pixels, with no screen-center offset, resolution scaling or hide flag. setPosition moves the
 * center and, on a jump larger than moveLimit on either axis, adds stabilityRange to the spread;
 * updateStability then shrinks the spread by stabilityRestorationUnit per second. Update reapplies
 * the insets every frame while isMove is set, and only setPosition turns it on. AddOffsetPos snaps
 * small moves back to a fixed anchor.
 */
using UnityEngine;

[ System.Serializable ]
public class AimControlPoint : MonoBehaviour
{
    [ HideInInspector ]
    public Vector2 aimPos; // 現在十字線座標（中心点）;

    /// <summary>
    /// updateAimLength sets it as the height of the vertical pieces and the width of the horizontal
    /// ones.
    /// </summary>
    public int aimLength = 16; // 十字線の長さ
    public int centerDistance = 4; // 十字線と中心点の距離;
    public float stability = 0;

    public float stabilityMax = 20;
    public float stabilityRange = 4;
    public float stabilityRestorationUnit = 30;

    public GUITexture aimTextrueUp;
    public GUITexture aimTextrueDown;
    public GUITexture aimTextrueRight;
    public GUITexture aimTextrueLeft;

    public int moveLimit = 20; // スクロール時にブレるのを防止する為、ここの距離を移動しなかったらブレ無し.

    /// <summary>
    /// Only setPosition sets it, so a spread added through setAimStability alone is drawn after the
    /// next setPosition.
    /// </summary>
    bool isMove = false;
    Vector2 beforePos = new Vector2(); // ブレ補正に使用.


    public void Awake()
    {
        if( aimTextrueUp == null && Debug.isDebugBuild ) Debug.LogError(" aimTextrueUp GUITexture is Empty!" );
        if( aimTextrueDown == null && Debug.isDebugBuild ) Debug.LogError(" aimTextrueDown GUITexture is Empty!" );
        if( aimTextrueRight == null && Debug.isDebugBuild ) Debug.LogError(" aimTextrueRight GUITexture is Empty!" );
        if( aimTextrueLeft == null && Debug.isDebugBuild ) Debug.LogError(" aimTextrueLeft GUITexture is Empty!" );
    }

    public void Start ()
    {
        updateAimLength();
    }

    public void Update()
    {
        updateStability();
        if( isMove == true )
        {
            Rect rect;
            // pixelInset is a Rect value, so it is copied, edited and assigned back for the change
            // to take effect.
            rect = aimTextrueUp.pixelInset;
            rect.x = aimPos.x;
            aimTextrueUp.pixelInset = rect;

            rect.y = aimPos.y + centerDistance + stability;
            aimTextrueUp.pixelInset = rect;

            rect = aimTextrueDown.pixelInset;
            rect.x = aimPos.x;
            aimTextrueDown.pixelInset = rect;

            // An inset grows up and right from its x and y, so the down and left pieces also
            // subtract aimLength; with aimPos.y 200, distance 4 and length 16, the up piece starts
            // at 204 and the down piece spans 180 to 196.
            rect.y = aimPos.y - centerDistance - aimLength - stability;
            aimTextrueDown.pixelInset = rect;

            rect = aimTextrueRight.pixelInset;
            rect.x = aimPos.x + centerDistance + stability;
            aimTextrueRight.pixelInset = rect;

            rect.y = aimPos.y;
            aimTextrueRight.pixelInset = rect;

            rect = aimTextrueLeft.pixelInset;
            rect.x = aimPos.x - centerDistance - aimLength - stability;
            aimTextrueLeft.pixelInset = rect;

            rect.y = aimPos.y;
            aimTextrueLeft.pixelInset = rect;

            // With no spread one placement is enough, so redrawing stops.
            if( stability == 0 ) isMove = false;
        }
    }

    /// <summary>
    /// エイムの長さ調整
    /// </summary>
    /// <param name="_length">長さ</param>
    public void setAimLength( int _length )
    {
        aimLength = _length;
        updateAimLength();
    }

    /// <summary>
    /// エイムの長さ調整更新
    /// </summary>
    public void updateAimLength()
    {
        // Only the long side is set; the thickness keeps whatever the inset already had.
        Rect rect = aimTextrueUp.pixelInset;
        rect.height = aimLength;
        aimTextrueUp.pixelInset = rect;

        rect = aimTextrueDown.pixelInset;
        rect.height = aimLength;
        aimTextrueDown.pixelInset = rect;

        rect = aimTextrueRight.pixelInset;
        rect.width = aimLength;
        aimTextrueRight.pixelInset = rect;

        rect = aimTextrueLeft.pixelInset;
        rect.width = aimLength;
        aimTextrueLeft.pixelInset = rect;
    }

    /// <summary>
    /// 照準の安定度を与える関数
    /// </summary>
    /// <param name="_stability"></param>
    public void setAimStability( float _stability )
    {
        // Capped at stabilityMax; a negative amount is not clamped at zero here.
        stability += _stability;        
        if( stability > stabilityMax ) stability = stabilityMax;
    }

    /// <summary>
    /// 照準の安定度を時間にそって更新
    /// </summary>
    public void updateStability()
    {
        if( stability <= 0 ) return;
        stability -= Time.deltaTime * stabilityRestorationUnit;
        // Strict test: landing exactly on zero leaves isMove for Update to clear after its next
        // placement.
        if( stability < 0 )
        {
            stability = 0;
            isMove = false;
        }
    }

    /// <summary>
    /// 照準中央座標の位置調整
    /// </summary>
    /// <param name="_pos"></param>
    public void setPosition( Vector2 _pos )
    {
        // (0,0) counts as unset, so the first call records the current center as the anchor.
        if( beforePos == Vector2.zero ) beforePos = aimPos;
        // X軸、Y軸で指定量以上に大きくなった時、エイム振りを実行
        if( Mathf.Abs(_pos.x - aimPos.x ) > moveLimit || Mathf.Abs(_pos.y - aimPos.y ) > moveLimit )
        {
            setAimStability( stabilityRange );
        }

        aimPos = _pos;

        isMove = true;
    }

    /// <summary>
    /// 照準中央座標の位置をaimPosにオフセットを与える
    /// </summary>
    /// <param name="_pos"></param>
    public void setOffsetPos(Vector2 _pos)
    {
        // Adds to the current center, so repeated calls accumulate.
        aimPos += _pos;
        beforePos = aimPos;
    }

    /// <summary>
    /// 照準中央座標の位置をaimPosにオフセットを与える
    /// </summary>
    /// <param name="_pos"></param>
    public void AddOffsetPos(Vector2 _pos)
    {
        // A move that stays within stabilityMax of beforePos on both axes returns aimPos to
        // beforePos; a move outside it is kept and becomes the new anchor.
        float border = stabilityMax;

        Rect rect = new Rect(
            beforePos.x - border, beforePos.y - border,
            (border + border), (border + border) );

        if (!rect.Contains(_pos + aimPos))
        {
            aimPos += _pos;
            beforePos = aimPos;
        }
        else
        {
            aimPos = beforePos;
        }
    }

    /// <summary>
    /// 照準のオンオフ
    /// </summary>
    /// <param name="_show"></param>
    public void showAim( bool _show )
    {
        // Only toggles drawing; positions and spread keep updating while hidden.
        aimTextrueUp.enabled = _show;
        aimTextrueDown.enabled = _show;
        aimTextrueRight.enabled = _show;
        aimTextrueLeft.enabled = _show;
    }
}
