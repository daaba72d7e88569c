/*
 * Tracks a daily login streak in PlayerPrefs and shows the login reward panel. On start it
 * compares the stored last-login date with today. A login one day later extends the streak, a
 * first run or a longer gap resets it to 1, and a second login on the same day shows nothing. Each
 * path then saves today's date. PlayEffect highlights the square for the current streak day, and
 * AdVideoListener later reads the same streak key to choose the reward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusManager : MonoBehaviour
{
    /// <summary>
    /// Key for the last login date, stored as eight digits giving the year, month and day.
    /// </summary>
    private const string lastLogIn = "LastLogIn";
    /// <summary>
    /// Key for the streak day, which stays in the range 1 to 7 once set; AdVideoListener reads it
    /// by the same name.
    /// </summary>
    private const string consecutiveLogInNum = "ConsecutiveLogInNum";
    // Start is called before the first frame update
    void Start()
    {
        // Today's date is written only after these checks; writing it first would make every check
        // return 0, and the panel would never show.
        if (CheckLastLogIn() == 1) //昨天
        {
            ConsecutiveDaysAddOne();
            GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("In");
            PlayEffect();
        }
        else if (CheckLastLogIn() == -1) //超过两天
        {
            GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("In");
            PlayerPrefs.SetInt(consecutiveLogInNum, 1);
            PlayEffect();
        }
        else
        {
            // On a same-day login the panel stays hidden and the streak is unchanged.
            CheckLastLogIn();
        }
        PlayerPrefs.SetString(lastLogIn, System.DateTime.Now.ToString("yyyy-MM-dd").Replace("-", ""));
    }

    public int CheckLastLogIn()
    {
        string lastTime = PlayerPrefs.GetString(lastLogIn);
        // A missing saved date counts as a long gap, which starts a new streak at 1.
        if (!PlayerPrefs.HasKey(lastLogIn))   //第一次登陆情况
        {
            return -1;
        }
        else
        {
            // Splits the saved digits: the first four are the year, the next two are the month,
            // and the last two are the day.
            int Year = int.Parse(lastTime.Remove(4));
            int Month = int.Parse(lastTime.Remove(0, 4).Remove(2));
            int Day = int.Parse(lastTime.Remove(0, 6));
            DateTime lastDate = new DateTime(Year, Month, Day);
            DateTime now = System.DateTime.Now;
            // lastDate is at midnight while now carries the time of day, so a login yesterday
            // gives a span of one day plus some hours and Days is 1; a login on the same day gives
            // 0.
            if ((now - lastDate).Days == 1)   //上次登录时间为昨天
            {
                return 1;
            }
            else if ((now - lastDate).Days == 0)  //0代表今天
            {
                return 0;
            }
            else     //超过两天
            {
                // A gap of two or more days lands here, and so does a saved date later than now,
                // which gives a negative Days.
                return -1;
            }
        }
        
    }

    public int GetConsecutiveLogInNum()
    {
        return PlayerPrefs.GetInt(consecutiveLogInNum, 0);
    }

    public void ConsecutiveDaysAddOne()
    {
        int num = PlayerPrefs.GetInt(consecutiveLogInNum, 0);
        // Wraps the streak so that after day 7 the next consecutive login starts again at day 1;
        // for example, 7 becomes 0 and then 1.
        if (num == 7)
        {
            PlayerPrefs.SetInt(consecutiveLogInNum, 0);
            num = PlayerPrefs.GetInt(consecutiveLogInNum, 0);
        }
        PlayerPrefs.SetInt(consecutiveLogInNum, num + 1);
        Debug.Log(PlayerPrefs.GetInt(consecutiveLogInNum));
    }
    //遍历所有奖励方形当前处于第几天
    public void PlayEffect()
    {
        // For streak day n, the child at sibling index n-1 turns white, and every other square
        // turns grey with its first child hidden; a streak outside 1 to 7 changes nothing.
        if (GetConsecutiveLogInNum() == 1)
        {
            foreach (Transform child in GameObject.Find("LoginRewardScene").transform)
            {
                if (child.GetSiblingIndex() == 0)
                {
                    child.gameObject.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    child.gameObject.GetComponent<Image>().color = Color.grey;
                    child.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
        if (GetConsecutiveLogInNum() == 2)
        {
            foreach (Transform child in GameObject.Find("LoginRewardScene").transform)
            {
                if (child.GetSiblingIndex() == 1)
                {
                    child.gameObject.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    child.gameObject.GetComponent<Image>().color = Color.grey;
                    child.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
        if (GetConsecutiveLogInNum() == 3)
        {
            foreach (Transform child in GameObject.Find("LoginRewardScene").transform)
            {
                if (child.GetSiblingIndex() == 2)
                {
                    child.gameObject.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    child.gameObject.GetComponent<Image>().color = Color.grey;
                    child.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
        if (GetConsecutiveLogInNum() == 4)
        {
            foreach (Transform child in GameObject.Find("LoginRewardScene").transform)
            {
                if (child.GetSiblingIndex() == 3)
                {
                    child.gameObject.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    child.gameObject.GetComponent<Image>().color = Color.grey;
                    child.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
        if (GetConsecutiveLogInNum() == 5)
        {
            foreach (Transform child in GameObject.Find("LoginRewardScene").transform)
            {
                if (child.GetSiblingIndex() == 4)
                {
                    child.gameObject.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    child.gameObject.GetComponent<Image>().color = Color.grey;
                    child.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
        if (GetConsecutiveLogInNum() == 6)
        {
            foreach (Transform child in GameObject.Find("LoginRewardScene").transform)
            {
                if (child.GetSiblingIndex() == 5)
                {
                    child.gameObject.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    child.gameObject.GetComponent<Image>().color = Color.grey;
                    child.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
        if (GetConsecutiveLogInNum() == 7)
        {
            foreach (Transform child in GameObject.Find("LoginRewardScene").transform)
            {
                if (child.GetSiblingIndex() == 6)
                {
                    child.gameObject.GetComponent<Image>().color = Color.white;
                }
                else
                {
                    child.gameObject.GetComponent<Image>().color = Color.grey;
                    child.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }


    }
}
