using System;
using UnityEngine;

/// <summary>
/// Flight of an aimed rocket or lobbed shell (ModelWeaponGrenade's shot at a transform): with
/// IsTarget set it travels from where it starts to the point where targetTF was at launch plus
/// targetAddPos (the lead for a moving target) in lobTime seconds, on an arc lobHeight high (0 a
/// straight line). Its Grenade_Remover goes off after the same lobTime, or on an earlier impact.
/// </summary>
[Serializable]
public class Bomb : MonoBehaviour
{
	public Transform targetTF;
	public bool IsTarget;
	public Vector3 targetAddPos;
	public float lobTime = 1f;
	public float lobHeight = 0f;

	private Vector3 startPos;
	private Vector3 aimPos;
	private float flightTime;
	private bool isFlying;

	public virtual void Start()
	{
		if (IsTarget && targetTF != null)
		{
			startPos = transform.position;
			aimPos = targetTF.position + targetAddPos;
			transform.LookAt(aimPos);
			flightTime = 0;
			isFlying = true;
		}
	}

	public virtual void Update()
	{
		if (!isFlying)
		{
			return;
		}
		flightTime += Time.deltaTime;
		float t = (lobTime > 0) ? Mathf.Clamp01(flightTime / lobTime) : 1f;
		// The arc peaks halfway: 4t(1-t) runs 0 to 1 and back to 0.
		transform.position = Vector3.Lerp(startPos, aimPos, t) + Vector3.up * (lobHeight * 4f * t * (1f - t));
		if (t >= 1f)
		{
			isFlying = false;
		}
	}
}
