/*
 * Runs a repeating special-offer cycle whose state lives in PlayerPrefs, so it survives restarts.
 * The offer stays hidden until the time stored in lastRemainTime, then shows a countdown until
 * futureTime_30min. SpecialOfferShowFlag picks the phase: it is 0 while waiting and 1 while
 * showing. Update checks the flag each frame and moves between the two phases.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using eeGames.Widget;

public class SpecialOfferTime : MonoBehaviour
{



    private string lastRemainTime = "lastRemainTime";
    private string futureTime_30min = "futureTime_30min";
    private string SpecialOfferShowFlag = "SpecialOfferShowFlag";

    private double _lastRemainTime;

    public Text remainTime;
    public Text remainTime2;
    public Text remainShowTime;
    public GameObject special;

    public float waitTime = 3600f;
    public float showTime = 1800f;

    public string panelTweenName = "SpecialPanel";

    private double futureTime_24Hour;

    void Start()
    {
        
        UITween.SetTweenHide(panelTweenName);
        hideSpecialOffer();
        if (PlayerPrefs.GetInt("fristStart_SpecialOffer", 0) == 0)
        {
            PlayerPrefs.SetInt("fristStart_SpecialOffer", 1);
            PlayerPrefs.SetInt(SpecialOfferShowFlag, 0);
            // First run only: the hidden wait ends waitTime from now. Times are seconds since
            // 0001-01-01 on the local clock, so a wait that runs into the new year keeps counting.
            PlayerPrefs.SetString(lastRemainTime, ((DateTime.Now - DateTime.MinValue).TotalSeconds + waitTime).ToString());
            PlayerPrefs.SetString(futureTime_30min, ((DateTime.Now - DateTime.MinValue).TotalSeconds + showTime).ToString());
          
        }
        // Start must run before Update reads _lastRemainTime. On later launches the saved deadline
        // is loaded here instead of being reset.
        _lastRemainTime = Double.Parse(PlayerPrefs.GetString(lastRemainTime));
     
    }
    void Update()
    {
       
            
            if (CanUpdateTime())
            {
                // This is called every frame but only acts once, because hideSpecialOffer does
                // nothing when the scale is already zero.
                hideSpecialOffer();
                float remain = (float)(_lastRemainTime - ((DateTime.Now - DateTime.MinValue).TotalSeconds));
                if (remainShowTime != null)
                {
                    SetTime(remainShowTime, remain);
                }
                if (remain <= 0)
                {
                    PlayerPrefs.SetInt(SpecialOfferShowFlag, 1);
                    // The next wait is measured from the start of showing. With waitTime 3600 and
                    // showTime 1800, if the wait expires at t, the offer shows until t+1800 and
                    // next appears at t+5400.
                    PlayerPrefs.SetString(lastRemainTime, ((DateTime.Now - DateTime.MinValue).TotalSeconds + showTime + waitTime).ToString());
                    _lastRemainTime = Double.Parse(PlayerPrefs.GetString(lastRemainTime));
                    PlayerPrefs.SetString(futureTime_30min, ((DateTime.Now - DateTime.MinValue).TotalSeconds + showTime).ToString());
                  
                }

            }
            else
            {
                showSpecialOffer();
                // The end time is read from PlayerPrefs each frame, because only the wait deadline
                // is cached.
                float remain_30min = (float)(Double.Parse(PlayerPrefs.GetString(futureTime_30min)) - ((DateTime.Now - DateTime.MinValue).TotalSeconds));
           
                SetTime(remainTime, remain_30min);
                SetTime(remainTime2, remain_30min);

                if (remain_30min <= 0)
                {
                    PlayerPrefs.SetInt(SpecialOfferShowFlag, 0);
                    hideSpecialOffer();
                }
            }
            
    }

    public void OnShow()
    {
        UITween.ShowTween(panelTweenName);
    }

    public void OnClose()
    {
        UITween.HideTween(panelTweenName);
    }

    public bool CanUpdateTime()
    {
        if  (PlayerPrefs.GetInt(SpecialOfferShowFlag) == 1)
        {
            return false;
        }
       
            return true;
    }
    public void showSpecialOffer()
    {
        // The offer is hidden by scaling it rather than deactivating it, so the GameObject stays
        // active and Update keeps counting.
        if (gameObject.transform.localScale != Vector3.one)
        {
            gameObject.transform.localScale = Vector3.one;
        }
    }
    public void hideSpecialOffer()
    {
        if (gameObject.transform.localScale != Vector3.zero)
        {
            gameObject.transform.localScale = Vector3.zero;
            OnClose();
        }
    }

    public void SetTime(Text text, float time)
    {
        // Times under an hour are shown as mm:ss, so 125.7 shows 02:05. Longer times are shown as
        // hh:mm:ss, so 3725 shows 01:02:05. t.Hours drops whole days.
        if (time < 3600)
        {
            int minute = (int)(time / 60);
            int second = (int)(time - minute * 60);
            text.text = minute.ToString("00") + ":" + second.ToString("00");
        }
        else
        {
            TimeSpan t = TimeSpan.FromSeconds(time);
            text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
        }

    }
}
