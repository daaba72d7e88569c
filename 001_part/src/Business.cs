using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the player's saved economy in PlayerPrefs. Awake writes a default for each missing skin,
/// jump, consume and sphere key. AddSphereNum and AddCupNum add to the stored totals and refresh
/// their on-screen labels, and Probability draws the end-of-level sphere reward. Other classes
/// reach this object through the static instance set in Awake, so it must have woken before they
/// call it.
/// </summary>
public class Business : MonoBehaviour {
    // 保存小球数 杯数
    public static string sphereNum, cupNum;
    public static int sphereCount, cupCount;

    public static Business instance;

    //小球奖励数目
    public static int RewardNum;
    public static int FourfoldRewardNum;

    public static string sphereSkin1;
    public static bool isGetChest;
    /// <summary>
    /// Only missing keys get defaults, so a returning player's saved values are left untouched.
    /// </summary>
    private void Awake()
    {
        isGetChest = false;
        //顶棚，背景皮肤状态
        if (!PlayerPrefs.HasKey("sphereSkin"))
        {
            PlayerPrefs.SetInt("sphereSkin", 1);//0没解锁，1解锁且正在使用
        }
        if (!PlayerPrefs.HasKey("buySphereSkin1"))
        {
            PlayerPrefs.SetInt("buySphereSkin1", 2);//1解锁但没使用，2未解锁
        }
        if (!PlayerPrefs.HasKey("buySphereSkin2"))
        {
            PlayerPrefs.SetInt("buySphereSkin2", 0);
        }
        if (!PlayerPrefs.HasKey("buySphereSkin3"))
        {
            PlayerPrefs.SetInt("buySphereSkin3", 0);
        }

        //背景皮肤
        if (!PlayerPrefs.HasKey("backGroundSkin"))
        {
            PlayerPrefs.SetInt("backGroundSkin", 1);
        }
        if (!PlayerPrefs.HasKey("buyBackGroundSkin1"))
        {
            PlayerPrefs.SetInt("buyBackGroundSkin1", 2);
        }
        if (!PlayerPrefs.HasKey("buyBackGroundSkin2"))
        {
            PlayerPrefs.SetInt("buyBackGroundSkin2", 0);
        }
        if (!PlayerPrefs.HasKey("buyBackGroundSkin3"))
        {
            PlayerPrefs.SetInt("buyBackGroundSkin3", 0);
        }

        //上跳高度
        if (!PlayerPrefs.HasKey("jumpLevel"))
        {
            PlayerPrefs.SetInt("jumpLevel", 0);
        }

        //消耗小球
        if (!PlayerPrefs.HasKey("consumeSphere"))
        {
            PlayerPrefs.SetInt("consumeSphere", 0);
        }
        if (!PlayerPrefs.HasKey("consumeSphereCop"))
        {
            PlayerPrefs.SetInt("consumeSphereCop", 0);
        }
        //消耗
        if (!PlayerPrefs.HasKey("buyConsumeSphere"))
        {
            PlayerPrefs.SetInt("buyConsumeSphere", 0);
        }
        if (!PlayerPrefs.HasKey("buyConsumeSphereComp"))
        {
            PlayerPrefs.SetInt("buyConsumeSphereComp", 0);
        }
        instance = this;
        //小球初始化
        if (!PlayerPrefs.HasKey("sphereNum"))
        {
            // A new player starts with 5 spheres and 0 cups; the static counts are filled here
            // only on that first run, and otherwise the Add methods set them.
            PlayerPrefs.SetInt("sphereNum", 5);
            PlayerPrefs.SetInt("cupNum", 0);

            sphereCount = 5;
            cupCount = 0;
        }
    }

    //小球增加
    public void AddSphereNum(int Num)
    {
        // Reads the stored total, adds Num, writes it back, then re-reads it; for example, 5
        // stored plus 10 gives 15 and the label shows X15. A negative Num subtracts.
        PlayerPrefs.SetInt("sphereNum", Num + PlayerPrefs.GetInt("sphereNum"));
        sphereCount = PlayerPrefs.GetInt("sphereNum");
        GameObject.Find("SphereNum").GetComponent<Text>().text ="X"+ sphereCount.ToString();
    }
    //杯数增加
    public void AddCupNum(int Num)
    {
        PlayerPrefs.SetInt("cupNum", Num + PlayerPrefs.GetInt("cupNum"));
        cupCount = PlayerPrefs.GetInt("cupNum");
        // The cup total is shown on the label object named PowerNum.
        GameObject.Find("PowerNum").GetComponent<Text>().text = "X" + cupCount.ToString();
        
    }

    /// <summary>
    /// 计算小球奖励数目
    /// </summary>
    public void Probability()
    {
        // The integer overload of Range excludes its upper bound, so the roll is 1 to 4 and the
        // fourfold reward is 4 to 16.
        int Prob = UnityEngine.Random.Range(1, 5);
        Debug.Log("获得" +Prob+ "小球");
        RewardNum = Prob;
        FourfoldRewardNum = Business.RewardNum * 4;
    }

}
