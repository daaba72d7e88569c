/*
 * Drives the main menu: keeps the background music alive across scenes and applies a static mute
 * flag, drops the menu's sphere and cube into 2D physics shortly after the scene starts, and opens
 * and closes the level-select panel through animator triggers. Chapter buttons on that panel are
 * locked or unlocked from the "cupNum" PlayerPrefs count. The start button plays a black
 * transition, then loads the scene of the first locked level in Main.m_levels, which Main must
 * have filled already.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;//记得导入

public class GameMenuManager : MonoBehaviour
{
    public Animator blackScene;//转场景动画
    private GameObject sphere;
    public GameObject cube;
    private float timer;
    public GameObject LevelUI;
    private bool isDrop;
    public GameObject backgroundMusic;//背景音乐

    /// <summary>
    /// Static handle set in Start, so it points at the most recently started menu.
    /// </summary>
    public static GameMenuManager instance;
    public static GameObject selectLevel;//选择关卡UI
    private Animator selectLevUI;
    /// <summary>
    /// Static, so the mute choice outlives scene loads and is applied again by each menu Start.
    /// </summary>
    public static bool isSilence;//是否静音



    private void Start()
    {
        //背景音乐
        backgroundMusic = GameObject.Find("BackgroundMusic");
        // Marks the music object to survive scene loads, so it keeps playing into the levels.
        DontDestroyOnLoad(backgroundMusic);

        instance = this;
        if (isSilence)
            backgroundMusic.GetComponent<AudioSource>().Stop();

        timer = 0;
        sphere = GameObject.Find("Sphere");
        selectLevUI = GameObject.Find("LevelUI").GetComponent<Animator>();
    }

    private void Update()
    {
        // Counts seconds since Start. After 0.2 s the objects get physics bodies, so they stay put
        // at first and then fall under gravity.
        timer += Time.deltaTime;
        if (!isDrop && timer > 0.2f)
        {
            sphere.AddComponent<Rigidbody2D>();
            sphere.GetComponent<Rigidbody2D>().mass = 2;
            sphere.AddComponent<CircleCollider2D>();
            cube.AddComponent<Rigidbody2D>();
            // Without this flag the same components would be added again on every later frame.
            isDrop = true;
        }


    }

    #region 转场动画
    //点击开始游戏的
    public void BeginGameScene()
    {
        StartCoroutine(LoadScene());
    }
    #endregion
    //退出游戏
    public void OnExitGame()
    {
        // Asks the current Android activity to handle a back press through the Android JNI bridge,
        // so this only has effect on Android.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("onBackPressed");
    }
    //打开选择关卡UI
    public void OpentLevelUI()
    {
       
        selectLevUI.SetTrigger("Big");
        // Children 1 and 2 of LevelChapter are the gated chapters; a gated one gets its Button
        // disabled and its own children 1 and 2 shown. Below 19 cups both are gated, from 19 to 37
        // only child 2 is, and from 38 up neither is. A missing key reads as 0, which gates both.
        if (PlayerPrefs.GetInt("cupNum") < 19)
        {
            GameObject.Find("LevelChapter").transform.GetChild(1).gameObject.GetComponent<Button>().enabled = false;
            GameObject.Find("LevelChapter").transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
            GameObject.Find("LevelChapter").transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(true);
            GameObject.Find("LevelChapter").transform.GetChild(2).gameObject.GetComponent<Button>().enabled = false;
            GameObject.Find("LevelChapter").transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(true);
            GameObject.Find("LevelChapter").transform.GetChild(2).transform.GetChild(2).gameObject.SetActive(true);

        }else if (PlayerPrefs.GetInt("cupNum") >= 19 && PlayerPrefs.GetInt("cupNum") < 38)
        {

            GameObject.Find("LevelChapter").transform.GetChild(1).gameObject.GetComponent<Button>().enabled = true;
            GameObject.Find("LevelChapter").transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
            GameObject.Find("LevelChapter").transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);
            GameObject.Find("LevelChapter").transform.GetChild(2).gameObject.GetComponent<Button>().enabled = false;
            GameObject.Find("LevelChapter").transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(true);
            GameObject.Find("LevelChapter").transform.GetChild(2).transform.GetChild(2).gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("LevelChapter").transform.GetChild(1).gameObject.GetComponent<Button>().enabled = true;
            GameObject.Find("LevelChapter").transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
            GameObject.Find("LevelChapter").transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);
            GameObject.Find("LevelChapter").transform.GetChild(2).gameObject.GetComponent<Button>().enabled = true;
            GameObject.Find("LevelChapter").transform.GetChild(2).transform.GetChild(1).gameObject.SetActive(false);
            GameObject.Find("LevelChapter").transform.GetChild(2).transform.GetChild(2).gameObject.SetActive(false);

        }
    }
    //关闭选择关卡UI
    public void CloseLevUI()
    {

        //记录当前动画状态
        MyGameManager.animatorInfo = selectLevUI.GetCurrentAnimatorStateInfo(0);
        // True when exactly one of the two names matches the current state on layer 0, that is
        // when the panel is in Big or Close; that state gets Small, and any other state gets
        // Close.
        if (MyGameManager.animatorInfo.IsName("Big") ^ MyGameManager.animatorInfo.IsName("Close"))
        {
            selectLevUI.SetTrigger("Small");
        }
        else
        {
            selectLevUI.SetTrigger("Close");
        }

    }
    //设置静音
    public void SetSilence()
    {
        // The button follows whether the music is playing, not isSilence, and it swaps the icon and
        // isSilence to match.
        if (backgroundMusic.GetComponent<AudioSource>().isPlaying)
        {
            backgroundMusic.GetComponent<AudioSource>().Stop();
            isSilence = true;
            // The icon sprite comes from the SpriteRenderer of a prefab loaded from Resources and
            // is shown by the Image on the object named Silence.
            GameObject.Find("Silence").GetComponent<Image>().sprite =
                (Resources.Load("Silence") as GameObject).GetComponent<SpriteRenderer>().sprite;

        }
        else
        {
            backgroundMusic.GetComponent<AudioSource>().Play();
            isSilence = false;
            GameObject.Find("Silence").GetComponent<Image>().sprite =
                (Resources.Load("NoSilence") as GameObject).GetComponent<SpriteRenderer>().sprite;
        }
    }

    /// <summary>
    /// Plays the transition through MyGameManager and waits one second of scaled time before it
    /// picks a scene.
    /// </summary>
    IEnumerator LoadScene()
    {
        //转场动画
        MyGameManager.instance.PlayBlackScene(MyGameManager.ChangeSceneColor);

        //等待动画
        yield return new WaitForSeconds(1);

        //开始游戏
        foreach (Level level in Main.m_levels)
        {
            // The first level still locked decides the scene, with its ID used as the build index;
            // if every level is unlocked, the loop ends without loading anything.
            if (level.UnLock == false)
            {
                // Levels 22 and 42 also need 19 and 38 cups; short of that the previous scene is
                // loaded. For example, a first locked ID of 22 with 12 cups loads build index 21.
                if (int.Parse(level.ID) == 22)
                {
                    if (PlayerPrefs.GetInt("cupNum") < 19)
                    {
                        SceneManager.LoadScene(int.Parse(level.ID) - 1);
                        break;
                    }
                    else
                    {
                        SceneManager.LoadScene(int.Parse(level.ID));
                        break;
                    }
                }
                if (int.Parse(level.ID) == 42)
                {

                    if (PlayerPrefs.GetInt("cupNum") < 38)
                    {
                        SceneManager.LoadScene(int.Parse(level.ID) - 1);
                        break;
                    }
                    else
                    {
                        SceneManager.LoadScene(int.Parse(level.ID));
                        break;
                    }
                }

                SceneManager.LoadScene(int.Parse(level.ID));
                break;
            }
        }
    }
    //解锁51关
    public void UnLock51()
    {
        // Marks ids 0 to 51 unlocked one at a time, and each SetLevels1 call reads and rewrites
        // Level.xml.
        for (int i = 0; i < 52; i++)
        {
            LevelSystem.SetLevels1(i, true);
        }
        // The music object that Start marked to survive loads is destroyed here, so it does not
        // carry over into the reloaded build index 1.
        Destroy(GameObject.Find("BackgroundMusic"));
        Destroy(GameObject.Find("ADmanager"));
        SceneManager.LoadScene(1);
    }
}
