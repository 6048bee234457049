using System;
using UnityEngine;

/// <summary>
/// Builds a ragdoll corpse for an NPC model that has no deadObject of its own.
/// </summary>
[Serializable]
public class ModelRagdoll
{
	/// <summary>
	/// Copies the model, strips its scripts (AI, hit points, animation), lets its rigidbodies fall
	/// free and adds a ModelDead over them. The copy is returned inactive; ModelHP activates it and
	/// poses it at the moment of death.
	/// </summary>
	public static GameObject createDeadBody(GameObject model, string name)
	{
		GameObject dead = UnityEngine.Object.Instantiate(model) as GameObject;
		dead.name = name;

		// The body's gameplay colliders (hit box, head, NPC trigger) are switched off and its
		// ragdoll colliders on, as ModelBodyAnimator.setRagdollEnable does for a live model.
		ModelBodyAnimator body = dead.GetComponent<ModelBodyAnimator>();
		Rigidbody[] bodies = null;
		if (body != null)
		{
			if (body.hitCollider != null) body.hitCollider.enabled = false;
			if (body.npcCollider != null) body.npcCollider.enabled = false;
			if (body.headObj != null && body.headObj.collider != null) body.headObj.collider.enabled = false;
			if (body.ragdollCollider != null)
			{
				for (int i = 0; i < body.ragdollCollider.Length; i++)
				{
					if (body.ragdollCollider[i] != null) body.ragdollCollider[i].enabled = true;
				}
			}
			bodies = body.ragdollRigidbody;
		}
		if (bodies == null || bodies.Length == 0)
		{
			bodies = dead.GetComponentsInChildren<Rigidbody>();
		}

		MonoBehaviour[] scripts = dead.GetComponentsInChildren<MonoBehaviour>();
		for (int i = 0; i < scripts.Length; i++)
		{
			UnityEngine.Object.DestroyImmediate(scripts[i]);
		}

		CharacterController controller = dead.GetComponent<CharacterController>();
		if (controller != null)
		{
			UnityEngine.Object.DestroyImmediate(controller);
		}

		// ModelDead pushes every entry, so only the bodies that exist are handed over.
		System.Collections.Generic.List<Rigidbody> limbs = new System.Collections.Generic.List<Rigidbody>();
		for (int i = 0; i < bodies.Length; i++)
		{
			if (bodies[i] == null) continue;
			bodies[i].isKinematic = false;
			bodies[i].useGravity = true;
			limbs.Add(bodies[i]);
		}

		ModelDead deadScript = dead.AddComponent<ModelDead>();
		deadScript.ragdollRigidbody = limbs.ToArray();

		dead.SetActive(false);
		return dead;
	}
}
