// Replaces NGUI's UIDragCamera (lets a drag on its object scroll a UIDraggableCamera). Own code,
// written from the callers in src/: draggableCamera.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}
