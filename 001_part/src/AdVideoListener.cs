/*
 * Handles rewarded-video callbacks. Failure and readiness update ADManager's load flag, and
 * dismissal starts loading the next video. onAdReward pays out according to which one of
 * ADManager's three reward flags is set. The daily-reward branch reads the streak stored by
 * DailyBonusManager and grants spheres, plus a saved upgrade or unlock from day three on.
 */
using HbSdk.Api;
using HbSdk.Listener;
using UnityEngine;

public class AdVideoListener : HbAdListener
{
    public override void onAdShow()
    {
    }

    public override void onAdFailed(string error)
    {
        // Makes the next ShowVideoAD call reload rather than show; the warning appears only if the
        // player had asked for a video.
        ADManager.isADLoadFail = true;
        if (ADManager.isAskforVideoAD) 
        {
            MyGameManager.instance.WarnWindow("LoadFailed");
        }
        ADManager.isAskforVideoAD = false;
        
    }

    public override void onAdReady()
    {
        ADManager.isADLoadFail = false;
        ADManager.isAskforVideoAD = false;
    }

    public override void onAdClick()
    {
    }

    public override void onAdDismissed()
    {
        // Starts loading the next video as soon as this one closes, so a later ShowVideoAD has one
        // ready.
        ADManager.instance.LoadAD();
    }

    public override void onAdReward()
    {
        // Exactly one of the three flags must be set for a branch to match; with none set, or with
        // several set, no reward is given.
        if (ADManager.isBuySphereWard && !ADManager.isDailyReward && !ADManager.isGetFourfoldWard) //要观看广告获取小球奖励
        {
            Business.instance.AddSphereNum(10);
            MyGameManager.instance.PlayChangSphere("add", 10);
        }
        else if (!ADManager.isBuySphereWard && ADManager.isDailyReward && !ADManager.isGetFourfoldWard) //每日奖励
        {
            // Plays the login panel's exit animation before the day's reward is granted.
            GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("Out");
            // Reward by streak day is 40, 50, 60, 70, 70, 80 and 100 spheres for days one to
            // seven; any other stored value grants nothing.
            if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 1)
            {
                Business.instance.AddSphereNum(40);
                MyGameManager.instance.PlayChangSphere("add", 40);
            }
            else if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 2)
            {
                Business.instance.AddSphereNum(50);
                MyGameManager.instance.PlayChangSphere("add", 50);

            }
            else if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 3)
            {
                Business.instance.AddSphereNum(60);
                MyGameManager.instance.PlayChangSphere("add", 60);
                // Day three also raises the saved jump level by 2, and day four raises it by 4.
                PlayerPrefs.SetInt("jumpLevel", PlayerPrefs.GetInt("jumpLevel") + 2);  
            }
            else if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 4)
            {
                Business.instance.AddSphereNum(70);
                MyGameManager.instance.PlayChangSphere("add", 70);
                PlayerPrefs.SetInt("jumpLevel", PlayerPrefs.GetInt("jumpLevel") + 4);  
            }
            else if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 5)
            {
                Business.instance.AddSphereNum(70);
                MyGameManager.instance.PlayChangSphere("add", 70);
                PlayerPrefs.SetInt("buyBackGroundSkin2", 1); 
            }
            else if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 6)
            {
                Business.instance.AddSphereNum(80);
                MyGameManager.instance.PlayChangSphere("add", 80);
                PlayerPrefs.SetInt("buyConsumeSphere", 1); 
            }
            else if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 7)
            {
                Business.instance.AddSphereNum(100);
                MyGameManager.instance.PlayChangSphere("add", 100);
                PlayerPrefs.SetInt("buySphereSkin3", 1);
            }

        }
        else if (!ADManager.isBuySphereWard && !ADManager.isDailyReward && ADManager.isGetFourfoldWard) //关卡结束四倍奖励
        {
            // Pays four times the amount last drawn by Business.Probability, so a roll of 3 gives
            // 12.
            Business.instance.AddSphereNum(Business.FourfoldRewardNum);
            MyGameManager.instance.PlayChangSphere("add", Business.FourfoldRewardNum);
            // Finds the current level by comparing each entry's ID with the level number as a
            // string, and opens the challenge for each matching entry.
            foreach (LevelTime l in Main.m_levelsTime)
            {
                if (l.ID == MyGameManager.levelNumb.ToString())
                {
                    if (l.TimeRequest)
                    {
                        MyGameManager.instance.ActiveChallenge();
                    }
                    else
                    {
                        MyGameManager.instance.ActiveChallenge();
                    }
                }
            }
        }
    }
}
