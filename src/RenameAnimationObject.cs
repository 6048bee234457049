/*
 * Adds an editor context-menu action that renames every child with an Animation component after
 * that component's clip.
 */
using UnityEngine;

[System.Serializable]
public class RenameAnimationObject :  MonoBehaviour {
	[ContextMenu("RenameByAnimationClip")]
	public void RenameByAnimationClip () {
		Component[] arrayComponents;
		arrayComponents = GetComponentsInChildren(typeof(Animation));
		foreach( Animation a in arrayComponents) {
			// Each Animation must have a clip assigned, or reading its name throws.
			a.gameObject.name = a.clip.name;
		}
	}
}
