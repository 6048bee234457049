// Stands in for the Xperia Play game-pad input script (XperiaPlayInput). This machine has no
// Xperia Play pad: the stick rests at the centre and no key is down.
using UnityEngine;

public class XperiaPlayInput : MonoBehaviour
{
	public float MoveSpeed;

	public float EndMoveSpeed;

	public float StickVectorRatioX;

	public float StickVectorRatioY;

	public float StickVectorRatioMini;

	// How far one press of a direction key moves the aim.
	public Vector2 MovePos;

	public Vector2 GetLeftStickVectorPos()
	{
		return Vector2.zero;
	}

	// `key` is one bit of the pad's key mask.
	public bool GetKeyState(int key)
	{
		return false;
	}

	public bool GetStickDownState()
	{
		return false;
	}

	public bool GetMoveDirectionState()
	{
		return false;
	}
}
