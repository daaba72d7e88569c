using HbSdk.Umeng;
using UnityEngine;

/// <summary>
/// Single instance that survives scene loads and sends level start and finish events to Umeng.
/// </summary>
public class GameStatistics : MonoBehaviour
{
    public static GameStatistics instance;
    //友盟统计
    public HbUmeng umeng;
    private void Awake()
    {
        // instance is set in Awake, but umeng is created only in Start. A call made before Start
        // finds umeng still null.
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this);
        umeng = new HbUmeng();
        umeng.onEvent("myeventId");
    }
    //开始游戏的数据统计 传参为开始游戏的关卡id
    public  void StartLevelStatistics(string levelnum)
    {
        // The level ID is passed through unchanged as the Umeng level name. Start and finish need
        // the same string to pair up.
        umeng.startLevel(levelnum);
    }
    //完成本关卡的统计  传参数为玩家完成的关卡ID
    public  void FinishLevelStatistics(string levelnum)
    {
        umeng.finishLevel(levelnum);
    }
}
