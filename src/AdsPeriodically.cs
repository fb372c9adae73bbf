/*
 * Counts down each frame and, once the timer drops below zero, asks AdsManager (when present) to
 * show ads for loc, then restarts the countdown.
 */
using UnityEngine;

public class AdsPeriodically : MonoBehaviour {


    public bool showImmediate;
    public float timeToShowAds;
    public float delayImmediate = 5f;
    public Location loc;
    float initTimeToShowAds;

    void Start () {
        // Saved before the override below, so only the first wait uses delayImmediate.
        initTimeToShowAds = timeToShowAds;
        if(showImmediate)
        {
            timeToShowAds = delayImmediate;
        }

    }
	void Update () {
        timeToShowAds -= Time.deltaTime;
        if(timeToShowAds < 0f)
        {
            if(AdsManager.Instance)
                AdsManager.Instance.ShowAds(loc);
            timeToShowAds = initTimeToShowAds;
        }


    }
}
