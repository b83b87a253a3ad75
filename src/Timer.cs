/*
 * Runs a start-light countdown and then a race clock that writes mm:ss into a GUIText. Until start
 * is set, each fixed step takes whole seconds since startTime to darken lights semafor1 to
 * semafor4 in turn. At second 4 all four turn green, startTime resets and start flips to race
 * timing. The clock then counts up, or counts down from Level.GetBeatTime for the current map when
 * that is non-zero. The countdown plays HurryUp at 30 seconds left and at zero records a loss in
 * WinFail, sets finished and freezes time.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public class Timer : MonoBehaviour
{
    public GUIText gTexture;
    private float startTime;
    public string textTime;
    public bool start;
    private int preSec;
    public float guiTime2;
    public bool finished;
    public int minutes;
    public int seconds;
    public float beatTime;
    public int restTime;
    /// <summary>
    /// Start and UpdateTimer both set the reference time that the lights and the clock measure
    /// from.
    /// </summary>
    public void Start() => startTime = Time.time;
    public void UpdateTimer() => startTime = Time.time;
    public void FixedUpdate()
    {
        if (start)
        {
            if (!finished)
            {
                if (Level.GetBeatTime(Level.map) == 0)
                {
                    guiTime2 = Time.time - startTime;
                    // Counting up, 125.7 elapsed seconds gives minutes 2 and seconds 5.
                    minutes = (int)(guiTime2 / 60);
                    seconds = (int)(guiTime2 % 60);
                }
                else
                {
                    guiTime2 = Time.time - startTime;
                    beatTime = Level.GetBeatTime(Level.map);
                    // The cast truncates toward zero: a beat time of 90 with 60.4 seconds elapsed
                    // gives restTime 29, shown as 00:29.
                    restTime = (int)(beatTime - guiTime2);
                    minutes = restTime / 60;
                    seconds = restTime % 60;
                    // Restarting the clip each step of the thirtieth second would stutter it.
                    if (restTime == 30 && !GameObject.Find("HurryUp").audio.isPlaying)
                        GameObject.Find("HurryUp").audio.Play();
                    // At or below zero the race is lost: car sound stops, WinFail is enabled with
                    // win false, and a timeScale of 0 stops further fixed steps.
                    if (restTime <= 0)
                    {
                        ((CarInput)GameObject.Find("Main").GetComponent(typeof(CarInput))).StopSound(true);
                        var winFail = GameObject.Find("Main").GetComponent(typeof(WinFail)) as WinFail;
                        WinFail.win = false;
                        winFail.enabled = true;
                        finished = true;
                        Time.timeScale = 0;
                    }
                }
                // Both values pad to two digits; minutes above 99 print in full.
                gTexture.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
        }
        else
        {
            // Each branch below runs on every fixed step within its second, setting the same
            // values again each time.
            preSec = (int)((Time.time - startTime) % 60);
            if (preSec == 1)
            {
                var light1 = GameObject.Find("semafor1").GetComponent(typeof(Light)) as Light;
                light1.intensity = 0;
            }
            else if (preSec == 2)
            {
                var light2 = GameObject.Find("semafor2").GetComponent(typeof(Light)) as Light;
                light2.intensity = 0;
            }
            else if (preSec == 3)
            {
                var light3 = GameObject.Find("semafor3").GetComponent(typeof(Light)) as Light;
                light3.intensity = 0;
            }
            else if (preSec == 4)
            {
                // At second 4 every light turns green at intensity 5, the clock restarts from now,
                // and start switches the component to race timing.
                var light4 = GameObject.Find("semafor4").GetComponent(typeof(Light)) as Light;
                light4.intensity = 0;
                var greenLight1 = GameObject.Find("semafor1").GetComponent(typeof(Light)) as Light;
                greenLight1.color = Color.green;
                greenLight1.intensity = 5;
                var greenLight2 = GameObject.Find("semafor2").GetComponent(typeof(Light)) as Light;
                greenLight2.color = Color.green;
                greenLight2.intensity = 5;
                var greenLight3 = GameObject.Find("semafor3").GetComponent(typeof(Light)) as Light;
                greenLight3.color = Color.green;
                greenLight3.intensity = 5;
                var greenLight4 = GameObject.Find("semafor4").GetComponent(typeof(Light)) as Light;
                greenLight4.color = Color.green;
                greenLight4.intensity = 5;
                UpdateTimer();
                start = true;
                // Color is a struct, so the copy is edited and assigned back; zero alpha hides the
                // accelerate and brake controls.
                var accelerateColor = ((CarInput)GameObject.Find("Main").GetComponent(typeof(CarInput))).accelerate.color;
                accelerateColor.a = 0;
                ((CarInput)GameObject.Find("Main").GetComponent(typeof(CarInput))).accelerate.color = accelerateColor;
                var brakeColor = ((CarInput)GameObject.Find("Main").GetComponent(typeof(CarInput))).brake.color;
                brakeColor.a = 0;
                ((CarInput)GameObject.Find("Main").GetComponent(typeof(CarInput))).brake.color = brakeColor;
            }
        }
    }
}
