using UnityEngine;
using System;

/// <summary>
/// The free look from the driver's seat, on DriverFront. CarCameras switches it off at the start.
/// </summary>
[Serializable]
public class CamFreeView : MonoBehaviour {
}
