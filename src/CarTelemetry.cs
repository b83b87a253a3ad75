using UnityEngine;
using System;

/// <summary>
/// Telemetry of the driven truck. CarInput points Target at the truck it selects.
/// </summary>
[Serializable]
public class CarTelemetry : MonoBehaviour {
	public CarControl Target;
}
