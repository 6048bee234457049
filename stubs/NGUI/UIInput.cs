// Replaces NGUI's UIInput (a text entry field). Own code, written from the callers in src/, which
// only hold a reference to one.
using UnityEngine;

public class UIInput : MonoBehaviour
{
}
