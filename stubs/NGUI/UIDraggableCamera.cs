// Replaces NGUI's UIDraggableCamera (a camera that is scrolled by dragging interface objects).
// Own code, written from the callers in src/, which only hand it around and read its camera.
using UnityEngine;

public class UIDraggableCamera : MonoBehaviour
{
}
