/*
 * Times a run of a timed level and judges it against a limit for that level. TimingStart zeroes
 * the clock, and Update then adds each frame's scaled delta time while isTiming is set. TimingStop
 * freezes the total into stopTime and displays it. IsFinishChallenge has to come after that,
 * because it compares stopTime with the given level's limit and stores the verdict in isFinish.
 * All of this state is static, so other scripts can read the result without a reference, and it
 * persists across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelTimeCount : MonoBehaviour
{
    /// <summary>
    /// Seconds of the last finished run, copied from countTime by TimingStop; IsFinishChallenge
    /// compares only this value.
    /// </summary>
    public static float stopTime;//计时关的时间计时
    /// <summary>
    /// Running total while timing; only TimingStart resets it to 0.
    /// </summary>
    public static float countTime;
    /// <summary>
    /// Set in Awake, so it refers to the last instance to wake.
    /// </summary>
    public static LevelTimeCount instance;
    /// <summary>
    /// Gates the accumulation in Update and is cleared by TimingStop.
    /// </summary>
    public static bool isTiming;//是否开始计时
    /// <summary>
    /// Result of the latest IsFinishChallenge call that matched a level number; any other number
    /// leaves it as it was.
    /// </summary>
    public static bool isFinish ;//是否完成计时关
    /// <summary>
    /// Limit in whole seconds for the level judged last.
    /// </summary>
    public static int challengeNum; //挑战数字
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Uses scaled time, so the clock stops while Time.timeScale is 0. At 60 frames per second
        // each frame adds about 0.0167 s.
        if (isTiming)
            countTime += Time.deltaTime;
    }
    //开始计时
    public void TimingStart()
    {

   
        // Zeroing before enabling means a restart throws away any earlier partial run.
        countTime = 0;
        isTiming = true;
    }
    //结束计时
    public void TimingStop()
    {

        isTiming = false;
        // Copying here freezes the value that is shown and judged, even if a later TimingStart
        // resets countTime.
        stopTime = countTime;
        // The "f2" format rounds to two decimals, so 9.876 s shows as "9.88". The scene needs an
        // object named TimeCount with a Text component.
        GameObject.Find("TimeCount").GetComponent<Text>().text = stopTime.ToString("f2");

       

        
    }

    /// <summary>
    /// 记录完成的计时关
    /// </summary>
    public void IsFinishChallenge(int num)
    {
      
        
        //计时关完成判断
        //1
        if (num == 1)
        {
            // Each level number from 1 to 59 has its own block. The blocks are separate ifs, so
            // all are tested but only the one equal to num runs. A block stores its limit and
            // passes the run only when stopTime is strictly below it; here 8.99 s passes and 9.00
            // s fails.
            challengeNum = 9;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }

        if (num == 2)
        {
            // Level 2 shares the 9 s limit, so a run frozen at 9.3 s sets isFinish to false.
            challengeNum = 9;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        if (num == 3)
        {
            // With a 10 s limit, 9.95 s passes but exactly 10.00 s fails, because the test is
            // strictly less than.
            challengeNum = 10;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        if (num == 4)
        {
            // Levels 4 and 5 go back to 9 s. Calling this before TimingStop judges the previous
            // run's stopTime.
            challengeNum = 9;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        if (num == 5)
        {
            challengeNum = 9;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        if (num == 6)
        {
            // The int limit is converted to float for the comparison, so 10 acts as 10.0 here.
            challengeNum = 10;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        if (num == 7)
        {
            challengeNum = 9;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //8
        if (num == 8)
        {
            // Level 8 again allows 10 s, and the verdict overwrites whatever isFinish held from an
            // earlier level.
            challengeNum = 10;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //9
        if (num == 9)
        {
            // Level 9 widens to 12 s: a run of 11.2 s passes and one of 12.4 s fails.
            challengeNum = 12;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //10
        if (num == 10)
        {
            // Level 10 allows 14 s, the most so far, so 13.99 s still passes.
            challengeNum = 14;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //11
        if (num == 11)
        {
            challengeNum = 11;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //12
        if (num == 12)
        {
            challengeNum = 9;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //13
        if (num == 13)
        {
            // Level 13 tightens to 8 s, below the opening levels, so an 8.5 s run that would pass
            // level 1 fails here.
            challengeNum = 8;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //14
        if (num == 14)
        {
            challengeNum = 11;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //15
        if (num == 15)
        {
            challengeNum = 8;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //16
        if (num == 16)
        {
            // Level 16 is back up to 14 s, so the limits do not rise steadily with the level
            // number.
            challengeNum = 14;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //17
        if (num == 17)
        {
            challengeNum = 9;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //18
        if (num == 18)
        {
            challengeNum = 12;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //19
        if (num == 19)
        {
            challengeNum = 10;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //20
        if (num == 20)
        {
            // Level 20 allows 15 s, so a run of 14.6 s sets isFinish to true.
            challengeNum = 15;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //21
        if (num == 21)
        {
            challengeNum = 9;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //22
        if (num == 22)
        {
            challengeNum = 11;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //23
        if (num == 23)
        {
            challengeNum = 15;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //24
        if (num == 24)
        {
            challengeNum = 13;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //25
        if (num == 25)
        {
            // Level 25 gives 17 s. challengeNum is static and only matching blocks change it, so
            // it keeps 17 after the call.
            challengeNum = 17;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //26
        if (num == 26)
        {
            challengeNum = 12;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //27
        if (num == 27)
        {
            challengeNum = 16;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //28
        if (num == 28)
        {
            // Level 28 is the first to allow 20 s, so 19.9 s passes.
            challengeNum = 20;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //29
        if (num == 29)
        {
            challengeNum = 18;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //30
        if (num == 30)
        {
            // Level 30 drops to 7 s, the lowest limit in the table, so a 7.0 s run fails.
            challengeNum = 7;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //31
        if(num == 31)
        {
            challengeNum = 12;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //32
        if(num == 32)
        {
            challengeNum = 20;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //33
        if (num == 33)
        {
            challengeNum = 14;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //34
        if(num == 34)
        {
            // From level 34 the limits rise to tens of seconds. Here the limit is 32 s: a 31.5 s
            // run passes and 33 s fails.
            challengeNum = 32;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //35
        if (num == 35)
        {
            challengeNum = 35;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //36
        if (num == 36)
        {
            challengeNum = 23;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //37
        if (num == 37)
        {
            challengeNum = 25;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //38
        if (num == 38)
        {
            // Level 38 allows 50 s, so a stopTime of 49.99 passes.
            challengeNum = 50;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //39
        if (num == 39)
        {
            challengeNum = 45;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //40
        if (num == 40)
        {
            // Level 40 allows 58 s, so a run timed at 58.01 s fails by a hundredth.
            challengeNum = 58;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //41
        if (num == 41)
        {
            // Level 41 allows 40 s, less than level 40's 58 s.
            challengeNum = 40;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //42
        if (num == 42)
        {
            challengeNum = 50;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //43
        if (num == 43)
        {
            challengeNum = 50;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //44
        if (num == 44)
        {
            challengeNum = 35;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //45
        if (num == 45)
        {
            // Level 45 allows 80 s, the largest limit, which only level 49 shares.
            challengeNum = 80;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //46
        if (num == 46)
        {
            challengeNum = 55;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //47
        if (num == 47)
        {
            challengeNum = 45;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //48
        if (num == 48)
        {
            // Level 48 allows a full minute, so 59.5 s passes.
            challengeNum = 60;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //49
        if (num == 49)
        {
            challengeNum = 80;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        if (num == 50)
        {
            // Levels 50 and 51 both use 50 s: 49 s passes and 51 s fails.
            challengeNum = 50;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //51
        if (num == 51)
        {
            challengeNum = 50;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //52
        if (num == 52)
        {
            challengeNum = 40;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //53
        if (num == 53)
        {
            // Level 53 allows 75 s, so a 76 s run fails.
            challengeNum = 75;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //54
        if (num == 54)
        {
            challengeNum = 50;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //55
        if (num == 55)
        {
            // Level 55 allows 70 s, well above its neighbours' 50 and 40 s.
            challengeNum = 70;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //56
        if (num == 56)
        {
            challengeNum = 40;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //57
        if (num == 57)
        {
            challengeNum = 60;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //58
        if (num == 58)
        {
            // Level 58 allows 65 s, so 64.9 s passes.
            challengeNum = 65;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }
        //59
        if (num == 59)
        {
            // Level 59 is the last number handled. A num of 60 or 0 falls through every block and
            // leaves challengeNum and isFinish from the previous call.
            challengeNum = 60;//挑战时间
            if (stopTime < challengeNum)
            {
                isFinish = true;
            }
            else
            {
                isFinish = false;
            }
        }


    }
}
