/*
 * Plays levels reached from the menu and checks the chest and time rewards, the result buttons,
 * hints, the shop, and the ad calls with their callbacks. Goal starts the ball, fires the goal
 * trigger and waits for the result panel; runs on level 1 drag OneBox before it. Separate-process
 * runs cover whole paths. LiveGame runs let a test set PlayerPrefs or the static ad flags
 * mid-game, including HbCUnity.adsFail to make ads fail. Ad calls and callbacks are checked by
 * their order in the printed output.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Android;
using Xunit;

/// <summary>
/// Results, rewards, shop, hints and ads in play, from levels reached through the menu.
/// </summary>
public class ResultShopTests
{
    /// <summary>
    /// The 1.4 s wait leaves time for the result panel to appear after the ball enters the
    /// destination.
    /// </summary>
    const string Goal = "click BeginButton\nenter Destination Sphere\nwait 1.4\n";

    /// <summary>
    /// A data folder where the level's time reward is already taken, so the result panel shows
    /// its next and repeat buttons.
    /// </summary>
    static string TimeRewardTaken(int level)
    {
        // All 60 levels are written, and only the given level has TimeRequest="1"; every other
        // level keeps 0.
        string data = PlayerRun.NewData();
        string xml = "<Levels>";
        for (int i = 1; i <= 60; i++)
        {
            xml += "<Level id=\"" + i + "\" name=\"" + i + "\" TimeRequest=\"" + (i == level ? 1 : 0) + "\"/>";
        }
        File.WriteAllText(Path.Combine(data, "LevelTime.xml"), xml + "</Levels>");
        return data;
    }

    /// <summary>
    /// Splitting on text gives one more piece than there are matches: "aXbX" split on "X" gives
    /// three pieces, so the count is two.
    /// </summary>
    static int Count(string output, string text)
    {
        return output.Split(text).Length - 1;
    }

    [Fact]
    public void TheChestRollsAndTheRewardUnlocksTheNextLevelAndAddsTheBalls()
    {
        string data = PlayerRun.NewData();
        // Level 51 is reached through the unlock cheat from a new folder, and the same folder is
        // read afterwards for the saved unlock.
        string output = PlayerRun.Run(PlayerRun.ToLevel(51) + Goal + "show ReachDesChestUI\nclick CloseChest\nshow RewardNum\nshow GetFourfoldRewardBtn\n"
            + "click GetRewardBtn\nwait 1.1\npref sphereNum\nshow ReachDesTimeUI", data);
        Assert.Contains("active=True", PlayerRun.Line(output, "ReachDesChestUI"));
        // The RewardNum line holds text="N", so the part between the first pair of quotes is the
        // roll.
        int roll = int.Parse(PlayerRun.Line(output, "RewardNum").Split('"')[1]);
        Assert.InRange(roll, 1, 4);
        // Past level 1 the free fourfold button is hidden; the later case uses the video button
        // instead.
        Assert.Contains("active=False", PlayerRun.Line(output, "GetFourfoldRewardBtn"));
        // The plain reward adds the roll once: a roll of 3 gives sphereNum=7.
        Assert.Equal("sphereNum=" + (4 + roll), PlayerRun.Line(output, "sphereNum"));
        Assert.Contains("active=True", PlayerRun.Line(output, "ReachDesTimeUI"));
        Assert.Contains("id=\"52\" name=\"52\" unlock=\"1\"", File.ReadAllText(Path.Combine(data, "Level.xml")));
    }

    [Fact]
    public void TheFourfoldRewardIsFreeOnLevelOneAndAVideoLater()
    {
        // On level 1 the free fourfold button hides the plain one and adds four times the roll: a
        // roll of 2 gives sphereNum=12.
        string first = PlayerRun.Run(PlayerRun.ToLevel(1) + "drag OneBox 300 200\n" + Goal + "click CloseChest\nshow RewardNum\nshow GetRewardBtn\n"
            + "click GetFourfoldRewardBtn\npref sphereNum\nshow ReachDesTimeUI");
        int roll = int.Parse(PlayerRun.Line(first, "RewardNum").Split('"')[1]);
        Assert.Contains("active=False", PlayerRun.Line(first, "GetRewardBtn"));
        Assert.Equal("sphereNum=" + (4 + 4 * roll), PlayerRun.Line(first, "sphereNum"));
        Assert.Contains("active=True", PlayerRun.Line(first, "ReachDesTimeUI"));

        // Level 51 offers the fourfold reward through a video; the 0.1 s wait lets its reward
        // land.
        string later = PlayerRun.Run(PlayerRun.ToLevel(51) + Goal + "click CloseChest\nshow RewardNum\nclick GetFourfoldRewardADBtn\nwait 0.1\npref sphereNum\nshow ReachDesTimeUI");
        roll = int.Parse(PlayerRun.Line(later, "RewardNum").Split('"')[1]);
        Assert.Contains("HbCUnity.showVideo(activity, YOUR_VIDEO_AD_ID)", later);
        Assert.Equal("sphereNum=" + (4 + 4 * roll), PlayerRun.Line(later, "sphereNum"));
        Assert.Contains("active=True", PlayerRun.Line(later, "ReachDesTimeUI"));
    }

    [Fact]
    public void TheChestRollIsOneToFourAndFourfoldIsFourTimesIt()
    {
        // Runs in-process without the menu: a Business component on a new object is drawn 400
        // times. The static RewardNum and FourfoldRewardNum are read after each draw, and every
        // value from 1 to 4 must appear at least once.
        Host.Reset();
        Business business = new GameObject("business").AddComponent<Business>();
        bool[] seen = new bool[5];
        for (int i = 0; i < 400; i++)
        {
            business.Probability();
            Assert.InRange(Business.RewardNum, 1, 4);
            Assert.Equal(4 * Business.RewardNum, Business.FourfoldRewardNum);
            seen[Business.RewardNum] = true;
        }
        Assert.True(seen[1] && seen[2] && seen[3] && seen[4]);
    }

    [Fact]
    public void AVideoRewardNeedsExactlyOneFlag()
    {
        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToLevel(51) + Goal + "click CloseChest");
        // Each tuple sets the three static flags and gives the balls one direct onAdReward call
        // should add. The buy flag alone adds 10, the fourfold flag alone adds four times the
        // roll, and no flag or any two flags add nothing. The array is built after the chest was
        // closed, so Business.RewardNum holds that chest's roll.
        foreach ((bool buy, bool daily, bool fourfold, int added) in new[] { (false, false, false, 0), (true, false, false, 10), (true, true, false, 0), (true, false, true, 0), (false, true, true, 0), (false, false, true, 4 * Business.RewardNum) })
        {
            ADManager.isBuySphereWard = buy;
            ADManager.isDailyReward = daily;
            ADManager.isGetFourfoldWard = fourfold;
            int before = PlayerPrefs.GetInt("sphereNum");
            new AdVideoListener().onAdReward();
            Assert.Equal(before + added, PlayerPrefs.GetInt("sphereNum"));
        }
    }

    [Fact]
    public void TheTimeRewardTakesTheCupThenTeachesOrLoadsTheNextLevel()
    {
        string data = PlayerRun.NewData();
        // On level 1, after the fourfold reward, GetTimeReward is offered. It takes one cup, shown
        // as +1, and saves TimeRequest 1 for the level. After 1.1 s it opens the teaching panel
        // instead of moving on.
        string teach = PlayerRun.Run(PlayerRun.ToLevel(1) + "drag OneBox 300 200\n" + Goal + "click CloseChest\nclick GetFourfoldRewardBtn\nshow GetTimeReward\n"
            + "click GetTimeReward\npref cupNum\nshow PowerChangeNum\nwait 1.1\nshow ReachDesTeachUI\nshow EndText", data);
        Assert.Contains("active=True", PlayerRun.Line(teach, "GetTimeReward"));
        Assert.Equal("cupNum=1", PlayerRun.Line(teach, "cupNum"));
        Assert.Contains("text=\"+1\"", PlayerRun.Line(teach, "PowerChangeNum"));
        Assert.Contains("active=True", PlayerRun.Line(teach, "ReachDesTeachUI"));
        Assert.Contains("id=\"1\" name=\"1\" TimeRequest=\"1\"", File.ReadAllText(Path.Combine(data, "LevelTime.xml")));

        // Level 2 loads the next scene after 1.6 s with no interstitial. Level 4, below, shows one
        // and lands in level 5.
        string early = PlayerRun.Run(PlayerRun.ToLevel(2) + Goal + "show ReachDesTimeUI\nclick GetTimeReward\nwait 1.6");
        Assert.Contains("active=True", PlayerRun.Line(early, "ReachDesTimeUI"));
        Assert.Contains("Scene loaded: 4", early);
        Assert.DoesNotContain("showInsert", early);

        string later = PlayerRun.Run(PlayerRun.ToLevel(4) + Goal + "click GetTimeReward\nwait 1.5\nshow LevelName");
        Assert.Contains("HbCUnity.showInsert(activity, YOUR_INTERSTITIAL_AD_ID)", later);
        Assert.Contains("text=\"关卡 5\"", PlayerRun.Line(later, "LevelName"));
    }

    [Fact]
    public void ASlowFinishFailsTheChallenge()
    {
        // Waiting 9 s before reaching the goal on level 2 fails the time challenge, so the cup
        // button is hidden.
        string output = PlayerRun.Run(PlayerRun.ToLevel(2) + "wait 9\n" + Goal + "show ChallengeFail\nshow GetTimeReward\nshow RewardTime");
        Assert.Contains("active=True", PlayerRun.Line(output, "ChallengeFail"));
        Assert.Contains("active=False", PlayerRun.Line(output, "GetTimeReward"));
        Assert.Contains("9s内过关", PlayerRun.Line(output, "RewardTime"));
    }

    [Fact]
    public void NextReplayAndMenuButtonsLoadTheirScenes()
    {
        // Level 3's time reward is taken in this data, so its result panel has the repeat button.
        // Level 2 is failed on time and ReachTeachBtn goes to level 3; repeat, replay and return
        // to menu then each run from level 3. After the return, the level is still loaded 0.4 s
        // later and the menu shows 0.2 s after that.
        string output = PlayerRun.Run(PlayerRun.ToLevel(2) + "wait 9\n" + Goal + "click ReachTeachBtn\nwait 0.6\nshow LevelName\n" + Goal
            + "click ReachDesTimeUI/BtnTwo/RepeatButton\nshow LevelName\nclick ReplayButton\nshow LevelName\nclick ReturnMenuButton\nwait 0.4\nshow LevelName\nwait 0.2\nshow StartGamBtn", TimeRewardTaken(3));
        string[] names = PlayerRun.Lines(output, "LevelName");
        Assert.Contains("text=\"关卡 3\"", names[0]);
        Assert.Contains("text=\"关卡 3\"", names[1]);
        Assert.Contains("text=\"关卡 3\"", names[2]);
        Assert.Contains("text=\"关卡 3\"", names[3]);
        // The level load line must appear exactly three times in this run.
        Assert.Equal(3, Count(output, "Scene loaded: 4"));
        Assert.Contains("StartGamBtn: active=True", output);

        // Level 1's teaching panel continues into level 2.
        string teach = PlayerRun.Run(PlayerRun.ToLevel(1) + "drag OneBox 300 200\n" + Goal + "click CloseChest\nclick GetFourfoldRewardBtn\nclick GetTimeReward\nwait 1.1\nshow ReachDesTeachUI\nclick ContinueButton\nwait 0.6\nshow LevelName");
        Assert.Contains("active=True", PlayerRun.Line(teach, "ReachDesTeachUI"));
        Assert.Contains("text=\"关卡 2\"", PlayerRun.Line(teach, "LevelName"));
    }

    [Fact]
    public void AHintCostsTenBallsAndCloseTipRestoresTheLevel()
    {
        // 15 balls are saved; the hint takes 10, leaving 5.
        string data = PlayerRun.NewData("sphereNum=15\n");
        string output = PlayerRun.Run(PlayerRun.ToLevel(2) + "click TipsButton\npref sphereNum\nshow TipContent\nshow GameScene\nshow CloseTip\nshow TipName\n"
            + "click CloseTip\nshow GameScene\nshow CloseTip\nshow Teach\nshow TipContent", data);
        Assert.Equal("sphereNum=5", PlayerRun.Line(output, "sphereNum"));
        // Lines keeps both readings of each path, from before and after closing the tip, in order.
        string[] scene = PlayerRun.Lines(output, "GameScene");
        string[] close = PlayerRun.Lines(output, "CloseTip");
        string[] tip = PlayerRun.Lines(output, "TipContent");
        Assert.Contains("active=True", tip[0]);
        Assert.Contains("active=False", scene[0]);
        Assert.Contains("active=True", close[0]);
        Assert.Contains("text=\"游戏提示\"", PlayerRun.Line(output, "TipName"));
        // Closing the tip brings the scene back and hides the close button, the teaching hint and
        // the tip.
        Assert.Contains("active=True", scene[1]);
        Assert.Contains("active=False", close[1]);
        Assert.Contains("active=False", PlayerRun.Line(output, "Teach"));
        Assert.Contains("active=False", tip[1]);
    }

    [Fact]
    public void WithFewerThanTenBallsTheHintOpensTheAdItem()
    {
        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToLevel(2));
        PlayerPrefs.SetInt("sphereNum", 9);
        PlayerPrefs.SetInt("jumpLevel", 1);
        // The skip item picked before does not stay picked beside the ad item.
        string output = game.Do("click ShopOpenButton\nclick Tool1\nclick CloseGoodsButton\nclick ShopCloseButton\n"
            + "click TipsButton\nshow ShopUI\nshow BuyGoodsButton\nshow TipContent\nclick BuyGoodsButton\nwait 0.1");
        // With 9 balls the hint opens the shop on the ad item instead of showing a tip.
        Assert.Contains("state=OpenGoods", PlayerRun.Line(output, "ShopUI"));
        Assert.Contains("sprite=guankanshiping", PlayerRun.Line(output, "BuyGoodsButton"));
        Assert.Contains("active=False", PlayerRun.Line(output, "TipContent"));
        // The video then adds 10 balls, taking 9 to 19, and the saved skip stays at 1, so the
        // purchase went to the ad item.
        Assert.Equal(19, PlayerPrefs.GetInt("sphereNum"));
        Assert.Equal(1, PlayerPrefs.GetInt("jumpLevel"));
    }

    [Fact]
    public void TheShopOpensUnlessTheBallMovesAndTabsSetTheTiles()
    {
        // Tool1's sprite follows the selected tab. After BeginButton the shop stays closed and a
        // warning shows.
        string output = PlayerRun.Run(PlayerRun.ToLevel(2) + "click ShopOpenButton\nshow ShopUI\nclick SphereSkin\nshow Tool1\nclick BackgroundSkin\nshow Tool1\nclick Tools\nshow Tool1\n"
            + "click ShopCloseButton\nclick BeginButton\nclick ShopOpenButton\nshow ShopUI\nshow Warn");
        string[] shop = PlayerRun.Lines(output, "ShopUI");
        string[] tiles = PlayerRun.Lines(output, "Tool1");
        Assert.Contains("state=Open", shop[0]);
        Assert.Contains("sprite=Skin_5", tiles[0]);
        Assert.Contains("sprite=Skin_4", tiles[1]);
        Assert.Contains("sprite=Shop_18", tiles[2]);
        Assert.Contains("state=Close", shop[1]);
        Assert.Contains("小球未在初始位置", PlayerRun.Line(output, "Warn"));
    }

    [Fact]
    public void ShopItemsShowTheirStateAndTheSkinCupLocks()
    {
        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToLevel(2) + "click ShopOpenButton");
        // Each buyConsumeSphere state gives its own button sprite; the X100 price shows only at
        // state 0.
        foreach ((int state, string sprite) in new[] { (0, "Shop_8"), (1, "Shop_5"), (2, "Shop_6") })
        {
            PlayerPrefs.SetInt("buyConsumeSphere", state);
            // The Tools tab and Tool2 are clicked again each round, so the item is redrawn with
            // the newly set state.
            string output = game.Do("click Tools\nclick Tool2\nshow BuyGoodsButton\nshow GoodsPrice");
            Assert.Contains("sprite=" + sprite, PlayerRun.Line(output, "BuyGoodsButton"));
            Assert.Contains(state == 0 ? "text=\"X100\"" : "active=False", PlayerRun.Line(output, "GoodsPrice"));
        }
        // Sphere skin 2 needs 20 cups and skin 3 needs 40; one cup below each threshold leaves the
        // skin locked.
        foreach ((string tool, int cups, bool locked) in new[] { ("Tool2", 19, true), ("Tool2", 20, false), ("Tool3", 39, true), ("Tool3", 40, false) })
        {
            PlayerPrefs.SetInt("cupNum", cups);
            string output = game.Do("click SphereSkin\nclick " + tool + "\nshow BuyGoodsButton\nshow LockText");
            Assert.Contains("button=" + (locked ? "disabled" : "enabled"), PlayerRun.Line(output, "BuyGoodsButton"));
            Assert.Contains("active=" + locked, PlayerRun.Line(output, "LockText"));
        }
    }

    [Fact]
    public void BuyingSpendsBallsThenEquipsAndAppliesTheSkin()
    {
        // Enough balls and cups are set for every item below, and each purchase is checked by the
        // drop in sphereNum.
        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToLevel(2) + "click ShopOpenButton");
        PlayerPrefs.SetInt("sphereNum", 5000);
        PlayerPrefs.SetInt("cupNum", 40);
        // The skip costs 10 balls and sets jumpLevel to 1.
        game.Do("click Tools\nclick Tool1\nclick BuyGoodsButton");
        Assert.Equal(1, PlayerPrefs.GetInt("jumpLevel"));
        game.Do("click Tool2\nclick BuyGoodsButton\nclick Tool3\nclick BuyGoodsButton");
        Assert.Equal(2, PlayerPrefs.GetInt("buyConsumeSphere"));
        Assert.Equal(1, PlayerPrefs.GetInt("consumeSphere"));
        Assert.Equal(1, PlayerPrefs.GetInt("consumeSphereCop"));
        // The three tools cost 10, 100 and 300, leaving 4590.
        Assert.Equal(5000 - 10 - 100 - 300, PlayerPrefs.GetInt("sphereNum"));
        // The first press buys sphere skin 2 for 600 and leaves the sprite unchanged; the second
        // press equips it.
        string output = game.Do("click SphereSkin\nclick Tool2\nclick BuyGoodsButton\nshow Sphere\nclick BuyGoodsButton\nshow Sphere");
        Assert.Equal(5000 - 410 - 600, PlayerPrefs.GetInt("sphereNum"));
        Assert.Equal(2, PlayerPrefs.GetInt("sphereSkin"));
        string[] sphere = PlayerRun.Lines(output, "Sphere");
        Assert.Contains("sprite=tool.1_0", sphere[0]);
        Assert.Contains("sprite=Skin1_1", sphere[1]);
        // Background skin 3 costs 800, and the second press puts its sprite on the background
        // object.
        output = game.Do("click BackgroundSkin\nclick Tool3\nclick BuyGoodsButton\nclick BuyGoodsButton\nshow 太空背景");
        Assert.Equal(5000 - 1010 - 800, PlayerPrefs.GetInt("sphereNum"));
        Assert.Contains("sprite=Skin1_0", PlayerRun.Line(output, "太空背景"));

        // With 900 balls, sphere skin 3 is not bought, so its price is above 900. The balls and
        // the flag stay as they were, and SphereN plays.
        PlayerPrefs.SetInt("sphereNum", 900);
        output = game.Do("click SphereSkin\nclick Tool3\nclick BuyGoodsButton\nshow SphereN");
        Assert.Equal(900, PlayerPrefs.GetInt("sphereNum"));
        Assert.Equal(0, PlayerPrefs.GetInt("buySphereSkin3"));
        Assert.Contains("state=Play", PlayerRun.Line(output, "SphereN"));
    }

    [Fact]
    public void TheAdItemsVideoAddsTenBalls()
    {
        // A new folder's 5 balls plus the video's 10 make 15.
        string output = PlayerRun.Run(PlayerRun.ToLevel(2) + "click ShopOpenButton\nclick Tool4\nshow BuyGoodsButton\nclick BuyGoodsButton\nwait 0.1\npref sphereNum");
        Assert.Contains("sprite=guankanshiping", PlayerRun.Line(output, "BuyGoodsButton"));
        Assert.Equal("sphereNum=15", PlayerRun.Line(output, "sphereNum"));
    }

    [Fact]
    public void ASkipLoadsTheNextLevelButNotInLevelOne()
    {
        // On level 1 the first press buys a skip with all 10 balls. The second press only warns,
        // and the skip stays at 1 in both prefs readings.
        string first = PlayerRun.Run(PlayerRun.ToLevel(1) + "click ShopOpenButton\nclick Tool1\nclick BuyGoodsButton\npref jumpLevel\nclick BuyGoodsButton\nshow Warn\npref jumpLevel", PlayerRun.NewData("sphereNum=10\n"));
        Assert.Contains("进入需要跳过的关卡中使用", PlayerRun.Line(first, "Warn"));
        Assert.DoesNotContain("jumpLevel=0", first);
        Assert.Equal(2, Count(first, "jumpLevel=1"));

        // On level 2 a held skip is spent: jumpLevel drops to 0 and level 3 loads within 0.6 s.
        string later = PlayerRun.Run(PlayerRun.ToLevel(2) + "click ShopOpenButton\nclick Tool1\nclick BuyGoodsButton\npref jumpLevel\nwait 0.6\nshow LevelName", PlayerRun.NewData("jumpLevel=1\n"));
        Assert.Equal("jumpLevel=0", PlayerRun.Line(later, "jumpLevel"));
        Assert.Contains("text=\"关卡 3\"", PlayerRun.Line(later, "LevelName"));
    }

    [Fact]
    public void TheBannerShowsOnTheResultPanelAndHidesWhenLeavingIt()
    {
        // Cutting the output at the goal echo drops banner calls made before the level was
        // finished, such as the hide at menu start.
        string output = PlayerRun.Run(PlayerRun.ToLevel(2) + Goal + "click ReachDesTimeUI/BtnTwo/RepeatButton", TimeRewardTaken(2));
        string result = output.Substring(output.IndexOf("> enter Destination Sphere"));
        int shown = result.IndexOf("HbCUnity.visibilityBanner(activity, True)");
        int hidden = result.IndexOf("HbCUnity.visibilityBanner(activity, False)");
        Assert.True(shown > 0 && hidden > shown);
    }

    [Fact]
    public void AFailedVideoWarnsOnlyWhenAskedAndTheNextAskReloads()
    {
        // A failure callback sent while no video was asked for leaves Warn empty. The next request
        // after clicking Tool4 loads a video before showing one, and only one press pays: 5 plus
        // 10 gives 15.
        string silent = PlayerRun.Run(PlayerRun.ToLevel(2) + "send HBCallObj HbCallback \"Video|onAdFailed|no fill\"\nshow Warn\nclick ShopOpenButton\nclick Tool4\nclick BuyGoodsButton\nwait 0.1\nclick BuyGoodsButton\nwait 0.1\npref sphereNum");
        Assert.Contains("text=\"\"", PlayerRun.Line(silent, "Warn"));
        string asks = silent.Substring(silent.IndexOf("> click Tool4"));
        Assert.True(asks.IndexOf("HbCUnity.loadVideo") < asks.IndexOf("HbCUnity.showVideo"));
        Assert.Equal("sphereNum=15", PlayerRun.Line(silent, "sphereNum"));

        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToLevel(2) + "click ShopOpenButton\nclick Tool4");
        // adsFail makes the ad calls fail, so this press shows a warning. The flag is reset before
        // the next two presses.
        HbCUnity.adsFail = true;
        string output = game.Do("click BuyGoodsButton\nwait 0.1\nshow Warn");
        HbCUnity.adsFail = false;
        output += game.Do("click BuyGoodsButton\nwait 0.1\nclick BuyGoodsButton\nwait 0.1");
        Assert.Contains("功能暂未开放或者请检查网络", PlayerRun.Line(output, "Warn"));
        string next = output.Substring(output.IndexOf("> show Warn"));
        // After the warning, a new video is loaded before one is shown, and only 10 balls are
        // added in all.
        Assert.True(next.IndexOf("HbCUnity.loadVideo") < next.IndexOf("HbCUnity.showVideo"));
        Assert.Equal(15, PlayerPrefs.GetInt("sphereNum"));
    }

    [Fact]
    public void ADismissedVideoReloadsAndAnInterstitialEndsInTheNextLevel()
    {
        string video = PlayerRun.Run(PlayerRun.ToLevel(2) + "click ShopOpenButton\nclick Tool4\nclick BuyGoodsButton\nwait 0.1");
        string after = video.Substring(video.IndexOf("HbCUnity.showVideo"));
        // After a video is shown, its dismissed callback comes before a new load.
        Assert.True(after.IndexOf("hb_callback:Video|onAdDismissed|") < after.IndexOf("HbCUnity.loadVideo"));

        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToLevel(4) + Goal);
        // With ads failing, the interstitial after the time reward fails, yet level 5 still loads
        // and GameButton.isClicked is false afterwards.
        HbCUnity.adsFail = true;
        string output = game.Do("click GetTimeReward\nwait 1.5\nshow LevelName");
        Assert.Contains("hb_callback:Interstial|onAdFailed|no fill", output);
        Assert.Contains("text=\"关卡 5\"", PlayerRun.Line(output, "LevelName"));
        Assert.False(GameButton.isClicked);
    }
}
