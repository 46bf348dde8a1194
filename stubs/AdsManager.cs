// Stand-in for the game's ad service: there is no ad network; ShowAds only says that an ad was asked for.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void ShowAds()
    {
        Debug.Log("ad: an ad was asked for");
    }
}
