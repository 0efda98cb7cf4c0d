// Stand-in for the GameFeat ad SDK: it prints what the ad service would show.
using UnityEngine;

public class GameFeatUnity
{
    public void setActivity(bool a, bool b, bool c)
    {
        Debug.Log("GameFeat: ready");
    }

    public void loadGF()
    {
        Debug.Log("GameFeat: the ad wall opens");
    }
}
