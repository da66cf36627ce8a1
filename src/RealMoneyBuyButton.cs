/*
 * Shows an offer's text on a button, starts a purchase for its key through the SDK, and handles a
 * successful buy. BuySucceeded runs the stored callback and, when isRemoveAD is set, turns off
 * interstitial and banner ads.
 */
using UnityEngine;

public class RealMoneyBuyButton : ZallalinComponent
{
    public System.Action availableAction;
    public UnityEngine.UI.Text adStateAvailableText;
    public string key;
    public bool isRemoveAD = true;

    public void SetButtonInfo(string info,string key, System.Action succeedEvent)
    {
        //更改TEXT描述 
        this.key = key;
        adStateAvailableText.text = info;
        availableAction = succeedEvent;
    }

    public void OnRealMoneyBuy()
    {
        Debug.Log(typeof(RealMoneyBuyButton).ToString() + " On Real Money Buy : " + key);
        ZallalinSDK.Instance().BillItem(this,key);
    }

    /// <summary>
    /// SetButtonInfo must run first, because availableAction is invoked here without a null check.
    /// </summary>
    public override void BuySucceeded()
    {
        Debug.Log(typeof(RealMoneyBuyButton).ToString() + " BuySucceeded : " + key);
        availableAction();
        if (isRemoveAD)
        {
            ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
            ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
            
        }
    }
}
