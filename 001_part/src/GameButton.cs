/*
 * Drives the game's UI buttons: each button carries this component, and OnClick runs every block
 * matching that button's GameObject name, parent name or tag, calling MyGameManager,
 * GameMenuManager, Business, ADManager and LevelSystem and editing scene objects found by name.
 * The shop spans several buttons through shared static flags: a category button picks tools,
 * sphere skins or backgrounds, a Goods button picks an item and fills the goods panel, and
 * BuyGoodsButton reads both to spend spheres or apply the item. Purchases, counts and chosen skins
 * persist in PlayerPrefs, and SetSkin repaints the sphere and background from them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// Every field except animator and warnAnimator is static, so all GameButton components read and
/// write the same values, and those values survive a scene load because they belong to the type
/// rather than to a scene object.
/// </summary>
public class GameButton : MonoBehaviour
{
    private Animator animator;
    /// <summary>
    /// Written only by Update, from the Warn animator: true once the current Warn state has played
    /// to its end, false while it is still running. It starts as true and stays true until some
    /// button's Update sees a Warn state still in progress.
    /// </summary>
    public static bool isPlayed = true;
    /// <summary>
    /// Per-button reference to the Warn object's Animator, taken once in Start; Update polls only
    /// when this is set, so a button created in a scene without Warn never polls.
    /// </summary>
    private Animator warnAnimator;

    /// <summary>
    /// Shop category selection. The SphereSkin, BackgroundSkin and Tools buttons each set exactly
    /// one of the three to true, and ShopOpenButton falls back to Tools when all three are false.
    /// Goods buttons and BuyGoodsButton branch on these flags, so the category must be chosen
    /// before an item is clicked.
    /// </summary>
    public static bool isTools = true;
    public static bool isBackGround = false;
    public static bool isSphereSkin = false;

    /// <summary>
    /// Item selection inside the current category. Every branch here that sets one of these to true
    /// sets the other five to false, so at most one is true after any click. Only isTool1 to
    /// isTool4 are ever set true in this class; BuyGoodsButton reads isTool1 to isTool3 per
    /// category and isTool4 for the ad offer.
    /// </summary>
    public static bool isTool1 = false;
    public static bool isTool2 = false;
    public static bool isTool3 = false;
    public static bool isTool4 = false;
    public static bool isTool5 = false;
    public static bool isTool6 = false;
    /// <summary>
    /// Guards GetRewardBtn, GetTimeReward and ReachTeachBtn against a second press. Once set, those
    /// three blocks stay closed; within this class it is cleared again only in ReachTeachBtn's
    /// teaching branch.
    /// </summary>
    public static bool isClicked = false;

    /// <summary>
    /// Atlas named Tools loaded from Resources; every sprite swap in this class looks names up in
    /// it. Each GameButton's Awake loads it again and overwrites the field.
    /// </summary>
    public static SpriteAtlas spriteAtlas;
    /// <summary>
    /// Set by every Awake, so with several buttons in a scene it refers to whichever button woke
    /// last.
    /// </summary>
    public static GameButton instance;

    /// <summary>
    /// Awake runs before any Start or click, so the atlas is in place for the first sprite lookup
    /// in OnClick or SetSkin.
    /// </summary>
    void Awake()
    {
        instance = this;
        spriteAtlas = Resources.Load<SpriteAtlas>("Tools");
    }
    /// <summary>
    /// Registers OnClick on the Button of the same GameObject, so the component reacts only when
    /// that object has a Button component.
    /// </summary>
    void Start()
    {
        animator = this.GetComponent<Animator>();
        this.GetComponent<Button>().onClick.AddListener(OnClick);

        // "Warn" exists only in some scenes. warnAnimator stays null where it is missing.
        if (GameObject.Find("Warn"))
        {
            warnAnimator = GameObject.Find("Warn").GetComponent<Animator>();
        }
    }
    /// <summary>
    /// Each block below is a separate if, not else if, so one click runs every block whose name,
    /// parent name or tag test matches. The parent test further down reads transform.parent.name on
    /// every click, which requires each button with this component to have a parent. Most blocks
    /// reach their targets with GameObject.Find, which returns only active objects, so the named
    /// objects must be active when the button is pressed.
    /// </summary>
    void OnClick()
    {
        if (gameObject.name == "ReplayButton")
        {
            MyGameManager.instance.Replay();
        }

        // Unlike ReplayButton, this path also hides the banner, sets isBlack and fires the Clear
        // trigger on the shared ReachUI animator before replaying.
        if (gameObject.name == "RepeatButton")
        {
            ADManager.banner.setVisibility(false);
            MyGameManager.isBlack = true;
            MyGameManager.ReachUI.SetTrigger("Clear");
            MyGameManager.instance.Replay();
        }

        // Sets isBlack before ReturnMenu, as the other scene-changing buttons in this method do
        // before they switch scenes.
        if (gameObject.name == "ReturnMenuButton")
        {
            MyGameManager.isBlack = true;
            MyGameManager.instance.ReturnMenu();
        }

        if (gameObject.name == "ExitButton")
        {
            GameMenuManager.instance.OnExitGame();
        }

        // The branch is chosen from whether the music AudioSource is playing at this moment, and
        // isSilence is then written to match. The new icon is the sprite of the SpriteRenderer on
        // a prefab loaded by name from Resources, so both prefabs need a SpriteRenderer.
        if (gameObject.name == "SilenceButton")
        {
            if (GameMenuManager.instance.backgroundMusic.GetComponent<AudioSource>().isPlaying)
            {
                GameMenuManager.instance.backgroundMusic.GetComponent<AudioSource>().Stop();
                GameMenuManager.isSilence = true;
                //改变图片
                GameObject.Find("SilenceButton").GetComponent<Image>().sprite = ((Resources.Load("Silence") as GameObject).GetComponent<SpriteRenderer>().sprite);
            }
            else
            {
                GameMenuManager.instance.backgroundMusic.GetComponent<AudioSource>().Play();
                GameMenuManager.isSilence = false;
                //改变图片
                GameObject.Find("SilenceButton").GetComponent<Image>().sprite = ((Resources.Load("NoSilence") as GameObject).GetComponent<SpriteRenderer>().sprite);
            }
        }

        if (gameObject.name == "StartGamBtn")
        {
            GameMenuManager.instance.BeginGameScene();
        }

        // Like RepeatButton, the banner is hidden and isBlack set before the next scene is
        // requested.
        if (gameObject.name == "ContinueButton")
        {
            ADManager.banner.setVisibility(false);
            MyGameManager.isBlack = true;
            int adRoll = Random.Range(1, 10);
            if (adRoll > 1 && adRoll == 2)
            {
                MyGameManager.instance.NextScene();
            }
            else
            {
                
                MyGameManager.instance.NextScene();
            }

        }

        if (gameObject.name == "BackButton")
        {
            MyGameManager.instance.SphereBack();
        }

        if (gameObject.name == "SelectLevelButton")
        {
            GameMenuManager.instance.OpentLevelUI();
        }

        if (gameObject.name == "CloseLevUIButton")
        {
            GameMenuManager.instance.CloseLevUI();
        }

        // A hint costs 10 spheres, read straight from the PlayerPrefs key sphereNum. With 12
        // spheres, 12 - 10 = 2 is not negative, so 10 are deducted and the hint opens; exactly 10
        // also passes; with 9, 9 - 10 = -1, so the else branch opens the ad offer in the shop
        // instead.
        if (gameObject.name == "TipsButton")
        {
            if (PlayerPrefs.GetInt("sphereNum") - 10 >= 0)
            {
                Business.instance.AddSphereNum(-10);
                MyGameManager.instance.PlayChangSphere("reduce", -10);
                // Shows every child of Tip, then in GameUI hides all children except CloseTip and
                // TipName, which are switched on; the CloseTip block undoes both loops. Tip and
                // GameUI must be active for GameObject.Find to return them.
                foreach (Transform item in GameObject.Find("Tip").transform)
                {
                    item.gameObject.SetActive(true);
                }
                foreach (Transform item in GameObject.Find("GameUI").transform)
                {
                    if (item.gameObject.name != "CloseTip" && item.gameObject.name != "TipName")
                    {
                        item.gameObject.SetActive(false);
                    }
                    else
                    {
                        item.gameObject.SetActive(true);
                    }
                }
                // TipName can only be found by name here because the loop above has just activated
                // it.
                GameObject.Find("TipName").GetComponent<Text>().text = "游戏提示";
            }
            else
            {
                #region LockBuyShopGoods
                // With too few spheres the goods panel opens preset to the Tool4 offer. isTool4 is
                // the only item flag left true, so a later BuyGoodsButton press skips every
                // category's item branches and reaches the video-ad request at the end of that
                // handler. This matches the Tool4 branch inside the Goods block.
                isTool1 = false;
                isTool2 = false;
                isTool3 = false;
                isTool4 = true;
                isTool5 = false;
                isTool6 = false;
                GameObject.Find("ShopUI").GetComponent<Animator>().SetTrigger("OpenGoods");
                // LockImage and LockText are reached through Goods with transform.Find because
                // GameObject.Find cannot locate inactive objects, and these may be hidden.
                GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(false);
                GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(false);
                // The preview follows the applied sphere skin 1, 2 or 3; for any other value,
                // including 0 when the key was never written, the preview keeps whatever sprite it
                // already had.
                if (PlayerPrefs.GetInt("sphereSkin") == 1)
                {
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("tool.1_0");
                }
                if (PlayerPrefs.GetInt("sphereSkin") == 2)
                {
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin1_1");
                }
                if (PlayerPrefs.GetInt("sphereSkin") == 3)
                {
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_6");
                }
                // Hiding the button's children removes the price display; the buy states elsewhere
                // show these children together with a GoodsPrice text.
                foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                {
                    item.gameObject.SetActive(false);
                }
                GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "观看广告可以增加10小球哦";
                GameObject.Find("Goods").transform.Find("JumpLevelText").gameObject.SetActive(false);
                GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("guankanshiping");
                // Rewrites LevelName as its prefix, a space and the current level number, so level
                // 7 ends in "7".
                GameObject.Find("GameUI/GameScene/LevelName").GetComponent<Text>().text = "关卡 "+MyGameManager.levelNumb;

                #endregion
            }
        }
        // Reverses the TipsButton layout: CloseTip and TipName are hidden and every other GameUI
        // child is shown, then the Warn animation is cancelled if Warn exists, Tip's children are
        // hidden, and Teach and TeachWorm are deactivated.
        if (gameObject.name == "CloseTip")
        {
            foreach (Transform item in GameObject.Find("GameUI").transform)
            {
                if (item.gameObject.name == "CloseTip" || item.gameObject.name == "TipName")
                {
                    item.gameObject.SetActive(false);
                }
                else
                {
                    item.gameObject.SetActive(true);
                }
            }

            if (GameObject.Find("Warn"))
            {
                GameObject.Find("Warn").GetComponent<Animator>().SetTrigger("WarnCancel");
            }

            foreach (Transform item in GameObject.Find("Tip").transform)
            {
                item.gameObject.SetActive(false);
            }

            // GameObject.Find returns null for a missing or inactive object, so Teach and
            // TeachWorm must both be active here, or SetActive throws a NullReferenceException.
            GameObject.Find("Teach").SetActive(false);
            GameObject.Find("TeachWorm").SetActive(false);

        }

        // The ball drops only once the first teaching is finished. When isTeachSphereDrop is
        // false, the second teaching animation is also stopped; when isFirstTeachFinish is false,
        // the press does nothing.
        if (gameObject.name == "BeginButton")
        {
            if (MyGameManager.isFirstTeachFinish && MyGameManager.isTeachSphereDrop)
            {
                MyGameManager.instance.SphereDrop();
            }
            if (MyGameManager.isFirstTeachFinish && !MyGameManager.isTeachSphereDrop)
            {
                MyGameManager.instance.SphereDrop();
                MyGameManager.instance.StopScendTeachAnim();
            }
        }

        // Any button whose parent is named Level is a level entry. The Small trigger and the black
        // transition start at once, and SelectLevel runs through Invoke 0.5 seconds later to load
        // the scene derived from this button's sibling index.
        if (gameObject.transform.parent.name == "Level")
        {
            GameObject.Find("LevelUI").GetComponent<Animator>().SetTrigger("Small");
            // Stored in a static field because SelectLevel is run by Invoke and takes no
            // arguments.
            GameMenuManager.selectLevel = this.gameObject;
            MyGameManager.instance.PlayBlackScene(MyGameManager.ChangeSceneColor);
            Invoke("SelectLevel", 0.5f);
        }

        // Daily login reward keyed on ConsecutiveLogInNum: 1 gives 20 spheres, 2 gives 25, 3 gives
        // 30 plus 2 jumpLevel, 4 gives 35 plus 4 jumpLevel, 5 gives 35 and sets
        // buyBackGroundSkin2, 6 gives 40 and sets buyConsumeSphere, 7 gives 50 and sets
        // buySphereSkin3. For any other value nothing happens, including the LoginScene Out
        // trigger.
        if (gameObject.name == "LoginRewardBtn")
        {
            if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 1)
            {
                Business.instance.AddSphereNum(20);
                GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("Out");
                MyGameManager.instance.PlayChangSphere("add", 20);
            }
            if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 2)
            {
                Business.instance.AddSphereNum(25);
                GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("Out");
                MyGameManager.instance.PlayChangSphere("add", 25);
            }
            if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 3)
            {
                Business.instance.AddSphereNum(30);
                GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("Out");
                MyGameManager.instance.PlayChangSphere("add", 30);
                PlayerPrefs.SetInt("jumpLevel", PlayerPrefs.GetInt("jumpLevel") + 2);
            }
            if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 4)
            {
                Business.instance.AddSphereNum(35);
                GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("Out");
                MyGameManager.instance.PlayChangSphere("add", 35);
                PlayerPrefs.SetInt("jumpLevel", PlayerPrefs.GetInt("jumpLevel") + 4);
            }
            if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 5)
            {
                Business.instance.AddSphereNum(35);
                GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("Out");
                MyGameManager.instance.PlayChangSphere("add", 35);
                // A buy flag of 1 is the same state a paid purchase leaves, so the shop then shows
                // this background as owned and ready to apply, with no price.
                PlayerPrefs.SetInt("buyBackGroundSkin2", 1);
            }
            if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 6)
            {
                Business.instance.AddSphereNum(40);
                GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("Out");
                MyGameManager.instance.PlayChangSphere("add", 40);
                PlayerPrefs.SetInt("buyConsumeSphere", 1);
            }
            if (PlayerPrefs.GetInt("ConsecutiveLogInNum") == 7)
            {
                Business.instance.AddSphereNum(50);
                GameObject.Find("LoginScene").GetComponent<Animator>().SetTrigger("Out");
                MyGameManager.instance.PlayChangSphere("add", 50);
                PlayerPrefs.SetInt("buySphereSkin3", 1);
            }
        }
        // Each ad request in this class sets exactly one of isDailyReward, isBuySphereWard and
        // isGetFourfoldWard to true, along with isAskforVideoAD, before ShowVideoAD: the daily
        // reward here, the fourfold reward at GetFourfoldRewardADBtn, and the sphere offer for
        // Tool4 in BuyGoodsButton.
        if (gameObject.name == "RewarDoubleBtn")
        {
            ADManager.isDailyReward = true;
            ADManager.isBuySphereWard = false;
            ADManager.isGetFourfoldWard = false;
            ADManager.isAskforVideoAD = true;
            ADManager.instance.ShowVideoAD();
        }

        // RewardNum is read right after Probability returns, and the text shows it with a leading
        // plus sign. OpenChestImage is reached through transform.Find so it can be switched on
        // while hidden. CloseChest hides itself, so this block cannot run again until that object
        // is active once more.
        if (gameObject.name == "CloseChest" && !Business.isGetChest)
        {
            Business.isGetChest = true;
            Debug.Log("打开箱子");
            Business.instance.Probability();
            GameObject.Find("ReachDesChestUI").transform.Find("OpenChestImage").gameObject.SetActive(true);
            GameObject.Find("RewardNum").GetComponent<Text>().text = "+"+Business.RewardNum;
            GameObject.Find("CloseChest").SetActive(false);
            Business.isGetChest = false;
            // On level 1 only the free fourfold button is offered; every other level gets the
            // plain reward button and the ad-backed fourfold button. All three are children of
            // ReachDesChestUI found with transform.Find, so hidden ones can still be switched on.
            if (MyGameManager.levelNumb == 1)
            {
                GameObject.Find("ReachDesChestUI").transform.Find("GetRewardBtn").gameObject.SetActive(false);
                GameObject.Find("ReachDesChestUI").transform.Find("GetFourfoldRewardBtn").gameObject.SetActive(true);
                GameObject.Find("ReachDesChestUI").transform.Find("GetFourfoldRewardADBtn").gameObject.SetActive(false);
            }
            else
            {
                GameObject.Find("ReachDesChestUI").transform.Find("GetRewardBtn").gameObject.SetActive(true);
                GameObject.Find("ReachDesChestUI").transform.Find("GetFourfoldRewardBtn").gameObject.SetActive(false);
                GameObject.Find("ReachDesChestUI").transform.Find("GetFourfoldRewardADBtn").gameObject.SetActive(true);
            }
            MyGameManager.ReachUI.SetTrigger("Stop");

        }

        // isClicked is set before the coroutine starts, so further taps while
        // GetRewardWaitTimeCount runs start nothing more.
        if (gameObject.name == "GetRewardBtn" && !isClicked)
        {
            isClicked = true;
            StartCoroutine(MyGameManager.instance.GetRewardWaitTimeCount());
        }

        // Before the ad plays, the next level number is passed to LevelSystem.SetLevels1: level 12
        // passes 13 and true. The check ends at 64, so level 64 passes 65 and levels above 64 pass
        // nothing.
        if (gameObject.name == "GetFourfoldRewardADBtn")
        {
            if (MyGameManager.levelNumb <= 64)
            {
                LevelSystem.SetLevels1(MyGameManager.levelNumb + 1, true);
            }
            ADManager.isDailyReward = false;
            ADManager.isBuySphereWard = false;
            ADManager.isGetFourfoldWard = true;
            ADManager.isAskforVideoAD = true;
            ADManager.instance.ShowVideoAD();
        }

        // The free variant grants Business.FourfoldRewardNum directly and animates the same
        // amount. It then calls ActiveChallenge once for each entry in Main.m_levelsTime whose ID
        // string equals the level number, for example ID "12" on level 12.
        if (gameObject.name == "GetFourfoldRewardBtn")
        {
            if (MyGameManager.levelNumb <= 64)
            {
                LevelSystem.SetLevels1(MyGameManager.levelNumb + 1, true);
            }
            Business.instance.AddSphereNum(Business.FourfoldRewardNum);
            MyGameManager.instance.PlayChangSphere("add", Business.FourfoldRewardNum);
            foreach (LevelTime levelTime in Main.m_levelsTime)
            {
                if (levelTime.ID == MyGameManager.levelNumb.ToString())
                {
                    if (levelTime.TimeRequest)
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

        // Levels 1, 7, 9, 11, 14, 16, 18, 20, 29 and 40 go to GetRewardWaitEndTeach. Any other
        // level hides the banner and sets isBlack; above 3 it waits with GetRewardWaitInterstAD,
        // otherwise with GetRewardWaitNextLevel, which covers levels 2 and 3.
        if (gameObject.name == "GetTimeReward" && !isClicked)
        {
            isClicked = true;
            if (MyGameManager.levelNumb <= 64)
            {
                // SetLevelsTime1 receives the current level, not the next one as in the fourfold
                // buttons, and only for levels up to 64.
                LevelSystem.SetLevelsTime1(MyGameManager.levelNumb, true);
            }
            if (MyGameManager.levelNumb == 1 || MyGameManager.levelNumb == 9 || MyGameManager.levelNumb == 11 || MyGameManager.levelNumb == 14 || MyGameManager.levelNumb == 16 || MyGameManager.levelNumb == 18 || MyGameManager.levelNumb == 20 || MyGameManager.levelNumb == 40 || MyGameManager.levelNumb == 7 || MyGameManager.levelNumb == 29)
            {
                StartCoroutine(MyGameManager.instance.GetRewardWaitEndTeach());
            }
            else
            {
                ADManager.banner.setVisibility(false);
                MyGameManager.isBlack = true;
                if (MyGameManager.levelNumb > 3)
                {
                    StartCoroutine(MyGameManager.instance.GetRewardWaitInterstAD());
                }
                else
                {
                    StartCoroutine(MyGameManager.instance.GetRewardWaitNextLevel());
                }
            }
        }

        // For the listed teaching levels, ActiveEndTeach runs and isClicked is cleared at once, so
        // the button stays usable. Every other level hides the banner, sets isBlack and loads the
        // next scene with isClicked left set.
        if (gameObject.name == "ReachTeachBtn" && !isClicked)
        {
            isClicked = true;
            if (MyGameManager.levelNumb == 1 || MyGameManager.levelNumb == 9 || MyGameManager.levelNumb == 11 || MyGameManager.levelNumb == 14 || MyGameManager.levelNumb == 16 || MyGameManager.levelNumb == 18 || MyGameManager.levelNumb == 20 || MyGameManager.levelNumb == 7 || MyGameManager.levelNumb == 29)
            {
                MyGameManager.instance.ActiveEndTeach();
                isClicked = false;
            }
            else
            {
                ADManager.banner.setVisibility(false);
                MyGameManager.isBlack = true;
                int adRoll = Random.Range(1, 10);
                if (adRoll > 1 && adRoll == 2)
                {
                    MyGameManager.instance.NextScene();

                }
                else
                {
                    MyGameManager.instance.NextScene();
                }
            }
            
        }

        #region ChallengeChapter
        // The chapter buttons split the children of LevelUI/SeleLevUI/Level into blocks of 20 by
        // sibling index: chapter 1 shows 0–19, chapter 2 shows 20–39, chapter 3 shows 40–59, and
        // every other child is hidden. Together with SelectLevel, the child at index 20 loads
        // build index 22. A child at index 60 or above is hidden by all three.
        if (gameObject.name == "LevelChapter1")
        {
            foreach (Transform item in GameObject.Find("LevelUI/SeleLevUI/Level").transform)
            {
                if (item.GetSiblingIndex() >= 0 && item.GetSiblingIndex() <= 19)
                {
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
            GameObject.Find("LevelUI").GetComponent<Animator>().SetTrigger("Open");
        }

        if (gameObject.name == "LevelChapter2")
        {

            foreach (Transform item in GameObject.Find("LevelUI/SeleLevUI/Level").transform)
            {
                if (item.GetSiblingIndex() > 19 && item.GetSiblingIndex() <= 39)
                {
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
                GameObject.Find("LevelUI").GetComponent<Animator>().SetTrigger("Open");
            }
        }

        if (gameObject.name == "LevelChapter3")
        {
            foreach (Transform item in GameObject.Find("LevelUI/SeleLevUI/Level").transform)
            {
                if (item.GetSiblingIndex() > 39 && item.GetSiblingIndex() <= 59)
                {
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
                GameObject.Find("LevelUI").GetComponent<Animator>().SetTrigger("Open");
            }
        }
        #endregion

        #region ShopUI

        // The shop opens only while the ball is not moving; otherwise the SphereMoving warning is
        // shown. When it opens with no category flag set, Tools becomes the category; otherwise
        // the previous selection is kept.
        if (gameObject.name == "ShopOpenButton")
        {
            if (MyGameManager.isSphereMove == false)
            {
                GameObject.Find("ShopUI").GetComponent<Animator>().SetTrigger("Open");
                if (isSphereSkin == false && isTools == false && isBackGround == false)
                {
                    isSphereSkin = false;
                    isTools = true;
                    isBackGround = false;
                }

            }
            else
            {
                MyGameManager.instance.WarnWindow("SphereMoving");
            }                       
        }
        if (gameObject.name == "ShopCloseButton")
        {
            GameObject.Find("ShopUI").GetComponent<Animator>().SetTrigger("Close");
        }

        

        

        // Choosing a category sets its flag alone and repaints the item slots Tool1–Tool3 with
        // that category's icons. The same three sprite triples are repeated at the top of each
        // category branch in the Goods block, so an icon change has to be made in both places.
        if (gameObject.name == "SphereSkin")
        {
            isSphereSkin = true;
            isTools = false;
            isBackGround = false;
            GameObject.Find("Tool1").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_5");
            GameObject.Find("Tool2").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin1_3");
            GameObject.Find("Tool3").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_2");
        }
        if (gameObject.name == "BackgroundSkin")
        {
            isSphereSkin = false;
            isTools = false;
            isBackGround = true;
            GameObject.Find("Tool1").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_4");
            GameObject.Find("Tool2").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_3");
            GameObject.Find("Tool3").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin1_2");
        }
        if (gameObject.name == "Tools")
        {
            isSphereSkin = false;
            isTools = true;
            isBackGround = false;
            GameObject.Find("Tool1").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_18");
            GameObject.Find("Tool2").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_19");
            GameObject.Find("Tool3").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_20");
        }

        // Runs for any object tagged Goods, including the Tool1–Tool4 slots. It opens the goods
        // panel and first hides JumpLevelText and both lock markers, so the category branches
        // below switch back on only what the chosen item needs. The branch is picked by the static
        // category flags, not by this object, so an item click shows data for whichever category
        // was chosen last.
        if (this.gameObject.tag == "Goods")
        {
            GameObject.Find("ShopUI").GetComponent<Animator>().SetTrigger("OpenGoods");
            GameObject.Find("Goods").transform.Find("JumpLevelText").gameObject.SetActive(false);
            GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(false);
            GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(false);
            if (isTools)
            {
                GameObject.Find("Tool1").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_18");
                GameObject.Find("Tool2").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_19");
                GameObject.Find("Tool3").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_20");
                if (this.gameObject.name == "Tool1")
                {
                    isTool1 = true;
                    isTool2 = false;
                    isTool3 = false;
                    isTool4 = false;
                    isTool5 = false;
                    isTool6 = false;
                    // JumpLevelText is activated through transform.Find first, because the
                    // GameObject.Find on the next line only finds it once it is active.
                    GameObject.Find("Goods").transform.Find("JumpLevelText").gameObject.SetActive(true);
                    GameObject.Find("JumpLevelText").GetComponent<Text>().text = "X"+PlayerPrefs.GetInt("jumpLevel").ToString();
                    // While jumpLevel is above 0, the item shows as owned: price children hidden
                    // and the Shop_5 sprite set. With 0 in stock, the Shop_8 sprite and the price
                    // children are shown with X10, the same 10 spheres BuyGoodsButton deducts.
                    if (PlayerPrefs.GetInt("jumpLevel") > 0)
                    {
                        
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }

                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");

                    }
                    else
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_8");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(true);
                        }
                        SetSkin();
                        GameObject.Find("GoodsPrice").GetComponent<Text>().text = "X10";
                    }
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Tools_0");
                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "使用后可以跳过当前关卡，进入下一关";
                }
                if (this.gameObject.name == "Tool2")
                {
                    isTool1 = false;
                    isTool2 = true;
                    isTool3 = false;
                    isTool4 = false;
                    isTool5 = false;
                    isTool6 = false;
                    // buyConsumeSphere has three display states: 1 shows Shop_5, 2 shows Shop_6,
                    // and any other value, such as 0 when never bought, shows Shop_8 with the
                    // price X100, the same 100 spheres BuyGoodsButton takes.
                    if (PlayerPrefs.GetInt("buyConsumeSphere") == 1)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                    }
                    else if (PlayerPrefs.GetInt("buyConsumeSphere") == 2)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                    }


                    else
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_8");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(true);
                        }
                        SetSkin();
                        GameObject.Find("GoodsPrice").GetComponent<Text>().text = "X100";
                    }

                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "当进行已通过的关卡时不再消耗小球";
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Tools_1");

                }
                if (this.gameObject.name == "Tool3")
                {
                    isTool1 = false;
                    isTool2 = false;
                    isTool3 = true;
                    isTool4 = false;
                    isTool5 = false;
                    isTool6 = false;

                    // Same three-state display as the second tool, keyed on buyConsumeSphereComp
                    // with the price X300. The last branch tests for 0 explicitly, so a value
                    // other than 0, 1 or 2 leaves the button as the previous item left it.
                    if (PlayerPrefs.GetInt("buyConsumeSphereComp") == 1)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }
                    else if (PlayerPrefs.GetInt("buyConsumeSphereComp") == 2)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }
                    else if (PlayerPrefs.GetInt("buyConsumeSphereComp") == 0)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_8");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(true);
                        }
                        SetSkin();
                        GameObject.Find("GoodsPrice").GetComponent<Text>().text = "X300";
                    }
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Tools_2");
                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "所有关卡不再消耗小球";
                }

                // Tool items never lock, so the lock image is hidden and the Button is re-enabled
                // here; otherwise a locked skin shown earlier in the same panel would leave
                // BuyGoodsButton disabled.
                GameObject.Find("BuyGoodsButton").transform.Find("LockImage").gameObject.SetActive(false);
                GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(false);
                GameObject.Find("BuyGoodsButton").GetComponent<Button>().enabled = true;
            }

            // Sphere skins: slot 1 is the default and is never sold, while slots 2 and 3 cost 600
            // and 1000 spheres and are also gated by cupNum.
            if (isSphereSkin)
            {

                GameObject.Find("Tool1").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_5");
                GameObject.Find("Tool2").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin1_3");
                GameObject.Find("Tool3").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_2");

                #region ButtonFuntion
                if (this.gameObject.name == "Tool1")
                {
                    isTool1 = true;
                    isTool2 = false;
                    isTool3 = false;
                    isTool4 = false;
                    isTool5 = false;
                    isTool6 = false;
                    // Skin 1 never shows a price: Shop_6 when sphereSkin is 1, Shop_5 otherwise. A
                    // never-written key reads as 0 through GetInt, which takes the Shop_5 branch.
                    if (PlayerPrefs.GetInt("sphereSkin") != 1)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }
                    if (PlayerPrefs.GetInt("sphereSkin") == 1)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }

                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("tool.1_0");
                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "此为原始小球";
                }
                if (this.gameObject.name == "Tool2")
                {
                    isTool1 = false;
                    isTool2 = true;
                    isTool3 = false;
                    isTool4 = false;
                    isTool5 = false;
                    isTool6 = false;

                    // buySphereSkin2 states: 0 means not bought (Shop_8, children shown, price
                    // X600); non-zero while sphereSkin is not 2 means owned but not applied
                    // (Shop_5); sphereSkin 2 means applied (Shop_6).
                    if (PlayerPrefs.GetInt("buySphereSkin2") == 0)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_8");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(true);
                        }
                        GameObject.Find("GoodsPrice").GetComponent<Text>().text = "X600";
                    }
                    else if (PlayerPrefs.GetInt("buySphereSkin2") != 0 && PlayerPrefs.GetInt("sphereSkin") != 2)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                    }
                    else if (PlayerPrefs.GetInt("sphereSkin") == 2)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }

                    // Separately from ownership, the item is locked until cupNum reaches 20: below
                    // that the Button component is disabled so presses are ignored, and both lock
                    // images and the lock text are shown. With 19 cups it stays locked; with 20 it
                    // opens. Sphere skin 3 uses 40, and background skins 2 and 3 use 10 and 30.
                    if (PlayerPrefs.GetInt("cupNum") >= 20)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Button>().enabled = true;
                        GameObject.Find("BuyGoodsButton").transform.Find("LockImage").gameObject.SetActive(false);
                        GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(false);
                        GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Button>().enabled = false;
                        GameObject.Find("BuyGoodsButton").transform.Find("LockImage").gameObject.SetActive(true);
                        GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(true);
                        GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(true);
                        // LockText is found by name only because the line above has just activated
                        // it.
                        GameObject.Find("LockText").GetComponent<Text>().text = "拥有20个智力小闪电即可解锁";
                    }
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin1_1");
                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "烽火连天";
                }
                if (this.gameObject.name == "Tool3")
                {
                    isTool1 = false;
                    isTool2 = false;
                    isTool3 = true;
                    isTool4 = false;
                    isTool5 = false;
                    isTool6 = false;

                    if (PlayerPrefs.GetInt("buySphereSkin3") == 0)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_8");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(true);
                        }
                        GameObject.Find("GoodsPrice").GetComponent<Text>().text = "X1000";
                    }
                    else if (PlayerPrefs.GetInt("buySphereSkin3") != 0 && PlayerPrefs.GetInt("sphereSkin") != 3)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                    }
                    else if (PlayerPrefs.GetInt("sphereSkin") == 3)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }

                    if (PlayerPrefs.GetInt("cupNum") >= 40)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Button>().enabled = true;
                        GameObject.Find("BuyGoodsButton").transform.Find("LockImage").gameObject.SetActive(false);
                        GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(false);
                        GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Button>().enabled = false;
                        GameObject.Find("BuyGoodsButton").transform.Find("LockImage").gameObject.SetActive(true);
                        GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(true);
                        GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(true);
                        GameObject.Find("LockText").GetComponent<Text>().text = "拥有40个智力小闪电即可解锁";
                    }
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_6");
                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "电闪雷鸣";
                }
                #endregion
            }
            // Background skins follow the sphere-skin pattern with their own keys: backGroundSkin
            // holds the applied one, and buyBackGroundSkin2 and buyBackGroundSkin3 hold the
            // purchase state, at prices 500 and 800.
            if (isBackGround)
            {
                GameObject.Find("Tool1").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_4");
                GameObject.Find("Tool2").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_3");
                GameObject.Find("Tool3").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin1_2");

                #region ButtonFuntion
                if (this.gameObject.name == "Tool1")
                {
                    isTool1 = true;
                    isTool2 = false;
                    isTool3 = false;
                    isTool4 = false;
                    isTool5 = false;
                    isTool6 = false;
                    if (PlayerPrefs.GetInt("backGroundSkin") != 1)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }
                    if (PlayerPrefs.GetInt("backGroundSkin") == 1)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }

                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_1");
                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "原始背景";
                }
                if (this.gameObject.name == "Tool2")
                {
                    isTool1 = false;
                    isTool2 = true;
                    isTool3 = false;
                    isTool4 = false;
                    isTool5 = false;
                    isTool6 = false;

                    if (PlayerPrefs.GetInt("buyBackGroundSkin2") == 0)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_8");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(true);
                        }
                        GameObject.Find("GoodsPrice").GetComponent<Text>().text = "X500";
                    }
                    else if (PlayerPrefs.GetInt("buyBackGroundSkin2") != 0 && PlayerPrefs.GetInt("backGroundSkin") != 2)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                    }
                    else if (PlayerPrefs.GetInt("backGroundSkin") == 2)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }

                    if (PlayerPrefs.GetInt("cupNum") >= 10)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Button>().enabled = true;
                        GameObject.Find("BuyGoodsButton").transform.Find("LockImage").gameObject.SetActive(false);
                        GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(false);
                        GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Button>().enabled = false;
                        GameObject.Find("BuyGoodsButton").transform.Find("LockImage").gameObject.SetActive(true);
                        GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(true);
                        GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(true);
                        GameObject.Find("LockText").GetComponent<Text>().text = "拥有10个智力小闪电即可解锁";
                    }
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_0");
                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "烽火连天";
                }
                if (this.gameObject.name == "Tool3")
                {
                    isTool1 = false;
                    isTool2 = false;
                    isTool3 = true;
                    isTool4 = false;
                    isTool5 = false;
                    isTool6 = false;

                    if (PlayerPrefs.GetInt("buyBackGroundSkin3") == 0)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_8");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(true);
                        }
                        GameObject.Find("GoodsPrice").GetComponent<Text>().text = "X800";
                    }
                    else if (PlayerPrefs.GetInt("buyBackGroundSkin3") != 0 && PlayerPrefs.GetInt("backGroundSkin") != 3)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                    }
                    else if (PlayerPrefs.GetInt("backGroundSkin") == 3)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                    }


                    if (PlayerPrefs.GetInt("cupNum") >= 30)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Button>().enabled = true;
                        GameObject.Find("BuyGoodsButton").transform.Find("LockImage").gameObject.SetActive(false);
                        GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(false);
                        GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(false);
                    }
                    else
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Button>().enabled = false;
                        GameObject.Find("BuyGoodsButton").transform.Find("LockImage").gameObject.SetActive(true);
                        GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(true);
                        GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(true);
                        GameObject.Find("LockText").GetComponent<Text>().text = "拥有30个智力小闪电即可解锁";
                    }
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin1_0");
                    GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "电闪雷鸣交加";
                }
                #endregion
            }
            #region XinShou
            // Tool4, the ad offer, is handled outside the category checks, so it behaves the same
            // in every category. The preview shows the applied sphere skin, and the price children
            // are hidden.
            if (this.gameObject.name == "Tool4")
            {
                isTool1 = false;
                isTool2 = false;
                isTool3 = false;
                isTool4 = true;
                isTool5 = false;
                isTool6 = false;

                GameObject.Find("Goods").transform.Find("LockImage").gameObject.SetActive(false);
                GameObject.Find("Goods").transform.Find("LockText").gameObject.SetActive(false);
                if (PlayerPrefs.GetInt("sphereSkin") == 1)
                {
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("tool.1_0");
                }
                if (PlayerPrefs.GetInt("sphereSkin") == 2)
                {
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin1_1");
                }
                if (PlayerPrefs.GetInt("sphereSkin") == 3)
                {
                    GameObject.Find("GoodsShow").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_6");
                }
                foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                {
                    item.gameObject.SetActive(false);
                }
                GameObject.Find("GoodsIntroduce").GetComponent<Text>().text = "观看广告可以增加10小球哦";
                GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("guankanshiping");
            }
            #endregion
        }

        if (gameObject.name == "CloseGoodsButton")
        {
            GameObject.Find("ShopUI").GetComponent<Animator>().SetTrigger("CloseGoods");
        }

        // Acts on the item picked by the last Goods click, through the same static flags. Paid
        // items follow one pattern: with enough spheres, the cost is deducted through
        // Business.AddSphereNum with a negative amount, PlayChangSphere shows that amount, and the
        // buy flag is set; otherwise the SphereN animator gets its Play trigger and nothing is
        // spent.
        if (gameObject.name == "BuyGoodsButton")
        {
            if (isTools)
            {
                if (isTool1)
                {

                    // With jumpLevel at 0, a press buys one jump item for 10 spheres and sets the
                    // count to 1; with any stock, a press uses one instead.
                    if (PlayerPrefs.GetInt("jumpLevel") == 0)
                    {
                        if (PlayerPrefs.GetInt("sphereNum") - 10 >= 0)
                        {
                            Business.instance.AddSphereNum(-10);
                            MyGameManager.instance.PlayChangSphere("reduce", -10);
                            PlayerPrefs.SetInt("jumpLevel", 1);
                            foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                            {
                                item.gameObject.SetActive(false);
                            }
                            GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                            GameObject.Find("JumpLevelText").GetComponent<Text>().text = "X" + PlayerPrefs.GetInt("jumpLevel").ToString();
                        }
                        else
                        {
                            GameObject.Find("SphereN").GetComponent<Animator>().SetTrigger("Play");
                        }
                    }
                    else
                    {
                        // A jump item is used only when the active scene's build index is above 2;
                        // at 2 or below, the LevelError warning is shown and nothing is consumed.
                        // Using one decrements jumpLevel (a stock of 3 becomes 2), closes the
                        // shop, sets isUseJump and moves to the next scene.
                        if (SceneManager.GetActiveScene().buildIndex > 2)
                        {

                            if (PlayerPrefs.GetInt("jumpLevel") - 1 >= 0)
                            {
                                PlayerPrefs.SetInt("jumpLevel", PlayerPrefs.GetInt("jumpLevel") - 1);
                                GameObject.Find("JumpLevelText").GetComponent<Text>().text = "X" + PlayerPrefs.GetInt("jumpLevel").ToString();
                                GameObject.Find("ShopUI").GetComponent<Animator>().SetTrigger("Close");
                                ADManager.banner.setVisibility(false);
                                MyGameManager.isBlack = true;
                                int adRoll = Random.Range(1, 10);
                                MyGameManager.isUseJump = true;
                                MyGameManager.instance.NextScene();

                            }
                        }
                        else
                        {
                            MyGameManager.instance.WarnWindow("LevelError");
                        }
                    }
                }
                else if (isTool2)
                {

                    // The purchase costs 100 spheres and writes buyConsumeSphere 1; the following
                    // block moves that flag to 2 and sets consumeSphere to 1, which the Goods
                    // panel shows as Shop_6.
                    if (PlayerPrefs.GetInt("buyConsumeSphere") == 0)
                    {
                        if (PlayerPrefs.GetInt("sphereNum") - 100 >= 0)
                        {
                            Business.instance.AddSphereNum(-100);
                            MyGameManager.instance.PlayChangSphere("reduce", -100);
                            PlayerPrefs.SetInt("buyConsumeSphere", 1);
                            foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                            {
                                item.gameObject.SetActive(false);
                            }
                            GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                        }
                        else
                        {
                            GameObject.Find("SphereN").GetComponent<Animator>().SetTrigger("Play");
                        }
                    }

                    if (PlayerPrefs.GetInt("buyConsumeSphere") == 1)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        PlayerPrefs.SetInt("buyConsumeSphere", 2);
                        PlayerPrefs.SetInt("consumeSphere", 1);
                    }
                }
                else if (isTool3)
                {
                    // Same flow as the second tool at a cost of 300, writing buyConsumeSphereComp
                    // and then consumeSphereCop.
                    if (PlayerPrefs.GetInt("buyConsumeSphereComp") == 0)
                    {
                        if (PlayerPrefs.GetInt("sphereNum") - 300 >= 0)
                        {
                            Business.instance.AddSphereNum(-300);
                            MyGameManager.instance.PlayChangSphere("reduce", -300);
                            PlayerPrefs.SetInt("buyConsumeSphereComp", 1);
                            foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                            {
                                item.gameObject.SetActive(false);
                            }
                            GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                        }
                        else
                        {
                            GameObject.Find("SphereN").GetComponent<Animator>().SetTrigger("Play");
                        }
                    }

                    if (PlayerPrefs.GetInt("buyConsumeSphereComp") == 1)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        PlayerPrefs.SetInt("buyConsumeSphereComp", 2);
                        PlayerPrefs.SetInt("consumeSphereCop", 1);
                    }
                }
            }

            // A sphere skin that is not owned takes two presses: the first spends the price and
            // sets the buy flag to 1 (Shop_5), the second, matched by the else if, sets the flag
            // to 2, stores the skin number in sphereSkin and calls SetSkin. With 650 spheres,
            // pressing skin 2 leaves 50 spheres and flag 1, and a second press applies it.
            // Pressing the applied skin does nothing.
            if (isSphereSkin)
            {
                #region ButtonFuntion
                if (isTool1)
                {
                    // Skin 1 is free, so it is applied directly whenever it is not already the
                    // current skin.
                    if (PlayerPrefs.GetInt("sphereSkin") != 1)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        PlayerPrefs.SetInt("sphereSkin", 1);
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        SetSkin();
                    }
                }
                else if (isTool2)
                {

                    if (PlayerPrefs.GetInt("buySphereSkin2") == 0)
                    {
                        if (PlayerPrefs.GetInt("sphereNum") - 600 >= 0)
                        {
                            Business.instance.AddSphereNum(-600);
                            MyGameManager.instance.PlayChangSphere("reduce", -600);
                            PlayerPrefs.SetInt("buySphereSkin2", 1);
                            foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                            {
                                item.gameObject.SetActive(false);
                            }
                            GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                        }
                        else
                        {
                            GameObject.Find("SphereN").GetComponent<Animator>().SetTrigger("Play");
                        }
                    }
                    else if (PlayerPrefs.GetInt("buySphereSkin2") != 0 && PlayerPrefs.GetInt("sphereSkin") != 2)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        PlayerPrefs.SetInt("buySphereSkin2", 2);
                        // sphereSkin is written before SetSkin, which reads that key to pick the
                        // sprite.
                        PlayerPrefs.SetInt("sphereSkin", 2);
                        SetSkin();
                    }
                }
                else if (isTool3)
                {

                    if (PlayerPrefs.GetInt("buySphereSkin3") == 0)
                    {
                        if (PlayerPrefs.GetInt("sphereNum") - 1000 >= 0)
                        {
                            Business.instance.AddSphereNum(-1000);
                            MyGameManager.instance.PlayChangSphere("reduce", -1000);
                            PlayerPrefs.SetInt("buySphereSkin3", 1);
                            foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                            {
                                item.gameObject.SetActive(false);
                            }
                            GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                        }
                        else
                        {
                            GameObject.Find("SphereN").GetComponent<Animator>().SetTrigger("Play");
                        }
                    }
                    else if (PlayerPrefs.GetInt("buySphereSkin3") != 0 && PlayerPrefs.GetInt("sphereSkin") != 3)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        PlayerPrefs.SetInt("buySphereSkin3", 2);
                        PlayerPrefs.SetInt("sphereSkin", 3);
                        SetSkin();
                    }
                }
                #endregion
            }
            if (isBackGround)
            {
                #region ButtonFuntion

                // Background 1 is applied by setting the 太空背景 sprite directly, not through
                // SetSkin; backgrounds 2 and 3 follow the two-press buy-then-apply flow of sphere
                // skins.
                if (isTool1)
                {
                    if (PlayerPrefs.GetInt("backGroundSkin") != 1)
                    {
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        PlayerPrefs.SetInt("backGroundSkin", 1);
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("太空背景").GetComponent<SpriteRenderer>().sprite = spriteAtlas.GetSprite("Skin_1");

                    }
                }
                else if (isTool2)
                {
                    if (PlayerPrefs.GetInt("buyBackGroundSkin2") == 0)
                    {
                        if (PlayerPrefs.GetInt("sphereNum") - 500 >= 0)
                        {
                            Business.instance.AddSphereNum(-500);
                            MyGameManager.instance.PlayChangSphere("reduce", -500);
                            PlayerPrefs.SetInt("buyBackGroundSkin2", 1);
                            foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                            {
                                item.gameObject.SetActive(false);
                            }
                            GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                        }
                        else
                        {
                            GameObject.Find("SphereN").GetComponent<Animator>().SetTrigger("Play");
                        }

                    }
                    else if (PlayerPrefs.GetInt("buyBackGroundSkin2") != 0 && PlayerPrefs.GetInt("backGroundSkin") != 2)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        PlayerPrefs.SetInt("buyBackGroundSkin2", 2);
                        PlayerPrefs.SetInt("backGroundSkin", 2);
                        SetSkin();
                    }
                }
                else if (isTool3)
                {
                    if (PlayerPrefs.GetInt("buyBackGroundSkin3") == 0)
                    {
                        if (PlayerPrefs.GetInt("sphereNum") - 800 >= 0)
                        {
                            Business.instance.AddSphereNum(-800);
                            MyGameManager.instance.PlayChangSphere("reduce", -800);
                            PlayerPrefs.SetInt("buyBackGroundSkin3", 1);
                            foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                            {
                                item.gameObject.SetActive(false);
                            }
                            GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_5");
                        }
                        else
                        {
                            GameObject.Find("SphereN").GetComponent<Animator>().SetTrigger("Play");
                        }
                    }
                    else if (PlayerPrefs.GetInt("buyBackGroundSkin3") != 0 && PlayerPrefs.GetInt("backGroundSkin") != 3)
                    {
                        foreach (Transform item in GameObject.Find("BuyGoodsButton").transform)
                        {
                            item.gameObject.SetActive(false);
                        }
                        GameObject.Find("BuyGoodsButton").GetComponent<Image>().sprite = spriteAtlas.GetSprite("Shop_6");
                        PlayerPrefs.SetInt("buyBackGroundSkin3", 2);
                        PlayerPrefs.SetInt("backGroundSkin", 3);
                        SetSkin();
                    }
                }
                #endregion
            }
            // Runs in any category, because isTool4 is tested apart from the category flags; the
            // item branches above do nothing in that case, since this class clears isTool1–isTool3
            // whenever it sets isTool4.
            if (isTool4)
            {
                ADManager.isDailyReward = false;
                ADManager.isBuySphereWard = true;
                ADManager.isGetFourfoldWard = false;
                ADManager.isAskforVideoAD = true;
                ADManager.instance.ShowVideoAD();
            }
        }
        #endregion
        // A button named exactly Button adds 1000 spheres and 10 cups through Business on every
        // press.
        if (gameObject.name == "Button")
        {
            Business.instance.AddSphereNum(1000);
            Business.instance.AddCupNum(10);
        }
      
    }
    /// <summary>
    /// Run by Invoke half a second after a level button is pressed. The stored button's sibling
    /// index under Level plus 2 is the build index: index 0 loads scene 2, and index 19 loads scene
    /// 21. CloseLevUI runs before the load replaces the scene.
    /// </summary>
    public void SelectLevel()
    {
        GameMenuManager.instance.CloseLevUI();
        SceneManager.LoadScene(GameMenuManager.selectLevel.transform.GetSiblingIndex() + 2);
    }

    /// <summary>
    /// Applies the stored sphere skin to the Sphere renderer and to every object tagged SphereSkin,
    /// each of which needs an Image, then applies the stored background to 太空背景. Sphere and 太空背景
    /// must be active in the current scene, since GameObject.Find would otherwise return null.
    /// </summary>
    public void SetSkin()
    {
        GameObject[] image = GameObject.FindGameObjectsWithTag("SphereSkin");
        // A missing key counts as skin 1; HasKey is needed because GetInt returns 0 for a missing
        // key, which matches none of the numbered skins. A stored value outside 1–3 changes
        // nothing.
        if (!PlayerPrefs.HasKey("sphereSkin") || PlayerPrefs.GetInt("sphereSkin") == 1)
        {
            GameObject.Find("Sphere").GetComponent<SpriteRenderer>().sprite = spriteAtlas.GetSprite("tool.1_0");
            for (int i = 0; i < image.Length; i++)
            {
                image[i].GetComponent<Image>().sprite = spriteAtlas.GetSprite("tool.1_0");
            }
        }
        if (PlayerPrefs.GetInt("sphereSkin") == 2)
        {
            GameObject.Find("Sphere").GetComponent<SpriteRenderer>().sprite = spriteAtlas.GetSprite("Skin1_1");
            for (int i = 0; i < image.Length; i++)
            {
                image[i].GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin1_1");
            }
        }
        if (PlayerPrefs.GetInt("sphereSkin") == 3)
        {
            GameObject.Find("Sphere").GetComponent<SpriteRenderer>().sprite = spriteAtlas.GetSprite("Skin_6");
            for (int i = 0; i < image.Length; i++)
            {
                image[i].GetComponent<Image>().sprite = spriteAtlas.GetSprite("Skin_6");
            }
        }
        // Backgrounds use the same default: no backGroundSkin key means background 1.
        if (!PlayerPrefs.HasKey("backGroundSkin") || PlayerPrefs.GetInt("backGroundSkin") == 1)
        {
            GameObject.Find("太空背景").GetComponent<SpriteRenderer>().sprite = spriteAtlas.GetSprite("Skin_1");
        }
        if (PlayerPrefs.GetInt("backGroundSkin") == 2)
        {
            GameObject.Find("太空背景").GetComponent<SpriteRenderer>().sprite = spriteAtlas.GetSprite("Skin_0");
        }
        if (PlayerPrefs.GetInt("backGroundSkin") == 3)
        {
            GameObject.Find("太空背景").GetComponent<SpriteRenderer>().sprite = spriteAtlas.GetSprite("Skin1_0");
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Runs only while both Tip and SphereGoodsImage are active, and only for a button that
        // found the Warn animator at Start. It reads layer 0 of that animator.
        if (warnAnimator && GameObject.Find("Tip") && GameObject.Find("SphereGoodsImage"))
        {

            // The integer part of normalizedTime counts completed plays of the layer-0 state, so
            // 1.0 or more means the current Warn state has run through at least once. The two
            // tests are complementary, so isPlayed is rewritten on every polled frame.
            AnimatorStateInfo info = warnAnimator.GetCurrentAnimatorStateInfo(0);
            if (info.normalizedTime >= 1.0)
            {
                isPlayed = true;
            }
            if (info.normalizedTime < 1.0)
            {
                isPlayed = false;
            }
        }
    }

}
