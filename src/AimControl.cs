/*
 * Draws a crosshair of four NGUI sprites around a center point kept in screen pixels, and pushes
 * each piece outward by a spread value that grows through setAimStability or large moves and
 * shrinks over time. Awake reads a resolution factor that Start applies to the pixel settings, and
 * Start also builds the offset that moves the origin to the screen center. Setters change aimPos
 * or stability and raise isMove; Update first decays the spread, then repositions the sprites
 * while isMove holds. init and setPosition store a base center that setOffsetPos offsets, and
 * showAim gates nearly every method.
 */
using UnityEngine;

[ System.Serializable ]
public class AimControl : MonoBehaviour
{
    /// <summary>
    /// Kept in screen pixels; Update adds the half-screen offset to get each sprite position.
    /// </summary>
    public Vector2 aimPos;  // 現在十字線座標（中心点）;
    public int aimWidth = 30; // 十字線の横幅;
    public int aimHeight = 8; // 十字線の縦幅;
    public int centerDistance = 4; // 十字線と中心点の距離;
    /// <summary>
    /// Current spread in pixels between each piece and the center: raised by setAimStability,
    /// capped at stabilityMax and lowered each frame by updateStability.
    /// </summary>
    public float stability = 0;

    /// <summary>
    /// Start multiplies it by the resolution factor, and AddOffsetPos also uses it as the half-size
    /// of its dead zone.
    /// </summary>
    public float stabilityMax = 30;
    /// <summary>
    /// Spread that callers add per shot; setCrosshairExpand stores it already multiplied by the
    /// resolution factor.
    /// </summary>
    public float stabilityRange = 30;
    /// <summary>
    /// Spread added by setPosition when a move exceeds moveLimit; scaled once in Start.
    /// </summary>
    float stabilityMove = 5;

    /// <summary>
    /// Spread removed per second; at 50, a spread of 30 collapses in 0.6 seconds.
    /// </summary>
    public float stabilityRestorationUnit = 50;

    public UISprite aimNguiUp;
    public UISprite aimNguiDown;
    public UISprite aimNguiRight;
    public UISprite aimNguiLeft;

    public int moveLimit = 20; // スクロール時にブレるのを防止する為、ここの距離を移動しなかったらブレ無し.

    /// <summary>
    /// Set whenever the center or spread changes; Update repositions the sprites only while it is
    /// true.
    /// </summary>
    public bool isMove = false;
    /// <summary>
    /// Anchor for AddOffsetPos; the value (0,0) counts as unset and is replaced by aimPos on first
    /// use.
    /// </summary>
    Vector2 beforePos = new Vector2(); // ブレ補正に使用.

    /// <summary>
    /// Half of aimHeight with integer division (8 gives 4, 7 gives 3), computed once in Start.
    /// </summary>
    int correctCenter = 0; // エイム座標があっているか補正

    /// <summary>
    /// Base center set by init or setPosition; setOffsetPos adds its offset to this value, so
    /// offsets do not pile up.
    /// </summary>
    Vector2 saveAimPos; // scrollviewでブレた時用に保存

    Vector2 NGUI_Offset; // NGUI補正
    float NGUI_ScaleX; // NGUI補正
    float NGUI_ScaleY; // NGUI補正

    float RealScaleY; // 高解像度対応

    /// <summary>
    /// Cleared by showAim(false); while false most methods return at once, so spread, position and
    /// redraws freeze until shown again.
    /// </summary>
    bool isShowAim = true;

    public void Awake()
    {
        if( aimNguiUp == null && Debug.isDebugBuild ) Debug.LogError(" aimNguiUp is Empty!" );
        if( aimNguiDown == null && Debug.isDebugBuild ) Debug.LogError(" aimNguiDown is Empty!" );
        if( aimNguiRight == null && Debug.isDebugBuild ) Debug.LogError(" aimNguiRight is Empty!" );
        if( aimNguiLeft == null && Debug.isDebugBuild ) Debug.LogError(" aimNguiLeft is Empty!" );

        // Read here so Start can apply it, since Unity runs Awake before Start.
        RealScaleY = Paladin.Util.ScreenParameter.getRealScaleY(); // 高解像度対応
    }

    public void Start ()
    {
        correctCenter = aimHeight / 2;

        // Integer halves of the screen size move the origin to the screen center, e.g. a 1334-wide
        // screen gives -667.
        NGUI_Offset = new Vector2( -Screen.width / 2, -Screen.height / 2 );
        NGUI_ScaleX = Paladin.Util.ScreenParameter.getReverseScaleX();
        NGUI_ScaleY = Paladin.Util.ScreenParameter.getReverseScaleY();

        // These four values are scaled once here; centerDistance and moveLimit are truncated to
        // whole pixels.
        stabilityMove *= RealScaleY; // 高解像度対応
        stabilityMax *= RealScaleY; // 高解像度対応
        centerDistance = (int)( centerDistance*RealScaleY ); // 高解像度対応
        moveLimit = (int)( moveLimit*RealScaleY ); // 高解像度対応

        updateAimLength();
    }

