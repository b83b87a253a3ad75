using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Medal limits and the best time of each track, in whole seconds.
/// </summary>
public class TrackTimes : MonoBehaviour
{
    private static readonly int[] limits = { 90, 75, 60 };
    /// <summary>
    /// Medal 0 is the slowest limit (bronze) and 2 the fastest (gold): 90, 75 and 60 on every
    /// track for an amateur, 10 s less each for a professional.
    /// </summary>
    public static int GetTime(int track, int medal) => limits[medal] - 10 * Level.GetDifficulty();
    /// <summary>
    /// 0 means no time is stored.
    /// </summary>
    public static int GetTopTimeOnTrack(int track) => PlayerPrefs.GetInt(RuntimeServices.op_Addition("toptime", track), 0);
    public static void SetTopTimeOnTrack(int track, int time) => PlayerPrefs.SetInt(RuntimeServices.op_Addition("toptime", track), time);
}
