// Stands in for the iTween tweening library (iTween). src/ only looks the component up on a
// thrown grenade and destroys it to end the throw's tween; no src file starts a tween.
using UnityEngine;

public class iTween : MonoBehaviour
{
}
