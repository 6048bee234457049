/*
 * Empty component; its Main method does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioObjectResource : MonoBehaviour
{
    void Main()
    {
    }
}