    public void Update()
    {
		if (!isShowAim) return;

        // Decay runs first, so the sprites are placed with this frame's reduced spread.
        updateStability();

        if( isMove == true )
        {
            float _pos;

            // Each piece sits at the screen-centered aim point pushed out along its axis by
            // centerDistance plus stability; for aimPos.x 700 on a 1334-wide screen with distance
            // 4 and spread 10, the right piece gets (33 + 14) times the scale.
            _pos = (aimPos.x+ NGUI_Offset.x) * NGUI_ScaleY;
            aimNguiUp.transform.localPosition = new Vector3(_pos, aimNguiUp.transform.localPosition.y, aimNguiUp.transform.localPosition.z);

            _pos = (aimPos.y + NGUI_Offset.y + centerDistance + stability) * NGUI_ScaleY;
            aimNguiUp.transform.localPosition = new Vector3(aimNguiUp.transform.localPosition.x, _pos, aimNguiUp.transform.localPosition.z);

            _pos = (aimPos.x + NGUI_Offset.x) * NGUI_ScaleY;
            aimNguiDown.transform.localPosition = new Vector3(_pos, aimNguiDown.transform.localPosition.y, aimNguiDown.transform.localPosition.z);

            _pos = (aimPos.y + NGUI_Offset.y - centerDistance - stability) * NGUI_ScaleY;
            aimNguiDown.transform.localPosition = new Vector3(aimNguiDown.transform.localPosition.x, _pos, aimNguiDown.transform.localPosition.z);

            _pos = (aimPos.x + NGUI_Offset.x + centerDistance + stability) * NGUI_ScaleY;
            aimNguiRight.transform.localPosition = new Vector3(_pos, aimNguiRight.transform.localPosition.y, aimNguiRight.transform.localPosition.z);

            _pos = (aimPos.y + NGUI_Offset.y) * NGUI_ScaleY;
            aimNguiRight.transform.localPosition = new Vector3(aimNguiRight.transform.localPosition.x, _pos, aimNguiRight.transform.localPosition.z);

            _pos = (aimPos.x + NGUI_Offset.x - centerDistance - stability) * NGUI_ScaleY;
            aimNguiLeft.transform.localPosition = new Vector3(_pos, aimNguiLeft.transform.localPosition.y, aimNguiLeft.transform.localPosition.z);

            _pos = (aimPos.y + NGUI_Offset.y) * NGUI_ScaleY;
            aimNguiLeft.transform.localPosition = new Vector3(aimNguiLeft.transform.localPosition.x, _pos, aimNguiLeft.transform.localPosition.z);

            // With no spread a single placement is enough, so redrawing stops until another change
            // sets isMove.
            if( stability == 0 ) isMove = false;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="_pos">エイム中心座標</param>
    public void init( Vector2 _pos )
    {
        // Sets both the live and the base center without touching isMove, so the sprites move on
        // the next change that sets it.
        aimPos = _pos;

        saveAimPos = _pos;
    }

    /// <summary>
    /// 照準を広げる間隔ほかをそれぞれ実装
    /// </summary>
    /// <param name="_expand"></param>
    /// <param name="_expand_resume"></param>
    public void setCrosshairExpand( float _expand, float _expand_resume )
    {
		if (!isShowAim) return;

        // Both inputs are multiplied by the resolution factor so they match the pixel values
        // scaled in Start.
        stabilityRange = _expand* RealScaleY;
        stabilityRestorationUnit = _expand_resume * RealScaleY;
    }

    /// <summary>
    /// エイムの長さ調整 NGUI用にサイズだけ調整
    /// </summary>
    /// <param name="_width">横幅</param>
    /// <param name="_height">縦幅</param>
    public void setAimLength( int _width, int _height )
    {
		if (!isShowAim) return;
		
        aimWidth = _width;
        aimHeight = _height;
        // correctCenter is not recomputed here; it keeps the value from Start.
        updateAimLength();
    }

    /// <summary>
    /// エイムの長さ調整更新 NGUIの場合サイズだけ更新
    /// </summary>
    public void updateAimLength()
    {
        // テクスチャ位置用ならXY反転

		if (!isShowAim) return;
		
            // Up and down pieces swap width and height so their long side runs vertically.
            aimNguiUp.transform.localScale = new Vector3(aimHeight, aimWidth, aimNguiUp.transform.localScale.z);
            aimNguiDown.transform.localScale = new Vector3(aimHeight, aimWidth, aimNguiDown.transform.localScale.z);
            aimNguiRight.transform.localScale = new Vector3(aimWidth, aimHeight, aimNguiRight.transform.localScale.z);
            aimNguiLeft.transform.localScale = new Vector3(aimWidth, aimHeight, aimNguiLeft.transform.localScale.z);
        }

    /// <summary>
    /// 照準の安定度を与える関数
    /// </summary>
    /// <param name="_stability"></param>
    public void setAimStability( float _stability )
    {
		if (!isShowAim) return;
		
        // Amounts add up and are capped at stabilityMax; a negative amount is not clamped at zero
        // here.
        stability += _stability;
        if( stability > stabilityMax ) stability = stabilityMax;
        isMove = true;
    }

    /// <summary>
    /// 照準の安定度と座標を与える
    /// </summary>
    /// <param name="_stability"></param>
    /// <param name="_pos"></param>
    public void setAimStability( float _stability, Vector2 _pos )
    {
		if (!isShowAim) return;
		
        setAimStability( _stability );

        // Records the first anchor before aimPos is replaced.
        if( beforePos == Vector2.zero ) beforePos = aimPos;
        aimPos = _pos;
    }

    /// <summary>
    /// 照準の安定度を時間にそって更新
    /// </summary>
    public void updateStability()
    {
        if( !isShowAim ) return;
        if( stability <= 0 ) return;
        stability -= Time.deltaTime * stabilityRestorationUnit;
        if( stability <= 0 )
        {
            stability = 0;
            isMove = false;
        }
    }

    /// <summary>
    /// 照準中央座標の位置調整
    /// </summary>
    /// <param name="_pos"></param>
    public void setPosition(Vector2 _pos)
    {
        setPosition(_pos, true);
    }

    /// <summary>
    /// 照準中央座標の位置調整
    /// </summary>
    /// <param name="_pos"></param>
    /// <param name="is_move">は動くか</param>
    public void setPosition(Vector2 _pos, bool is_move)
    {
        if (!isShowAim) return;
        if (beforePos == Vector2.zero) beforePos = aimPos;

        // エイム位置移動した時に振ったことにするかどうか・・ false を渡すと振らない
        if (is_move == true)
        {
            // X軸、Y軸で指定量以上に大きくなった時、エイム振りを実行
            if (Mathf.Abs(_pos.x - aimPos.x) > moveLimit || Mathf.Abs(_pos.y - aimPos.y) > moveLimit)
            {
                setAimStability(stabilityMove);
            }
        }
        aimPos = _pos;

        // Also becomes the base that setOffsetPos offsets.
        saveAimPos = _pos;

        isMove = true;
    }

    /// <summary>
    /// 照準中央座標の位置をaimPosにオフセットを与える
    /// </summary>
    /// <param name="_pos"></param>
    public void setOffsetPos(Vector2 _pos)
    {
		if (!isShowAim) return;
		
        // Replaces rather than adds, so calling it every frame with the same offset keeps the aim
        // fixed.
        aimPos = saveAimPos + _pos;
        beforePos = aimPos;

        // レティクルの位置がズレてるので、ずらす
        if( aimNguiLeft.transform.localPosition.y != aimPos.y - correctCenter )
        {
            isMove = true;
        }
        else if( aimNguiLeft.transform.localPosition.x != aimPos.x - ( centerDistance + aimWidth + stability ) - correctCenter )
        {
            isMove = true;
        }
    }

    /// <summary>
    /// 照準中央座標の位置をaimPosにオフセットを与える
    /// </summary>
    /// <param name="_pos"></param>
    public void AddOffsetPos(Vector2 _pos)
    {
        if (!isShowAim) return;

        // The dead zone is a square of twice stabilityMax centered on beforePos.
        float border = stabilityMax;

        Rect rect = new Rect(
            beforePos.x - border, beforePos.y - border,
            (border + border), (border + border) );

        // With stabilityMax 30 and both beforePos and aimPos at (100,100), an offset of (10,0)
        // lands inside 70..130, so aimPos snaps back to (100,100); an offset of (40,0) lands
        // outside, so aimPos becomes (140,100) and the anchor moves there.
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
        // Runs even while hidden, so it is the only way to turn the aim back on.
        isShowAim = _show;
        aimNguiUp.enabled = isShowAim;
        aimNguiDown.enabled = isShowAim;
        aimNguiRight.enabled = isShowAim;
        aimNguiLeft.enabled = isShowAim;
    }
}
