// Stand-in for the Aid interstitial ad SDK: it prints the ad it would show.
using UnityEngine;

public class AidManager
{
    public static AidManager Instance = new AidManager();

    public void callAid()
    {
        Debug.Log("Aid: an interstitial ad for " + ConstTable.AidId);
    }
}
