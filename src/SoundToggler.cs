/*
 * Holds a single fade time setting, one by default.
 */
using UnityEngine;

public class SoundToggler : MonoBehaviour
{
    public float fadeTime = 1.0F;
}
