using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// The player's saved progress, over PlayerPrefs: the chosen track, options, trucks, money and open
/// tracks. Medals are kept by TrackMedals and top times by TrackTimes.
/// </summary>
public class Level : MonoBehaviour
{
    /// <summary>
    /// The chosen track, 1 to 24: MapChooser sets it and the race scene builds it.
    /// </summary>
    public static int map = 1;
    private static readonly int[] prices = { 5000, 8000, 12000, 16000, 20000, 25000, 30000, 40000 };
    /// <summary>
    /// Steering sensitivity, 0.1 to 1.
    /// </summary>
    public static float GetOptions() => PlayerPrefs.GetFloat("steering", 0.5F);
    public static void SetOptions(float steering) => PlayerPrefs.SetFloat("steering", steering);
    /// <summary>
    /// 0 amateur, 1 professional.
    /// </summary>
    public static int GetDifficulty() => PlayerPrefs.GetInt("difficulty", 0);
    public static void SetDifficulty(int difficulty) => PlayerPrefs.SetInt("difficulty", difficulty);
    /// <summary>
    /// The selected truck, or -1 while none is owned.
    /// </summary>
    public static int GetCar() => PlayerPrefs.GetInt("car", -1);
    public static void SetCar(int car) => PlayerPrefs.SetInt("car", car);
    public static int GetCarUnlock(int car) => PlayerPrefs.GetInt(RuntimeServices.op_Addition("carunlock", car), 0);
    public static void SetCarUnlock(int car, int unlock) => PlayerPrefs.SetInt(RuntimeServices.op_Addition("carunlock", car), unlock);
    /// <summary>
    /// The truck's upgrade level, 0 to 3.
    /// </summary>
    public static int GetCarLevel(int car) => PlayerPrefs.GetInt(RuntimeServices.op_Addition("carlevel", car), 0);
    public static void SetCarLevel(int car, int level) => PlayerPrefs.SetInt(RuntimeServices.op_Addition("carlevel", car), level);
    public static int GetMoney() => PlayerPrefs.GetInt("money", 0);
    public static void SetMoney(int money) => PlayerPrefs.SetInt("money", money);
    /// <summary>
    /// 1 when the track is open.
    /// </summary>
    public static int GetUnlockedMap(int track) => PlayerPrefs.GetInt(RuntimeServices.op_Addition("openmap", track), 0);
    public static void UnlockMap(int track) => PlayerPrefs.SetInt(RuntimeServices.op_Addition("openmap", track), 1);
    /// <summary>
    /// The percent of the 24 tracks that hold a medal, rounded down.
    /// </summary>
    public static int GetProgress()
    {
        int medals = 0;
        for (int track = 1; track <= 24; track++)
            if (TrackMedals.GetMedalForTrack(track) != -1)
                medals++;
        return medals * 100 / 24;
    }
    /// <summary>
    /// 1 once a coin pack has been paid for; the ad banner stays off from the next start.
    /// </summary>
    public static int GetPremium() => PlayerPrefs.GetInt("premium", 0);
    public static void SetPremium(int premium) => PlayerPrefs.SetInt("premium", premium);
    public static int GetPrice(int car) => prices[car];
    /// <summary>
    /// Tiers 1 to 3 cost 2000, 4000 and 6000.
    /// </summary>
    public static int GetUpgradePrice(int tier) => tier * 2000;
    /// <summary>
    /// The code that Translate knows for the phone's language; English for any other.
    /// </summary>
    public static string GetLang()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Romanian: return "rom";
            case SystemLanguage.Italian: return "ita";
            case SystemLanguage.German: return "ger";
            case SystemLanguage.French: return "fra";
            case SystemLanguage.Japanese: return "jap";
            case SystemLanguage.Chinese: return "chi";
            case SystemLanguage.Arabic: return "arb";
            default: return "eng";
        }
    }
    /// <summary>
    /// On the very first start only: 5000 money, no truck, track 1 open, steering 0.5, amateur.
    /// </summary>
    public static void FirstTime()
    {
        if (PlayerPrefs.HasKey("started"))
            return;
        PlayerPrefs.SetInt("started", 1);
        SetMoney(5000);
        SetCar(-1);
        UnlockMap(1);
        SetOptions(0.5F);
        SetDifficulty(0);
    }
    /// <summary>
    /// 0 while the track holds no medal, so the race counts up; else the gold limit, which a
    /// repeat race counts down from.
    /// </summary>
    public static int GetBeatTime(int track) => TrackMedals.GetMedalForTrack(track) == -1 ? 0 : TrackTimes.GetTime(track, 2);
}
