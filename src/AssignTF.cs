using UnityEngine;

/// <summary>
/// Assign T.
/// </summary>
[System.Serializable]
public class AssignTF : MonoBehaviour {

    /// <summary>
    /// The assign T.
    /// </summary>
	public Transform[] assignTF;

}
