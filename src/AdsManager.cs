/*
 * Awake publishes the manager as Instance; ShowAds passes a Location's name to AdNetwork.Show as
 * the placement.
 */
using UnityEngine;

public enum Market { GooglePlay, Amazon }

public enum Location { Menu, Game }

public class AdsManager : MonoBehaviour {
    public static AdsManager Instance;
    public Market market;

    void Awake () {
        Instance = this;
    }

    public void ShowAds (Location loc) {
        AdNetwork.Show(loc.ToString());
    }
}
