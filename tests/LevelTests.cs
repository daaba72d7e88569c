/*
 * Drives the game with scripted command text and checks the printed state lines of named objects
 * and the saved prefs. PlayerRun.ToLevel(n) gives the commands that reach level n, and the tests
 * append commands such as show, drag, tap, wait, click, enter, exit, push and hit. PlayerRun.Run
 * returns the whole printed output, and PlayerRun.Line and Lines pull the lines for one name from
 * it. A show of a missing object prints "not found". LiveGame keeps one game across several Do
 * calls, so prefs or transforms changed between calls act on the running level.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Level play and tutorials, in levels reached from the menu.
/// </summary>
public class LevelTests
{
    [Fact]
    public void LevelStartSetsToolsButtonsTutorialNameSkinsAndAnalytics()
    {
        string output = PlayerRun.Run(PlayerRun.ToLevel(1) + "show OneBoxTool\nshow TwoBoxTool\nshow OneBoxCount\nshow TipsButton\nshow BackButton\n"
            + "show EndText\nshow LevelName\nshow Sphere\nshow 太空背景\nshow TeachText\nwait 1\nshow LevelName");
        // Any exception text in the output fails the test, even when every assertion after it
        // would pass.
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("active=True", PlayerRun.Line(output, "OneBoxTool"));
        Assert.Contains("active=False", PlayerRun.Line(output, "TwoBoxTool"));
        Assert.Contains("text=\"x1\"", PlayerRun.Line(output, "OneBoxCount"));
        Assert.Contains("active=False", PlayerRun.Line(output, "TipsButton"));
        Assert.Contains("active=False", PlayerRun.Line(output, "BackButton"));
        Assert.Contains("10个小球", PlayerRun.Line(output, "EndText"));
        Assert.Contains("text=\"关卡 1\"", PlayerRun.Line(output, "LevelName"));
        Assert.Contains("sprite=tool.1_0", PlayerRun.Line(output, "Sphere"));
        Assert.Contains("sprite=Skin_1", PlayerRun.Line(output, "太空背景"));
        Assert.Contains("拖动道具到合适位置", PlayerRun.Line(output, "TeachText"));
        // The analytics call is matched as printed text, so level 1 must log this exact call when
        // it starts.
        Assert.Contains("HbCUnity.startLevel(activity, 1)", output);
    }

    [Fact]
    public void EachLevelGetsItsToolsAndCounts()
    {
        string[] tools = { "OneBox", "TwoBox", "ThreeBox", "BlueWormhole", "YellowWormhole" };
        // shown has one digit per tool in the tools order, 1 for an active button. counts joins
        // the count texts of active non-wormhole tools. For example, level 41 shows OneBox, TwoBox
        // and both wormholes, giving "11011", and its two box counts give "x1x2".
        foreach ((int level, string shown, string counts) in new[] { (8, "10000", "x2"), (12, "01000", "x1"), (41, "11011", "x1x2"), (21, "00011", ""), (30, "00000", ""), (37, "11111", "x2x1x2") })
        {
            string commands = PlayerRun.ToLevel(level);
            foreach (string tool in tools)
            {
                commands += "show " + tool + "Tool\nshow " + tool + "Count\n";
            }
            string output = PlayerRun.Run(commands + "show TipsButton\nshow BackButton");
            string seen = "", numbers = "";
            foreach (string tool in tools)
            {
                bool active = PlayerRun.Line(output, tool + "Tool").Contains("active=True");
                seen += active ? "1" : "0";
                if (active && !tool.EndsWith("Wormhole"))
                {
                    // Splitting on the quote takes the text inside text="…", the count such as x2.
                    numbers += PlayerRun.Line(output, tool + "Count").Split('"')[1];
                }
            }
            Assert.Equal(shown, seen);
            Assert.Equal(counts, numbers);
            Assert.Contains("active=True", PlayerRun.Line(output, "TipsButton"));
            // The back button is expected only from level 10 on, while the tips button shows in
            // every level listed here.
            Assert.Contains("active=" + (level >= 10), PlayerRun.Line(output, "BackButton"));
        }
    }

    [Fact]
    public void ABoxDroppedInTheAreaIsPlacedAndOutsideSnapsBack()
    {
        string output = PlayerRun.Run(PlayerRun.ToLevel(8) + "drag OneBox 750 200\nshow OneBoxCount\nshow OneBox\n"
            + "drag OneBox 300 200\nshow \"BoxOne(Clone)\"\nshow OneBoxCount\ndrag OneBox 650 420\nshow OneBoxCount\nshow OneBox");
        // counts[0] follows the drop at x 750, outside the area, so the count stays x2 and the
        // button is back at (200, 60). counts[1] and counts[2] follow the two placed boxes, and at
        // x0 the button turns grey.
        string[] counts = PlayerRun.Lines(output, "OneBoxCount");
        Assert.Contains("text=\"x2\"", counts[0]);
        Assert.Contains("pos=(200, 60)", PlayerRun.Lines(output, "OneBox")[0]);
        Assert.DoesNotContain("BoxOne(Clone): active=True sprite=BoxOne color=white state= pos=(650", output);
        // The clone is expected at (300, 300), not at the drop point (300, 200).
        Assert.Contains("pos=(300, 300)", PlayerRun.Line(output, "BoxOne(Clone)"));
        Assert.Contains("text=\"x1\"", counts[1]);
        Assert.Contains("text=\"x0\"", counts[2]);
        Assert.Contains("color=grey", PlayerRun.Lines(output, "OneBox")[1]);
    }

    [Fact]
    public void TheDropAreaCheckNeedsEveryCornerInside()
    {
        // The area spans x 100 to 700; a dropped box is 50 wide.
        foreach ((int x, bool inside) in new[] { (125, true), (124, false), (675, true), (676, false) })
        {
            // Half the width is 25, so x 125 puts the left edge at 100 and x 675 puts the right
            // edge at 700; both count as inside, while one unit further out is refused.
            string output = PlayerRun.Run(PlayerRun.ToLevel(8) + "drag OneBox " + x + " 200\nshow OneBoxCount");
            // x1 means one of the two boxes was placed; x2 means the drop was refused.
            Assert.Contains(inside ? "x1" : "x2", PlayerRun.Line(output, "OneBoxCount"));
        }
    }

    [Fact]
    public void WormholesArePlacedOnMarkersAndADropNeedsBothHalves()
    {
        string output = PlayerRun.Run(PlayerRun.ToLevel(37) + "drag BlueWormhole 500 60\ntap 50 550\nwait 0.6\ntap 200 350\nshow \"Wormhole(Clone)\"\n"
            + "wait 0.6\ndrag BlueWormhole 500 60\ntap 200 350\nshow \"Wormhole(Clone)\"\nshow BlueWormhole\nclick BeginButton\nshow Warn\npref sphereNum\n"
            + "wait 0.6\ndrag YellowWormhole 600 60\ntap 600 350\nshow \"Wormhole2(Clone)\"\nshow RoadWormhole\nclick BeginButton\npref sphereNum");
        // The first show, after the drag whose tap missed the marker at (50, 550), expects no
        // clone; the second drag's tap at (200, 350) places it.
        Assert.Contains("Wormhole(Clone) not found", output);
        Assert.Contains("pos=(200, 350)", PlayerRun.Line(output, "Wormhole(Clone)"));
        Assert.Contains("color=grey", PlayerRun.Line(output, "BlueWormhole"));
        Assert.Contains("虫洞未放置完全", PlayerRun.Line(output, "Warn"));
        // With only the blue half placed, Begin warns and keeps sphereNum at 5; after the yellow
        // half is placed, Begin spends one ball, leaving 4.
        Assert.Equal("sphereNum=5", PlayerRun.Line(output, "sphereNum"));
        Assert.Contains("pos=(600, 350)", PlayerRun.Line(output, "Wormhole2(Clone)"));
        Assert.Contains("RoadWormhole not found", output);
        Assert.Contains("sphereNum=4", output);
    }

    [Fact]
    public void ADoubleTapTakesBackAPieceButNotSlowTapsNorWhileTheBallMoves()
    {
        string output = PlayerRun.Run(PlayerRun.ToLevel(37) + "drag OneBox 300 200\nenter GameArea \"BoxOne(Clone)\"\n"
            + "tap 300 300\nwait 0.5\ntap 300 300\nwait 0.5\nshow \"BoxOne(Clone)\"\n"
            + "tap 300 300\ntap 300 300\nwait 0.2\nshow \"BoxOne(Clone)\"\nwait 0.1\nshow \"BoxOne(Clone)\"\nwait 0.1\nshow OneBoxCount\nshow OneBox\n"
            + "wait 0.6\ndrag BlueWormhole 500 60\ntap 200 350\nwait 1\ntap 200 350\ntap 200 350\nshow \"RoadWormhole(Clone)\"\nwait 0.45\nshow \"Wormhole(Clone)\"\nshow \"RoadWormhole(Clone)\"\n"
            + "click BeginButton\ntap 50 550\ntap 50 550\nshow Warn");
        // Three shows follow the box, but only two lines are expected to name it. After the slow
        // taps, 0.5 s apart, the box is still in place; after the quick pair it is in TakeBack;
        // 0.1 s later it is gone, with its count back at x2 and its button white.
        string[] boxes = PlayerRun.Lines(output, "BoxOne(Clone)");
        Assert.Equal(2, boxes.Length);
        Assert.Contains("state=TakeBack", boxes[1]);
        Assert.Contains("BoxOne(Clone) not found", output);
        Assert.Contains("text=\"x2\"", PlayerRun.Line(output, "OneBoxCount"));
        Assert.Contains("color=white", PlayerRun.Line(output, "OneBox"));
        Assert.Contains("Wormhole(Clone) not found", output);
        // A quick double tap on the placed blue half removes it and brings back the road marker at
        // (200, 350); 0.45 s later neither clone is found.
        Assert.Contains("RoadWormhole(Clone) not found", output);
        Assert.Contains("pos=(200, 350)", PlayerRun.Line(output, "RoadWormhole(Clone)"));
        // After Begin, a double tap is expected to print this warning instead of taking anything
        // back.
        Assert.Contains("小球未在初始位置", PlayerRun.Line(output, "Warn"));
    }

    [Fact]
    public void BeginDropsTheBallAndSpendsOneBallUnlessAConsumeItemIsOn()
    {
        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToLevel(51));
        string output = game.Do("click BeginButton\nshow Sphere\nshow OneBox");
        Assert.Contains("velocity=(0, 0)", PlayerRun.Line(output, "Sphere"));
        Assert.Contains("color=grey", PlayerRun.Line(output, "OneBox"));
        // Begin drops the ball at rest, greys the tools and leaves 4 balls.
        Assert.Equal(4, PlayerPrefs.GetInt("sphereNum"));
        // Back returns the ball first, as the back test below shows, so Begin can run again. Each
        // pass clears both flags and sets one: with consumeSphereCop at 1 no ball is spent, and
        // with consumeSphere at 1 one is.
        foreach ((string key, int spent) in new[] { ("consumeSphereCop", 0), ("consumeSphere", 1) })
        {
            game.Do("click BackButton");
            PlayerPrefs.SetInt("consumeSphere", 0);
            PlayerPrefs.SetInt("consumeSphereCop", 0);
            PlayerPrefs.SetInt(key, 1);
            int before = PlayerPrefs.GetInt("sphereNum");
            game.Do("click BeginButton");
            Assert.Equal(before - spent, PlayerPrefs.GetInt("sphereNum"));
        }
    }

    [Fact]
    public void WithNoBallsBeginOpensTheShopOnTheAdItem()
    {
        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToLevel(8));
        PlayerPrefs.SetInt("sphereNum", 0);
        PlayerPrefs.SetInt("jumpLevel", 1);
        // Tool1 is picked and the shop closed first, so the test shows that Begin switches the
        // shop to the ad item rather than reopening the last pick.
        string output = game.Do("click ShopOpenButton\nclick Tool1\nclick CloseGoodsButton\nclick ShopCloseButton\n"
            + "click BeginButton\nshow ShopUI\nshow BuyGoodsButton\nshow Sphere\nclick BuyGoodsButton\nwait 0.1");
        Assert.Contains("state=OpenGoods", PlayerRun.Line(output, "ShopUI"));
        Assert.Contains("sprite=guankanshiping", PlayerRun.Line(output, "BuyGoodsButton"));
        // No velocity is printed, so the ball was not dropped.
        Assert.DoesNotContain("velocity", PlayerRun.Line(output, "Sphere"));
        // The skip item picked before stays unused; the press asks only for the video.
        Assert.Equal(1, PlayerPrefs.GetInt("jumpLevel"));
        // After the video press and 0.1 s, the ball count is expected to go from 0 to 10.
        Assert.Equal(10, PlayerPrefs.GetInt("sphereNum"));
    }

    [Fact]
    public void BackAndLeavingTheAreaReturnTheBallAndBoxes()
    {
        string output = PlayerRun.Run(PlayerRun.ToLevel(37) + "drag OneBox 300 200\nenter GameArea \"BoxOne(Clone)\"\nclick BeginButton\nmove Sphere 100 100\n"
            + "click BackButton\nshow Sphere\nshow OneBox\nclick BeginButton\nmove Sphere 100 100\nenter GameArea Sphere\nexit GameArea Sphere\nshow Sphere\n"
            + "exit GameArea \"BoxOne(Clone)\"\nwait 0.1\nshow \"BoxOne(Clone)\"\nshow OneBoxCount");
        // Both printed Sphere lines, after Back and after the ball leaves GameArea, must end at
        // the start point (400, 520) with no velocity printed.
        foreach (string sphere in PlayerRun.Lines(output, "Sphere"))
        {
            Assert.EndsWith("pos=(400, 520)", sphere);
            Assert.DoesNotContain("velocity", sphere);
        }
        // Back turns the tool button white again. The box that leaves GameArea is gone 0.1 s
        // later, and its count is back at x2.
        Assert.Contains("color=white", PlayerRun.Line(output, "OneBox"));
        Assert.Contains("BoxOne(Clone) not found", output);
        Assert.Contains("text=\"x2\"", PlayerRun.Line(output, "OneBoxCount"));
    }

    [Fact]
    public void StoneBounceGlassBoxAndSpeedRecordUseTheRecordedVelocity()
    {
        string output = PlayerRun.Run(PlayerRun.ToLevel(37) + "drag ThreeBox 300 200\ndrag ThreeBox 500 200\nclick BeginButton\n"
            + "push Sphere 3 -4\nenter RecordVelocity Sphere\npush Sphere 0 0\nhit Sphere Stone 0 1\nshow Sphere\n"
            + "push Sphere 0.6 0.6\nenter RecordV Sphere\nhit Sphere \"BoxThree(Clone)\" 0 1\nshow \"BoxThree(Clone)\"\n"
            + "push Sphere 0.8 0.8\nenter RecordV Sphere\nhit Sphere \"BoxThree(Clone)\" 0 1\nshow \"BoxThree(Clone)\"\nwait 0.2\nshow \"BoxThree(Clone)\"");
        // The stone hit with normal (0, 1) turns the recorded (3, -4) into (3, 4), even though the
        // body itself was pushed to (0, 0).
        Assert.Contains("velocity=(3, 4)", PlayerRun.Line(output, "Sphere"));
        string[] glass = PlayerRun.Lines(output, "BoxThree(Clone)");
        // A glass hit recorded at (0.6, 0.6), length about 0.85, leaves the first box at (300,
        // 300). One at (0.8, 0.8), about 1.13, moves it to (-8, -8). After 0.2 s the name finds
        // the other box at (500, 300).
        Assert.Contains("pos=(300, 300)", glass[0]);
        Assert.Contains("pos=(-8, -8)", glass[1]);
        Assert.Contains("pos=(500, 300)", glass[2]);
    }

    [Fact]
    public void ThePressurePlateHoldsTheRoadWhileAnythingIsOnIt()
    {
        string output = PlayerRun.Run(PlayerRun.ToLevel(37) + "drag OneBox 300 200\ndrag OneBox 400 200\nenter RoadTrigger \"BoxOne(Clone)\"\n"
            + "click BeginButton\nenter RoadTrigger Sphere\nwait 1\nshow Trigger2\nshow RoadMoves/RoadMove/RoadMove\nexit RoadTrigger Sphere\nwait 1\nshow Trigger2\n"
            + "show RoadMoves/RoadMove/RoadMove\nexit RoadTrigger \"BoxOne(Clone)\"\nwait 1\nshow Trigger1\nshow RoadMoves/RoadMove/RoadMove");
        // Trigger2 and the lowered road at (60, 398) stay after the ball leaves, while the box
        // remains on the plate. Only when the box is gone too does Trigger1 show and the road
        // return to (60, 400).
        string[] plate = PlayerRun.Lines(output, "Trigger2");
        string[] road = PlayerRun.Lines(output, "RoadMoves/RoadMove/RoadMove");
        Assert.Contains("active=True", plate[0]);
        Assert.Contains("active=True", plate[1]);
        Assert.EndsWith("pos=(60, 398)", road[0]);
        Assert.EndsWith("pos=(60, 398)", road[1]);
        Assert.Contains("active=True", PlayerRun.Line(output, "Trigger1"));
        Assert.EndsWith("pos=(60, 400)", road[2]);
    }

    [Fact]
    public void TheWormholeSendsTheBodyOutWithAVelocityForEachPairOfRotations()
    {
        foreach ((float entrance, float exit, string velocity) in new[] { (0f, 90f, "(4, 0)"), (90f, 90f, "(3, 0)"), (0f, 0f, "(0, 0)"), (90f, 0f, "(0, 0)") })
        {
            LiveGame game = new LiveGame();
            game.Do(PlayerRun.ToLevel(37) + "drag BlueWormhole 500 60\ntap 200 350\nwait 0.6\ndrag YellowWormhole 600 60\ntap 600 350\nclick BeginButton");
            // The rotations are set straight on the clones between Do calls, which works because
            // LiveGame keeps the level alive.
            GameObject.Find("Wormhole(Clone)").transform.eulerAngles = new Vector3(0, 0, entrance);
            GameObject.Find("Wormhole2(Clone)").transform.eulerAngles = new Vector3(0, 0, exit);
            string output = game.Do("push Sphere 3 -4\nenter \"Wormhole(Clone)\" Sphere\nwait 0.7\nshow Sphere\nenter SpeedTrigger Sphere");
            // The ball enters at (3, -4). With the exit at 90 degrees it leaves along x at 4 for
            // entrance 0 and at 3 for entrance 90; with the exit at 0 it leaves at rest.
            Assert.Contains("velocity=" + velocity, PlayerRun.Line(output, "Sphere"));
            // Each pair puts the ball at (600, 310), 40 below the exit placed at (600, 350), with
            // mass 2.
            Assert.Contains("pos=(600, 310)", PlayerRun.Line(output, "Sphere"));
            Assert.Equal(2f, GameObject.Find("Sphere").GetComponent<Rigidbody2D>().mass);
        }
        // The static is read after the last pass, where the ball left at (0, 0) and then entered
        // SpeedTrigger.
        Assert.Equal(new Vector2(0, 0), SphereSpeed.sphereVelocity);
    }

    [Fact]
    public void TheGoalStopsTheTimerAndOpensTheChestOrTheChallenge()
    {
        string output = PlayerRun.Run(PlayerRun.ToLevel(1) + "wait 2\ndrag OneBox 300 200\nclick BeginButton\nenter Destination Sphere\nshow TimeCount\nshow 太空背景\n"
            + "wait 1.4\nshow ReachDesChestUI\nshow ReachDesTimeUI\nwait 1\nshow ChestText");
        Assert.Contains("HbCUnity.finishLevel(activity, 1)", output);
        // The 2 s wait comes before Begin, yet TimeCount reads 2.xx, so the time counts from the
        // level start; at the goal the background object reports playing.
        Assert.Matches("text=\"2\\.[0-9][0-9]\"", PlayerRun.Line(output, "TimeCount"));
        Assert.Contains("playing=True", PlayerRun.Line(output, "太空背景"));
        Assert.Contains("active=True", PlayerRun.Line(output, "ReachDesChestUI"));
        Assert.Contains("active=False", PlayerRun.Line(output, "ReachDesTimeUI"));
        Assert.Contains("text=\"Op", PlayerRun.Line(output, "ChestText"));

        // Level 3 is expected to show the time challenge instead of the chest, with limit text
        // naming 10 seconds.
        string replay = PlayerRun.Run(PlayerRun.ToLevel(3) + "click BeginButton\nenter Destination Sphere\nwait 1.4\nshow ReachDesChestUI\nshow ReachDesTimeUI\nshow RewardTime");
        Assert.Contains("active=False", PlayerRun.Line(replay, "ReachDesChestUI"));
        Assert.Contains("active=True", PlayerRun.Line(replay, "ReachDesTimeUI"));
        Assert.Contains("10s内过关", PlayerRun.Line(replay, "RewardTime"));
    }

    [Fact]
    public void TheChallengeLimitsAreStrict()
    {
        // The timer runs on a bare object after a host reset, with no level loaded.
        Host.Reset();
        LevelTimeCount timer = new GameObject("timer").AddComponent<LevelTimeCount>();
        // Each row sets stopTime and reads isFinish. Level 1 passes at 8.99 and fails at exactly
        // 9, and level 59 passes at 59.9 and fails at 60, so a time equal to the limit fails.
        foreach ((int level, float time, bool finished) in new[] { (1, 8.99f, true), (1, 9f, false), (3, 9.99f, true), (30, 7f, false), (30, 6.5f, true), (59, 59.9f, true), (59, 60f, false) })
        {
            LevelTimeCount.stopTime = time;
            timer.IsFinishChallenge(level);
            Assert.Equal(finished, LevelTimeCount.isFinish);
        }
        // For level 60 the flag is preset to true with a time of 1000, and the call must not clear
        // it.
        LevelTimeCount.isFinish = true;
        LevelTimeCount.stopTime = 1000;
        timer.IsFinishChallenge(60);
        Assert.True(LevelTimeCount.isFinish);
    }

    [Fact]
    public void TheFirstLevelTutorialAndTheWormholeTutorialStepThrough()
    {
        string output = PlayerRun.Run(PlayerRun.ToLevel(1) + "show ReturnMenuButton\ndrag OneBox 300 200\nshow Teach\nshow TeachText\nclick BeginButton\nshow Teach\nshow ReturnMenuButton\nshow ReplayButton");
        // Placing the box moves the tutorial to PlayTwo, and Begin stops it with StopTwo; the menu
        // button, hidden at the start, then shows along with replay.
        string[] teach = PlayerRun.Lines(output, "Teach");
        Assert.Contains("active=False", PlayerRun.Lines(output, "ReturnMenuButton")[0]);
        Assert.Contains("state=PlayTwo", teach[0]);
        Assert.Contains("点击按钮使小球降落", PlayerRun.Line(output, "TeachText"));
        Assert.Contains("state=StopTwo", teach[1]);
        Assert.Contains("active=True", PlayerRun.Lines(output, "ReturnMenuButton")[1]);
        Assert.Contains("active=True", PlayerRun.Line(output, "ReplayButton"));

        string worm = PlayerRun.Run(PlayerRun.ToLevel(19) + "show TeachWorm\nshow TeachText\ndrag YellowWormhole 600 60\nshow TeachWorm\nshow TeachText\ntap 600 350\nshow TeachWorm\nshow TeachText\nclick BeginButton\nshow Sphere\npref sphereNum");
        // In level 19 the steps go PlayOneWorm, then PlayTwoWorm once the yellow half is dragged,
        // then PlayTwo once it is tapped onto (600, 350).
        string[] steps = PlayerRun.Lines(worm, "TeachWorm");
        string[] texts = PlayerRun.Lines(worm, "TeachText");
        Assert.Contains("state=PlayOneWorm", steps[0]);
        Assert.Contains("红色虫洞", texts[0]);
        Assert.Contains("state=PlayTwoWorm", steps[1]);
        Assert.Contains("点击特殊地形放置红色虫洞", texts[1]);
        Assert.Contains("state=PlayTwo", steps[2]);
        Assert.Contains("点击按钮使小球降落", texts[2]);
        // The scene's own entrance and the placed exit make the wormhole whole, so the ball drops.
        Assert.Contains("velocity=(0, 0)", PlayerRun.Line(worm, "Sphere"));
        // As in the wormhole test, this Begin spends one ball.
        Assert.Contains("sphereNum=4", worm);
    }
}
