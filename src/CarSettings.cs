using UnityEngine;
using System;

/// <summary>
/// The truck's settings. CarInput looks it up when the truck is selected.
/// </summary>
[Serializable]
public class CarSettings : MonoBehaviour {
}
