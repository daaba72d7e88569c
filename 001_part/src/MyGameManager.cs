/*
 * Runs one scene of the ball-drop puzzle: Awake picks menu or game UI from the build index and
 * caches prefabs, tool buttons and animators. Start resets the shared static flags, starts a
 * tutorial if the scene has one, and records the sphere's start position. The player picks boxes
 * or wormholes, and SphereDrop gives the sphere physics (charging one sphere unless exempt).
 * SphereBack undoes it. Reaching the goal runs ReachDestination, which fades the scene and picks
 * the chest, time-challenge or end-of-tutorial panel. Next-level, reward, menu and replay
 * coroutines fade to black first, then load a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Text.RegularExpressions;

public class MyGameManager : MonoBehaviour
{
    /// <summary>
    /// True while the sphere has physics after SphereDrop. It is cleared by SphereBack and by
    /// Start. SphereDrop refuses to run while it is set.
    /// </summary>
    public static bool isSphereMove = false;
    /// <summary>
    /// SphereDrop needs this set. StopScendTeachAnim and Start set it back to true.
    /// </summary>
    public static bool isCanSphereDrop = true;
    public static bool isPlaceBlueWormh = false;
    public static bool isPlaceYellowWormh = false;
    public static bool isDeleteingWorm = false;
    public static bool isBackTool = false;
    /// <summary>
    /// When false, SphereDrop shows the "Only Wormhole One" warning instead of dropping the sphere.
    /// </summary>
    public static bool isFinishWorm = true;

    /// <summary>
    /// The tutorial flags default to true and are only cleared in Start when the scene has a
    /// GameUI/Teach or GameUI/TeachWorm object. The Stop… teach methods set them back.
    /// </summary>
    public static bool isFirstTeachFinish = true;
    public static bool isTeachSphereDrop = true;
    public static bool isWormTeachOneFinish = true;
    public static bool isWormTeachTwoFinish = true;
    public static bool isBuildRoadWorm = false;
    /// <summary>
    /// Copied in Start from the Main.m_levels entry whose ID is levelNumb + 1. SphereDrop reads it
    /// to decide whether a drop costs a sphere.
    /// </summary>
    public static bool isThisLevelUnlock = false;
    /// <summary>
    /// Copied in Start from the Main.m_levelsTime entry whose ID is levelNumb. ActiveChallenge
    /// reads it to show the already-earned cup.
    /// </summary>
    public static bool isThisLevelTimeRewardGet = false;

    public static bool isBlack = false;
    public static bool isUseJump = false;
     

    public GameObject oneBox;
    public GameObject twoBox;
    public GameObject threeBox;
    public GameObject blueWormhole;
    public GameObject yellowWormhole;
    public GameObject oneBoxTool;
    public GameObject twoBoxTool;
    public GameObject threeBoxTool;
    public AudioSource winGameMusic;

    /// <summary>
    /// Set in Awake, so the most recently awakened MyGameManager is the one other code reaches
    /// through this field.
    /// </summary>
    public static MyGameManager instance = null;
    /// <summary>
    /// The prefab chosen by the Select… methods: one of the three box prefabs or one of the two
    /// wormhole prefabs loaded in Awake.
    /// </summary>
    public static GameObject selectObject;
    public static Animator ReachUI;
    public static Animator ChangeSceneColor;

    /// <summary>
    /// Each count is parsed from the digits of its tool label when that box is selected. For
    /// example, "X3" gives 3.
    /// </summary>
    public static int oneBoxCount;
    public static int twoBoxCount;
    public static int threeBoxCount;

    /// <summary>
    /// Build index minus one. Index 1 gives 0, which is treated as the menu; higher indices are
    /// game levels.
    /// </summary>
    public static int levelNumb;
    public static string levelName;

    public GameObject takeBackTool;
    public static AnimatorStateInfo animatorInfo;

    private GameObject sphere;
    /// <summary>
    /// The sphere's position in Start, or Vector2.zero if there is no Sphere. SphereBack returns
    /// the sphere to this point.
    /// </summary>
    private Vector2 sphereAwakPos;

    GameObject warnWindow;
    private void Awake()
    {
        instance = this;
        // For example, build index 5 gives levelNumb 4, so the game UI is shown and LevelName
        // reads level 4. LoadMenuScene loads index 1, which gives 0 and the menu UI.
        levelNumb = SceneManager.GetActiveScene().buildIndex - 1;
        if(levelNumb == 0)
        {
            // transform.Find is used on the UI root because it also finds inactive children.
            // GameObject.Find only returns active objects, so it could not reach a panel that is
            // hidden at this point.
            GameObject.Find("UI").transform.Find("MenuUI").gameObject.SetActive(true);
            GameObject.Find("UI").transform.Find("GameUI").gameObject.SetActive(false);

            GameObject.Find("UI").transform.Find("MenuCount").gameObject.SetActive(true);
            GameObject.Find("UI").transform.Find("GameCount").gameObject.SetActive(false);
        }
     
        if(levelNumb > 0)
        {
            GameObject.Find("UI").transform.Find("MenuUI").gameObject.SetActive(false);
            GameObject.Find("UI").transform.Find("GameUI").gameObject.SetActive(true);

            GameObject.Find("UI").transform.Find("MenuCount").gameObject.SetActive(false);
            GameObject.Find("UI").transform.Find("GameCount").gameObject.SetActive(true);
        }
      

        if(GameObject.Find("Sphere"))
        {
            sphere = GameObject.Find("Sphere");
        }

        // The scene's public prefab fields are replaced with assets loaded from Resources paths.
        // Those assets are what the Select… methods hand out through selectObject.
        oneBox = Resources.Load("Obj/BoxOne") as GameObject;
        twoBox = Resources.Load("Obj/BoxTwo") as GameObject;
        threeBox = Resources.Load("Obj/BoxThree") as GameObject;
        blueWormhole = Resources.Load("Obj/Wormhole") as GameObject;
        yellowWormhole = Resources.Load("Obj/Wormhole2") as GameObject;


        oneBoxTool = GameObject.Find("OneBoxTool");
        twoBoxTool = GameObject.Find("TwoBoxTool");
        threeBoxTool = GameObject.Find("ThreeBoxTool");

        // Looked up by its scene name. PlayWinMusic plays this source unless the game is muted.
        winGameMusic = GameObject.Find("太空背景").GetComponent<AudioSource>();

        if(GameObject.Find("ReachDesUI")!=null)
        {
            ReachUI = GameObject.Find("ReachDesUI").GetComponent<Animator>();
        }

        if(GameObject.Find("ChangeScenePanel")!=null)
        {
            ChangeSceneColor = GameObject.Find("ChangeScenePanel").GetComponent<Animator>();
        }

        if (GameObject.Find("SphereNum") != null)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save shows "X0".
            GameObject.Find("SphereNum").GetComponent<Text>().text = "X" + PlayerPrefs.GetInt("sphereNum");
        }

        if (GameObject.Find("PowerNum") != null)
        {
            GameObject.Find("PowerNum").GetComponent<Text>().text = "X" + PlayerPrefs.GetInt("cupNum");
        }
    }

   
    void Start()
    {
        // Start runs after every Awake in the scene, so the singletons used here (UIManager,
        // GameButton, GameStatistics, LevelTimeCount) have had their Awake by now.
        UIManager.instance.UISetActive();

        GameButton.instance.SetSkin();

        if (GameObject.Find("GameUI/GameScene/LevelName") != null)
        {
            GameObject.Find("GameUI/GameScene/LevelName").GetComponent<Text>().text = "关卡 " + levelNumb;
            GameStatistics.instance.StartLevelStatistics(levelNumb.ToString());
        }

        LevelTimeCount.instance.TimingStart();


        // Only one tutorial runs: GameUI/Teach takes priority over GameUI/TeachWorm. With neither
        // present, the tutorial flags are forced true so that gameplay is not blocked.
        if (GameObject.Find("GameUI/Teach") != null)
        {
            isFirstTeachFinish = false;
            isTeachSphereDrop = false;
            StartFirstTeachAnim();
        }
        else if(GameObject.Find("GameUI/TeachWorm")!=null)
        {
            isWormTeachOneFinish = false;
            isWormTeachTwoFinish = false;
            isTeachSphereDrop = false;
            StartWormTeachOne();
        }
        else
        {
            isWormTeachOneFinish = true;
            isWormTeachTwoFinish = true;
            isTeachSphereDrop = true;
        }
    
        isSphereMove = false;

        sphereAwakPos = Vector2.zero;
     
        if (sphere != null)
        {
            sphereAwakPos = sphere.transform.position;
        }

        // Matches the silence button's sprite to whether the menu's background music is playing.
        // The sprite is taken from the SpriteRenderer of a prefab loaded from Resources.
        if (GameObject.Find("BackgroundMusic") != null)
        {
            if (GameMenuManager.instance.backgroundMusic != null)
            {
                if (GameMenuManager.instance.backgroundMusic.GetComponent<AudioSource>().isPlaying)
                {
                    if (GameObject.Find("SilenceButton") != null)
                    {
                        GameObject.Find("SilenceButton").GetComponent<Image>().sprite = (Resources.Load("NoSilence") as GameObject).GetComponent<SpriteRenderer>().sprite;
                    }
                }
                else
                {
                    if (GameObject.Find("SilenceButton") != null)
                    {
                        GameObject.Find("SilenceButton").GetComponent<Image>().sprite = (Resources.Load("Silence") as GameObject).GetComponent<SpriteRenderer>().sprite;
                    }
                }
            }
        }

        if (GameObject.Find("GameUI/ReachDesUI") != null)
        {
            foreach (Transform child in GameObject.Find("GameUI/ReachDesUI").transform)
            {
                child.gameObject.SetActive(false);
            }
        }
   
        // These are static, and static fields keep their values when a new scene loads. Without
        // this reset, a sphere or wormhole state from the previous level would carry into this
        // one.
        isSphereMove = false;
        isCanSphereDrop = true;
        isPlaceBlueWormh = false;
        isPlaceYellowWormh = false;
        isDeleteingWorm = false;
        isBackTool = false;
        isFinishWorm = true;
        isBuildRoadWorm = false;

        PlaceObject.isFinishDragTool = true;
    

        // If several entries share the ID, the last one wins. If none match, the flag keeps its
        // value from the previous scene.
        foreach (Level le in Main.m_levels)
        {
            if (le.ID == (levelNumb + 1).ToString())
            {
                if (le.UnLock)
                {
                    isThisLevelUnlock = true;
                }
                else
                {
                    isThisLevelUnlock = false;
                }
            }
          
        }

        foreach (LevelTime le in Main.m_levelsTime)
        {
            if (le.ID == levelNumb.ToString())
            {
                if (le.TimeRequest)
                {
                    isThisLevelTimeRewardGet = true;
                }
                else
                {
                    isThisLevelTimeRewardGet = false;
                }
            }

        }

        if(PlaceObject.instance!=null)
        {
            PlaceObject.instance.CancelPlaceWormh();
        }
    }

    public void SphereDrop()
    {
        if (isFinishWorm)
        {
            // A CircleCollider2D on the sphere means it was already dropped. SphereDrop adds the
            // collider and SphereBack destroys it, so this check stops the physics components from
            // being added twice.
            if (isCanSphereDrop && !isSphereMove && PlaceObject.isFinishDragTool && sphere.GetComponent<CircleCollider2D>() == null)
            {
                if (PlayerPrefs.GetInt("sphereNum") > 0 )
                {
                    // Adding a Rigidbody2D (mass 2) and a collider is what makes the sphere fall
                    // and collide. Before this it is a static object.
                    sphere.AddComponent<Rigidbody2D>();
                    sphere.GetComponent<Rigidbody2D>().mass = 2;
                    sphere.AddComponent<CircleCollider2D>();

                    // All tool buttons are greyed and their PlaceObject disabled, so nothing can
                    // be placed while the sphere moves.
                    ChangeGrey(GameObject.Find("OneBox"));
                    ChangeGrey(GameObject.Find("TwoBox"));
                    ChangeGrey(GameObject.Find("ThreeBox"));
                    ChangeGrey(GameObject.Find("BlueWormhole"));
                    ChangeGrey(GameObject.Find("YellowWormhole"));

                    isSphereMove = true;

                    // && binds tighter than ||. The drop is free when consumeSphere is 1 and the
                    // level flag is set, or whenever consumeSphereCop is 1. Otherwise one sphere
                    // is deducted and "-1" is shown.
                    if (PlayerPrefs.GetInt("consumeSphere") == 1 && isThisLevelUnlock || PlayerPrefs.GetInt("consumeSphereCop") == 1 )
                    {
                        Debug.Log(PlayerPrefs.GetInt("consumeSphere") + "  " + PlayerPrefs.GetInt("consumeSphereCop"));
                    }
                    else
                    {
                        Business.instance.AddSphereNum(-1);
                        PlayChangSphere("reduce", -1);
                        Debug.Log(PlayerPrefs.GetInt("consumeSphere") + "  " + PlayerPrefs.GetInt("consumeSphereCop"));
                    }
                }
                else
                {
                    // With no spheres left, the shop panel opens in its ad mode instead. The tool
                    // selection is set to tool 4, the goods image follows the sphereSkin
                    // preference (1, 2 or 3), and the buy button's children are hidden.
                    GameButton.isTool1 = false;
                    GameButton.isTool2 = false;
                    GameButton.isTool3 = false;
                    GameButton.isTool4 = true;
                    GameButton.isTool5 = false;
                    GameButton.isTool6 = false;
                    GameObject.Find("ShopUI").GetComponent<Animator>().SetTrigger("OpenGoods");

                    GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(false);
                    GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(false);

                    if (PlayerPrefs.GetInt("sphereSkin") == 1)
                    {
                        GameObject.Find("GoodsShow").GetComponent<Image>().sprite = GameButton.spriteAtlas.GetSprite("tool.1_0");
                    }
                    else if (PlayerPrefs.GetInt("sphereSkin") == 2)
                    {
                        GameObject.Find("GoodsShow").GetComponent<Image>().sprite = GameButton.spriteAtlas.GetSprite("Skin1_1");
                    }
                    else if (PlayerPrefs.GetInt("sphereSkin") == 3)
                    {
                        GameObject.Find("GoodsShow").GetComponent<Image>().sprite = GameButton.spriteAtlas.GetSprite("Skin_6");
                    }

                    foreach (Transform to in GameObject.Find("BuyGoodsButton").transform)
                    {
                        to.gameObject.SetActive(false);
                    }
                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "观看广告可以增加10小球哦";
                    GameObject.Find("Goods").transform.Find("JumpLevelText").gameObject.SetActive(false);
                    GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = GameButton.spriteAtlas.GetSprite("guankanshiping");
                }
          
            }
          
        }
        else
        {
            WarnWindow("Only Wormhole One");
        }
    }

    public void SphereBack()
    {
        // The Rigidbody2D tells whether the sphere was dropped. Without one, the method does
        // nothing.
        if (sphere.GetComponent<Rigidbody2D>() != null)
        {
            Destroy(sphere.GetComponent<Rigidbody2D>());
            Destroy(sphere.GetComponent<CircleCollider2D>());
            sphere.transform.position = sphereAwakPos;
            isSphereMove = false;

            ChangeWhite(GameObject.Find("OneBox"));
            ChangeWhite(GameObject.Find("TwoBox"));
            ChangeWhite(GameObject.Find("ThreeBox"));
            // A wormhole button is re-enabled only if its placed clone is absent. ChangeWhite
            // checks the same thing, so a placed wormhole stays locked.
            if (GameObject.Find("Wormhole(Clone)") == null)
            {
                ChangeWhite(GameObject.Find("BlueWormhole"));
            }
            if (GameObject.Find("Wormhole2(Clone)") == null)
            {
                ChangeWhite(GameObject.Find("YellowWormhole"));

            }
        }

    }

    public void SelectOneBox(Boolean isOn)
    {
        if(isOn)
        {
            selectObject = oneBox;
            string numOne = GameObject.Find("OneBoxCount").GetComponent<Text>().text;
            // Non-digits are stripped before parsing, so "X12" gives 12. A label with no digits
            // leaves an empty string, and int.Parse throws a FormatException on it.
            oneBoxCount = int.Parse(Regex.Replace(numOne, @"[^0-9]+", ""));
        }
    }

    public void SelectTwoBox(Boolean isOn)
    {
        if (isOn)
        {
            selectObject = twoBox;
            string numTwo = GameObject.Find("TwoBoxCount").GetComponent<Text>().text;
            twoBoxCount = int.Parse(Regex.Replace(numTwo, @"[^0-9]+", ""));
        }
    }

    public void SelectThreeBox(Boolean isOn)
    {
        if (isOn)
        {
            selectObject = threeBox;
            string numThree = GameObject.Find("ThreeBoxCount").GetComponent<Text>().text;
            threeBoxCount = int.Parse(Regex.Replace(numThree, @"[^0-9]+", ""));
        }
    }

    /// <summary>
    /// Greys the other tools while the blue wormhole is selected. The placement animation plays
    /// only on the first selection, because isPlaceBlueWormh stays set after that.
    /// </summary>
    public void SelectBuleWormhole()
    {
        instance.ChangeGrey(GameObject.Find("OneBox"));
        instance.ChangeGrey(GameObject.Find("TwoBox"));
        instance.ChangeGrey(GameObject.Find("ThreeBox"));
        instance.ChangeGrey(GameObject.Find("YellowWormhole"));

        selectObject = blueWormhole;
        if (!isPlaceBlueWormh)
        {
            PlayWormhPlaceAnim(GameObject.Find("BlueWormhole"));
        }
        isPlaceBlueWormh = true;
       
    }

    public void SelectYellowWormhole()
    {
        instance.ChangeGrey(GameObject.Find("OneBox"));
        instance.ChangeGrey(GameObject.Find("TwoBox"));
        instance.ChangeGrey(GameObject.Find("ThreeBox"));
        instance.ChangeGrey(GameObject.Find("BlueWormhole"));

        selectObject = yellowWormhole;
        if(!isPlaceYellowWormh)
        {
            PlayWormhPlaceAnim(GameObject.Find("YellowWormhole"));
        }

        isPlaceYellowWormh = true;

    }

    public void ReturnMenu()
    {
        PlayBlackScene(ChangeSceneColor);
        // Invoke finds the method by its string name, so renaming LoadMenuScene would silently
        // stop the menu from loading. The 0.5 s delay lets the black fade play first.
        Invoke("LoadMenuScene",0.5f);
    }

    public void LoadMenuScene()
    {
        // Removes these named objects before loading build index 1, the menu. Awake there then
        // computes levelNumb 0.
        Destroy(GameObject.Find("BackgroundMusic"));
        Destroy(GameObject.Find("ADmanager"));
        Destroy(GameObject.Find("HBCallObj"));
        SceneManager.LoadScene(1);
    }



    public void NextScene()
    {
        StartCoroutine(NextLevelScene());
    }

    /// <summary>
    /// The fade starts, the reach panel is cleared after 0.4 s unless a jump was used, and the next
    /// build index loads after 0.1 s more. isUseJump is reset here, so one jump only skips the
    /// clear once.
    /// </summary>
    IEnumerator NextLevelScene()
    {
        PlayBlackScene(ChangeSceneColor);
        yield return new WaitForSeconds(0.4f);
        if (!isUseJump)
        {
            CancleReachUI();
        }
        yield return new WaitForSeconds(0.1f);
        isUseJump = false;
        NextLevel();
        GameButton.isClicked = false;
    }

    private void CancleReachUI()
    {
        ReachUI.SetTrigger("Clear");
    }

    public void NextLevel()
    {
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Replay()
    {
        // The level list is reloaded from LevelSystem before the scene restarts, so Start reads
        // the unlock state that was saved.
        Main.m_levels = LevelSystem.LoadLevels();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void PlayBlackScene(Animator blackScene)
    {
        if (blackScene != null)
        {
            // isBlack records that a black fade was triggered. PlayObscureScene fires a different
            // trigger and does not set it.
            isBlack = true;
            blackScene.SetTrigger("Black");
        }
    }

    public void PlayObscureScene(Animator blackScene)
    {
        if (blackScene != null)
        {
            blackScene.SetTrigger("Obscure");
        }
    }

    /// <summary>
    /// Shows the goal panel and the banner ad. For the Main.m_levels entry with ID levelNumb + 1,
    /// an unlocked entry leads to ActiveChallenge (once per matching time entry) and a locked one
    /// to ActiveChest.
    /// </summary>
    public void PlayReachDesUI()
    {
        ReachUI.SetTrigger("Out");
        ADManager.banner.setVisibility(true);
        if (ReachUI != null)
        {
            foreach (Level le in Main.m_levels)
            {
                if (le.ID == (levelNumb + 1).ToString())
                {
                    if (le.UnLock)
                    {
                        foreach (LevelTime le1 in Main.m_levelsTime)
                        {
                            if (le1.ID == levelNumb.ToString())
                            {
                                if (le1.TimeRequest)
                                {

                                    ActiveChallenge();

                                }
                                else
                                {

                                    ActiveChallenge();
                                }
                            }

                        }

                    }
                    else
                    {
                        ActiveChest();
                    }
                }
            }

            if (GameObject.Find("OpenChestImage") != null)
            {
                GameObject.Find("OpenChestImage").SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows only the chest sub-panel, with the chest closed, then fires the "Chest" animation.
    /// </summary>
    public void ActiveChest()
    {
        GameObject.Find("ReachDesUI").transform.Find("ReachDesTeachUI").gameObject.SetActive(false);
        GameObject.Find("ReachDesUI").transform.Find("ReachDesChestUI").gameObject.SetActive(true);
        GameObject.Find("ReachDesUI").transform.Find("ReachDesTimeUI").gameObject.SetActive(false);
        GameObject.Find("ReachDesChestUI").transform.Find("CloseChest").gameObject.SetActive(true); 
        GameObject.Find("ReachDesChestUI").transform.Find("OpenChestImage").gameObject.SetActive(false);
        ReachUI.SetTrigger("Chest");
    }

    /// <summary>
    /// Shows "+1" power and adds one cup. After 1 s it follows the same fade, clear and load timing
    /// as NextLevelScene.
    /// </summary>
    public IEnumerator GetRewardWaitNextLevel()
    {
        PlayChangPower("add", 1);
        Business.instance.AddCupNum(1);
        yield return new WaitForSeconds(1f);
        PlayBlackScene(ChangeSceneColor);
        yield return new WaitForSeconds(0.4f);
        if (!isUseJump)
        {
            CancleReachUI();
        }
        yield return new WaitForSeconds(0.1f);
        isUseJump = false;
        NextLevel();

        GameButton.isClicked = false;
    }

    public IEnumerator GetRewardWaitEndTeach()
    {
        PlayChangPower("add", 1);
        Business.instance.AddCupNum(1);
        yield return new WaitForSeconds(1f);
        ActiveEndTeach();

        GameButton.isClicked = false;
    }

    /// <summary>
    /// Same reward as GetRewardWaitNextLevel, but after the fade it shows an interstitial ad
    /// instead of loading the next level.
    /// </summary>
    public IEnumerator GetRewardWaitInterstAD()
    {
        PlayChangPower("add", 1);
        Business.instance.AddCupNum(1);
        yield return new WaitForSeconds(1f);
        PlayBlackScene(ChangeSceneColor);
        yield return new WaitForSeconds(0.4f);
        CancleReachUI();
        ADManager.instance.ShowInterstitialAD();
    }

    /// <summary>
    /// The "+RewardNum" sphere animation plays first. The spheres are added after 1 s, together
    /// with unlocking level levelNumb + 1, which is skipped when levelNumb is above 64.
    /// </summary>
    public IEnumerator GetRewardWaitTimeCount()
    {

        PlayChangSphere("add", Business.RewardNum);
        yield return new WaitForSeconds(1f);
        if(levelNumb <= 64)
        {
            LevelSystem.SetLevels1(levelNumb + 1, true);
        }

        Business.instance.AddSphereNum(Business.RewardNum);

       
        foreach (LevelTime le in Main.m_levelsTime)
        {
            if (le.ID == levelNumb.ToString())
            {
                if (le.TimeRequest)
                {
                    instance.ActiveChallenge();
                }
                else
                {
                    instance.ActiveChallenge();
                }
            }

        }

      

        GameButton.isClicked = false;

    }

    public void ActiveChallenge()
    {
        GameObject.Find("ReachDesUI").transform.Find("ReachDesTeachUI").gameObject.SetActive(false);
        GameObject.Find("ReachDesUI").transform.Find("ReachDesChestUI").gameObject.SetActive(false);
        GameObject.Find("ReachDesUI").transform.Find("ReachDesTimeUI").gameObject.SetActive(true);
        // Called before LevelTimeCount.challengeNum and LevelTimeCount.isFinish are read below, so
        // the text and the branch use the values after the check for this level.
        LevelTimeCount.instance.IsFinishChallenge(levelNumb);
        GameObject.Find("ReachDesTimeUI").transform.Find("ChallengeText").transform.Find("RewardTime").gameObject.GetComponent<Text>().text = LevelTimeCount.challengeNum.ToString() + "s内过关，奖励一枚";

        // Three outcomes. If the reward was already taken, the cup shows and both buttons show. If
        // the challenge was met, only the collect-reward button shows. If it was failed, the fail
        // text and both buttons show.
        if (isThisLevelTimeRewardGet)
        {
            GameObject.Find("ReachDesTimeUI").transform.Find("GetTimeReward").gameObject.SetActive(false);
            GameObject.Find("ReachDesTimeUI").transform.Find("GetedCup").gameObject.SetActive(true);
            GameObject.Find("ReachDesTimeUI").transform.Find("Btnone").gameObject.SetActive(true);
            GameObject.Find("ReachDesTimeUI").transform.Find("BtnTwo").gameObject.SetActive(true);
            GameObject.Find("ReachDesTimeUI").transform.Find("ChallengeFail").gameObject.SetActive(false);
            GameObject.Find("ReachDesTimeUI").transform.Find("ChallengeFinish").gameObject.SetActive(false);
        }
        else
        {
            GameObject.Find("ReachDesTimeUI").transform.Find("GetedCup").gameObject.SetActive(false);
            if (LevelTimeCount.isFinish)
            {
                GameObject.Find("ReachDesTimeUI").transform.Find("Btnone").gameObject.SetActive(false);
                GameObject.Find("ReachDesTimeUI").transform.Find("GetTimeReward").gameObject.SetActive(true);
                GameObject.Find("ReachDesTimeUI").transform.Find("BtnTwo").gameObject.SetActive(false);
                GameObject.Find("ReachDesTimeUI").transform.Find("ChallengeFail").gameObject.SetActive(false);
                GameObject.Find("ReachDesTimeUI").transform.Find("ChallengeFinish").gameObject.SetActive(true);
            }
            else
            {
                GameObject.Find("ReachDesTimeUI").transform.Find("ChallengeFinish").gameObject.SetActive(false);
                GameObject.Find("ReachDesTimeUI").transform.Find("ChallengeFail").gameObject.SetActive(true);
                GameObject.Find("ReachDesTimeUI").transform.Find("GetTimeReward").gameObject.SetActive(false);
                GameObject.Find("ReachDesTimeUI").transform.Find("Btnone").gameObject.SetActive(true);
                GameObject.Find("ReachDesTimeUI").transform.Find("BtnTwo").gameObject.SetActive(true);
            }
        }
        ReachUI.SetTrigger("TimeChallenge");
    }

    /// <summary>
    /// Shows the tutorial-end sub-panel and sets each child's visibility by level. Levels 1, 9, 11,
    /// 14, 16 and 18 hide BtnTwo, the chapter UI and one teaching image. Levels 7 and 29 hide four
    /// children. Levels 20 and 40 hand off to SetGoNewChapter. Other levels show only Btnone and
    /// BtnTwo.
    /// </summary>
    public void ActiveEndTeach()
    {
        GameObject.Find("ReachDesUI").transform.Find("ReachDesTeachUI").gameObject.SetActive(true);
        GameObject.Find("ReachDesUI").transform.Find("ReachDesChestUI").gameObject.SetActive(false);
        GameObject.Find("ReachDesUI").transform.Find("ReachDesTimeUI").gameObject.SetActive(false);
        foreach (Transform child in GameObject.Find("ReachDesTeachUI").transform)
        {
            if (levelNumb == 1 || levelNumb == 9 || levelNumb == 11 || levelNumb == 14 || levelNumb == 16 || levelNumb == 18)
            {
                if (levelNumb == 18)
                {
                    if (child.gameObject.name == "EndImage" || child.gameObject.name == "BtnTwo" || child.gameObject.name == "ReachDesChapterUI")
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (child.gameObject.name == "WormholeTeach" || child.gameObject.name == "BtnTwo" || child.gameObject.name == "ReachDesChapterUI")
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                    }
                }
            }
            else if (levelNumb == 7 || levelNumb == 29)
            {
                if (child.gameObject.name == "EndImage" || child.gameObject.name == "WormholeTeach" || child.gameObject.name == "BtnTwo" || child.gameObject.name == "ReachDesChapterUI")
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                }
            }
            else if (levelNumb == 20 || levelNumb == 40)
            {

                SetGoNewChapter();

            }
            else
            {
                if (child.gameObject.name == "Btnone" || child.gameObject.name == "BtnTwo")
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
            // The trigger is set inside the loop, so it fires once per child and not at all if
            // ReachDesTeachUI has no children.
            ReachUI.SetTrigger("EndTeach");
        }
    }

    /// <summary>
    /// Chapter gate. At level 20 the player needs a cupNum of at least 19, and at level 40 at least
    /// 38. For example, 18 cups at level 20 shows the shortfall text and BtnTwo instead of Btnone.
    /// </summary>
    public void SetGoNewChapter()
    {
        if(levelNumb == 20)
        {
            GameObject.Find("ReachDesTeachUI").transform.Find("ReachDesChapterUI").gameObject.SetActive(true);
            GameObject.Find("ReachDesTeachUI").transform.Find("WormholeTeach").gameObject.SetActive(false);
            GameObject.Find("ReachDesTeachUI").transform.Find("EndText").gameObject.SetActive(false);
            GameObject.Find("ReachDesTeachUI").transform.Find("EndImage").gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("cupNum") >= 19)
            {
                GameObject.Find("ChapterText").GetComponent<Text>().text = "咳咳，通过侮辱智商篇了？\n智力小闪电带够了吗？\n拥有19枚才能去下一篇呢，\n够了就赶紧往前走吧。";
                GameObject.Find("ReachDesTeachUI").transform.Find("Btnone").gameObject.SetActive(true);
                GameObject.Find("ReachDesTeachUI").transform.Find("BtnTwo").gameObject.SetActive(false);
            }
            else
            {
                GameObject.Find("ChapterText").GetComponent<Text>().text = "咳咳，等一哈，\n智力小闪电带够了吗？\n拥有19枚才能去下一篇呢，\n看来你还差点呢。";
                GameObject.Find("ReachDesTeachUI").transform.Find("Btnone").gameObject.SetActive(false);
                GameObject.Find("ReachDesTeachUI").transform.Find("BtnTwo").gameObject.SetActive(true);
            }
        }

        if (levelNumb == 40)
        {
            GameObject.Find("ReachDesTeachUI").transform.Find("ReachDesChapterUI").gameObject.SetActive(true);
            GameObject.Find("ReachDesTeachUI").transform.Find("WormholeTeach").gameObject.SetActive(false);
            GameObject.Find("ReachDesTeachUI").transform.Find("EndText").gameObject.SetActive(false);
            GameObject.Find("ReachDesTeachUI").transform.Find("EndImage").gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("cupNum") >= 38)
            {
                GameObject.Find("ChapterText").GetComponent<Text>().text = "咳咳，兄弟里边请，\n智力小闪电带够了吗？\n拥有38枚才能去下一篇呢，\n够了就赶紧往前走吧。";
                GameObject.Find("ReachDesTeachUI").transform.Find("Btnone").gameObject.SetActive(true);
                GameObject.Find("ReachDesTeachUI").transform.Find("BtnTwo").gameObject.SetActive(false);
            }
            else
            {
                GameObject.Find("ChapterText").GetComponent<Text>().text = "咳咳，等一哈，\n智力小闪电带够了吗？\n拥有38枚才能去下一篇呢，\n看来你还差点呢。";
                GameObject.Find("ReachDesTeachUI").transform.Find("Btnone").gameObject.SetActive(false);
                GameObject.Find("ReachDesTeachUI").transform.Find("BtnTwo").gameObject.SetActive(true);
            }
        }
    }

    public void ReachDestination()
    {
        StartCoroutine(ReachDestinationCoroutines());
    }

    IEnumerator ReachDestinationCoroutines()
    {

        // Particles move for 0.3 s, the scene obscures, and after 1 s more the goal panel appears
        // and PlayText is allowed to run.
        ParticleMove.isParticleMove = true;
        yield return new WaitForSeconds(0.3f);
        PlayObscureScene(ChangeSceneColor);
        yield return new WaitForSeconds(1f);
        PlayReachDesUI();
        PlayText.isTextActive = true;
    }


    public void PlayComeWormhole(GameObject gameObject)
    {
        gameObject.GetComponent<Animator>().SetTrigger("Come");
    }

    public void PlayOutWormhole(GameObject gameObject)
    {
        gameObject.GetComponent<Animator>().SetTrigger("Out");
    }

    public void SetSilence()
    {
        // Toggles the background music and stores the muted state in GameMenuManager.isSilence,
        // which PlayWinMusic reads.
        if (GameMenuManager.instance.backgroundMusic.GetComponent<AudioSource>().isPlaying)
        {
            GameMenuManager.instance.backgroundMusic.GetComponent<AudioSource>().Stop();
            GameMenuManager.isSilence = true;
            GameObject.Find("SilenceButton").GetComponent<Image>().sprite = (Resources.Load("Silence") as GameObject).GetComponent<SpriteRenderer>().sprite;
        }
        else
        {
            GameMenuManager.instance.backgroundMusic.GetComponent<AudioSource>().Play();
            GameMenuManager.isSilence = false;
            GameObject.Find("SilenceButton").GetComponent<Image>().sprite = (Resources.Load("NoSilence") as GameObject).GetComponent<SpriteRenderer>().sprite;
        }


    }

    /// <summary>
    /// Greying also disables PlaceObject, if present, so a greyed button cannot be dragged. Null is
    /// ignored, so tools missing from the scene are skipped.
    /// </summary>
    public void ChangeGrey(GameObject gameObject)
    {
        if (gameObject != null)
        {
            gameObject.GetComponent<Image>().color = Color.grey;
            if (gameObject.GetComponent<PlaceObject>() != null)
            {
                gameObject.GetComponent<PlaceObject>().enabled = false;
            }
        }
    }

    public void ChangeWhite(GameObject gameObject)
    {
        if (gameObject != null)
        {
            // The blue and yellow wormhole buttons come back only while their placed clone is
            // absent. Box buttons come back only if their count label, the parent's child at index
            // 1, is non-zero. For example, "X0" leaves the box grey.
            if (gameObject == GameObject.Find("BlueWormhole") && GameObject.Find("Wormhole(Clone)") == null)
            {
                gameObject.GetComponent<Image>().color = Color.white;
                gameObject.GetComponent<PlaceObject>().enabled = true;

            }
            else if (gameObject == GameObject.Find("YellowWormhole") && GameObject.Find("Wormhole2(Clone)") == null)
            {
                gameObject.GetComponent<Image>().color = Color.white;
                gameObject.GetComponent<PlaceObject>().enabled = true;
            }
            else if (gameObject == GameObject.Find("OneBox") || gameObject == GameObject.Find("TwoBox") || gameObject == GameObject.Find("ThreeBox"))
            {
                string num = gameObject.transform.parent.GetChild(1).GetComponent<Text>().text;
                int numInt = int.Parse(Regex.Replace(num, @"[^0-9]+", ""));
                if (numInt != 0)
                {
                    gameObject.GetComponent<Image>().color = Color.white;
                    gameObject.GetComponent<PlaceObject>().enabled = true;
                }
            }

        }
    }

    public void TakeBackTool(GameObject gameObject)
    {
        isBackTool = true;
        takeBackTool = gameObject;

        // A placed wormhole loses its collider at once, so it stops taking contacts while the
        // take-back animation plays.
        if(takeBackTool.name == "Wormhole(Clone)" || takeBackTool.name == "Wormhole2(Clone)")
        {
            Destroy(takeBackTool.GetComponent<Collider2D>());
        }
        StartCoroutine(TakeBack());
    }

    /// <summary>
    /// The 0.3 s wait lets the TakeBack animation play before the object is destroyed. Destroy
    /// takes effect at the end of the frame, so the extra 0.1 s wait comes first. After it,
    /// ChangeWhite no longer finds the removed clone and can re-enable its button.
    /// </summary>
    IEnumerator TakeBack()
    {
        
        takeBackTool.GetComponent<Animator>().SetTrigger("TakeBack");
        yield return new WaitForSeconds(0.3f);
        WormholeEntrance.isCanComeWorm = true;
        Destroy(takeBackTool);
        isBackTool = false;
        yield return new WaitForSeconds(0.1f);
        isDeleteingWorm = false;
        ChangeWhite(GameObject.Find("BlueWormhole"));
        ChangeWhite(GameObject.Find("YellowWormhole"));
    }

    /// <summary>
    /// Maps a fixed key to a warning text and plays the warn animation. Unknown keys, or a scene
    /// without a Warn object, produce nothing.
    /// </summary>
    public void WarnWindow(string str)
    {
        if (GameObject.Find("Warn") != null)
        {
            if (str == "Only Wormhole One")
            {
                GameObject.Find("Warn").GetComponent<Text>().text = "虫洞未放置完全";
                PlayWarnAnim();
            }
            if (str == "Loading")
            {
                GameObject.Find("Warn").GetComponent<Text>().text = "正在加载广告，请稍后再试";
                PlayWarnAnim();
            }
            if (str == "LoadFinish")
            {
                GameObject.Find("Warn").GetComponent<Text>().text = "广告加载完成，可以观看广告获得提示";
                PlayWarnAnim();
            }
            if (str == "LoadFailed")
            {
                GameObject.Find("Warn").GetComponent<Text>().text = "功能暂未开放或者请检查网络";
                PlayWarnAnim();
            }
            if (str == "SphereMoving")
            {
                GameObject.Find("Warn").GetComponent<Text>().text = "小球未在初始位置，不能进行此操作";
                PlayWarnAnim();
            }
            if(str == "LevelError")
            {
                GameObject.Find("Warn").GetComponent<Text>().text = "进入需要跳过的关卡中使用";
                PlayWarnAnim();
            }

            if(str == "SphereNotEnough")
            {
                GameObject.Find("Warn").GetComponent<Text>().text = "小球数量不足";
                PlayWarnAnim();
            }

          
        }
    }

    public void PlayWarnAnim()
    {
        if (GameObject.Find("Warn") != null)
        {
            GameObject.Find("Warn").GetComponent<Animator>().SetTrigger("Warn");
        }
    }

    public void PlayWormhPlaceAnim(GameObject gameObject)
    {
        gameObject.GetComponent<Animator>().SetTrigger("Play");
    }

    public void StopWormhPlaceAnim(GameObject gameObject)
    {
        gameObject.GetComponent<Animator>().SetTrigger("Stop");
    }

    /// <summary>
    /// Hides ReturnMenuButton and ReplayButton during the tutorial. StopScendTeachAnim shows them
    /// again.
    /// </summary>
    public void StartFirstTeachAnim()
    {
        GameObject.Find("TeachText").GetComponent<Text>().text = "拖动道具到合适位置";
        GameObject.Find("TeachText").GetComponent<Text>().color = Color.white;
        GameObject.Find("GameUI/Teach").GetComponent<Animator>().SetTrigger("PlayOne");
        GameObject.Find("GameUI/Teach").GetComponent<Image>().color = Color.white;
        GameObject.Find("ReturnMenuButton").SetActive(false);
        GameObject.Find("ReplayButton").SetActive(false);
    }

    public void StopFirstTeachAnim()
    {
        GameObject.Find("GameUI/Teach").GetComponent<Animator>().SetTrigger("StopOne");
        isFirstTeachFinish = true;
        GameObject.Find("GameUI/Teach").GetComponent<Image>().color = Color.clear;
    }

    public void StartScendTeachAnim()
    {
        if (GameObject.Find("GameUI/Teach") != null)
        {
            GameObject.Find("TeachText").GetComponent<Text>().text = "点击按钮使小球降落";
            GameObject.Find("GameUI/Teach").GetComponent<Image>().color = Color.white;
            GameObject.Find("GameUI/Teach").GetComponent<Animator>().SetTrigger("PlayTwo");
        }
        if (GameObject.Find("GameUI/TeachWorm") != null)
        {
            // In the wormhole tutorial, the same second step asks either for the drop or for the
            // blue wormhole, depending on whether the drop lesson is done.
            if (!isTeachSphereDrop)
            {
                GameObject.Find("TeachText").GetComponent<Text>().text = "点击按钮使小球降落";
            }
            else
            {
                GameObject.Find("TeachText").GetComponent<Text>().text = "选中道具栏中的蓝色虫洞";
            }
            GameObject.Find("GameUI/TeachWorm").GetComponent<Image>().color = Color.white;
            GameObject.Find("GameUI/TeachWorm").GetComponent<Animator>().SetTrigger("PlayTwo");
        }
       
    }

    public void StopScendTeachAnim()
    {
        if (GameObject.Find("GameUI/Teach") != null)
        {
            GameObject.Find("GameUI/Teach").GetComponent<Animator>().SetTrigger("StopTwo");
            isTeachSphereDrop = true;
            GameObject.Find("GameUI/Teach").GetComponent<Image>().color = Color.clear;
            GameObject.Find("TeachText").GetComponent<Text>().text = "";
            isCanSphereDrop = true;
        }
        if (GameObject.Find("GameUI/TeachWorm") != null)
        {
            GameObject.Find("GameUI/TeachWorm").GetComponent<Animator>().SetTrigger("StopTwo");
            isTeachSphereDrop = true;
            GameObject.Find("GameUI/TeachWorm").GetComponent<Image>().color = Color.clear;
            GameObject.Find("TeachText").GetComponent<Text>().text = "";
            isCanSphereDrop = true;
        }

        // The buttons are inactive, so GameObject.Find cannot see them. They are reached through
        // GameScene's transform, which finds inactive children.
        GameObject.Find("GameScene").transform.Find("ReturnMenuButton").gameObject.SetActive(true);
        GameObject.Find("GameScene").transform.Find("ReplayButton").gameObject.SetActive(true);
    }

    public void StartWormTeachOne()
    {
        GameObject.Find("GameUI/TeachWorm").GetComponent<Animator>().SetTrigger("PlayOneWorm");
        GameObject.Find("GameUI/TeachWorm").GetComponent<Image>().color = Color.white;
        GameObject.Find("TeachText").GetComponent<Text>().text = "选中道具栏中的红色虫洞";
        GameObject.Find("ReturnMenuButton").SetActive(false);
        GameObject.Find("ReplayButton").SetActive(false);
    }

    public void StopWormTeachOne()
    {
        GameObject.Find("GameUI/TeachWorm").GetComponent<Animator>().SetTrigger("StopOneWorm");
        isWormTeachOneFinish = true;
        GameObject.Find("GameUI/TeachWorm").GetComponent<Image>().color = Color.clear;
    }

    public void StartWormTeachTwo()
    {
        GameObject.Find("GameUI/TeachWorm").GetComponent<Animator>().SetTrigger("PlayTwoWorm");
        GameObject.Find("GameUI/TeachWorm").GetComponent<Image>().color = Color.white;
        GameObject.Find("TeachText").GetComponent<Text>().text = "点击特殊地形放置红色虫洞";
    }

    public void StopWormTeachTwo()
    {
        GameObject.Find("GameUI/TeachWorm").GetComponent<Animator>().SetTrigger("StopTwoWorm");
        isWormTeachTwoFinish = true;
        GameObject.Find("GameUI/TeachWorm").GetComponent<Image>().color = Color.clear;
    }

    public void PlayWinMusic()
    {
        if (!GameMenuManager.isSilence)
        {
            winGameMusic.Play();
        }
    }

    /// <summary>
    /// "add" prefixes "+". "reduce" prints num as given, so callers pass a negative value: -1 shows
    /// "-1". Any other string does nothing.
    /// </summary>
    public void PlayChangSphere(string change,int num)
    {
        if(change == "add")
        {
            GameObject.Find("SphereChangeNum").GetComponent<Text>().text = "+" + num;
            GameObject.Find("SphereChange").GetComponent<Animator>().SetTrigger("Play");
        }
        if(change == "reduce")
        {
            GameObject.Find("SphereChangeNum").GetComponent<Text>().text = num.ToString();
            GameObject.Find("SphereChange").GetComponent<Animator>().SetTrigger("Play");
        }
    }

    /// <summary>
    /// Same display rules as PlayChangSphere, applied to the power counter.
    /// </summary>
    public void PlayChangPower(string change, int num)
    {
        if (change == "add")
        {
            GameObject.Find("PowerChangeNum").GetComponent<Text>().text = "+" + num;
            GameObject.Find("PowerChange").GetComponent<Animator>().SetTrigger("Play");
        }
        if (change == "reduce")
        {
            GameObject.Find("PowerChangeNum").GetComponent<Text>().text = num.ToString(); 
            GameObject.Find("PowerChange").GetComponent<Animator>().SetTrigger("Play");
        }
    }


}
