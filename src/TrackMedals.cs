/*
 * Saves and reads each track's medal in PlayerPrefs under a key built from "track" and the number;
 * unsaved tracks read -1.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public class TrackMedals : MonoBehaviour
{
    public static void SetMedalForTrack(int track, int medal) => PlayerPrefs.SetInt(RuntimeServices.op_Addition("track", track), medal);
    public static int GetMedalForTrack(int track) => PlayerPrefs.GetInt(RuntimeServices.op_Addition("track", track), -1);
}
