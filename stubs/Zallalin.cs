// Stand-in for the Zallalin billing and ads service: no store and no ads. A purchase answers
// unpaid; only a test's own call (answerPaid, internal to the tests) makes it answer paid.
using System;
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }
}

public class ZallalinSDK
{
    private static ZallalinSDK instance;
    internal bool answerPaid;

    public static ZallalinSDK Instance()
    {
        if (instance == null)
            instance = new ZallalinSDK();
        return instance;
    }

    public bool interstitialAdsOff { get; private set; }

    public bool bannerAdsOff { get; private set; }

    /// <summary>
    /// Calls the buyer's BuySucceeded only on a paid answer.
    /// </summary>
    public void BillItem(ZallalinComponent buyer, string key)
    {
        Console.WriteLine("Billing " + key + ": " + (answerPaid ? "paid" : "unpaid"));
        if (answerPaid)
            buyer.BuySucceeded();
    }

    public void CloseAdMobeInterstitialAllTheTime()
    {
        interstitialAdsOff = true;
    }

    public void CloseAdMobeBannerAllTheTime()
    {
        bannerAdsOff = true;
    }
}
