/*
 * Calls AdBannerObserver.Initialize once at start with two strings and 30.
 */
using UnityEngine;

public class Tester : MonoBehaviour
{
    public void Start() => AdBannerObserver.Initialize("YOUR_AD_APP_ID", "YOUR_AD_SECRET", 30F);
}
