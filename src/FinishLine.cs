using UnityEngine;

/// <summary>
/// The track's finish, on each map prefab. The truck entering it while the race runs ends the
/// race as a win, the way Timer's time-out ends it as a loss.
/// </summary>
public class FinishLine : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		var main = GameObject.Find("Main");
		var timer = main.GetComponent<Timer>();
		if (!timer.start || timer.finished)
			return;
		main.GetComponent<CarInput>().StopSound(true);
		WinFail.win = true;
		main.GetComponent<WinFail>().enabled = true;
		timer.finished = true;
		Time.timeScale = 0;
	}
}
