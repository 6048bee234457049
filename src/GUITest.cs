using System;
using UnityEngine;

/// <summary>
/// Test panel put on a character by TestLoadCharacterAnimator: buttons to fire at the target,
/// reload, and switch the ragdoll on and off.
/// </summary>
[Serializable]
public class GUITest : MonoBehaviour
{
	public ModelBodyAnimator bodyScript;
	public Transform target;
	public int fireDamage = 10;

	private bool isRagdoll;

	public virtual void OnGUI()
	{
		if (bodyScript == null)
		{
			return;
		}
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Fire", GUILayout.Height(48)) && target != null)
		{
			bodyScript.weaponFire(fireDamage, target.position);
		}
		if (GUILayout.Button("Reload", GUILayout.Height(48)))
		{
			bodyScript.weaponReload();
		}
		if (GUILayout.Button("Ragdoll: " + isRagdoll, GUILayout.Height(48)))
		{
			isRagdoll = !isRagdoll;
			bodyScript.setRagdollEnable(isRagdoll);
		}
		GUILayout.EndHorizontal();
	}
}
