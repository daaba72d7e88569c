/*
 * Drives the player from the logo into the menu and checks the daily login reward, the mute
 * button, the chapter gates, level select, the start and exit buttons and the cheat buttons. Most
 * tests pass a command script to PlayerRun.Run, which starts a separate player process on a data
 * folder and returns everything it printed. They then pick single readings out of that output with
 * PlayerRun.Line or PlayerRun.Lines. Tests that change saved values between steps use LiveGame
 * instead, which runs the player inside the test process, so PlayerPrefs set here are the ones the
 * game reads. Each test first passes PlayerRun.ToMenu, so its steps begin in a loaded menu.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu's jobs, from the logo into the menu scene.
/// </summary>
public class MenuJobTests
{
    /// <summary>
    /// Writes a new PlayerPrefs.txt that replaces any file already there. It holds only a
    /// last-login date, daysAgo days before today in yyyyMMdd form, and a login streak. It returns
    /// the same folder so the call can go straight into PlayerRun.Run; for example, Prefs(dir, 1,
    /// 3) saves yesterday's date with a streak of 3.
    /// </summary>
    static string Prefs(string data, int daysAgo, int streak)
    {
        File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"),
            "LastLogIn=" + DateTime.Now.AddDays(-daysAgo).ToString("yyyyMMdd") + "\nConsecutiveLogInNum=" + streak + "\n");
        return data;
    }

    [Fact]
    public void FirstStartShowsDayOneAndTheRewardButtonGrantsIt()
    {
        // No folder is given, so this is a first start on new data. The second LoginScene reading
        // uses the longer path because Line returns only the first line that starts with
        // "LoginScene:", and "MenuUI/LoginScene:" does not start that way.
        string output = PlayerRun.Run(PlayerRun.ToMenu + "pref ConsecutiveLogInNum\nshow LoginScene\nshow Day1\nshow Day2\n"
            + "click LoginRewardBtn\npref sphereNum\nshow \"MenuUI/LoginScene\"");
        Assert.Equal("ConsecutiveLogInNum=1", PlayerRun.Line(output, "ConsecutiveLogInNum"));
        Assert.Contains("state=In", PlayerRun.Line(output, "LoginScene"));
        Assert.Contains("color=white", PlayerRun.Line(output, "Day1"));
        Assert.Contains("color=grey", PlayerRun.Line(output, "Day2"));
        // 25 is the 5 balls a new menu shows (see MenuTests) plus the day-one reward of 20 from
        // the table in the next test.
        Assert.Equal("sphereNum=25", PlayerRun.Line(output, "sphereNum"));
        Assert.Contains("state=Out", PlayerRun.Line(output, "MenuUI/LoginScene"));
    }

    [Fact]
    public void TheStreakGrowsOnlyTheDayAfterAndWrapsAfterSeven()
    {
        // The same script is reused for every saved state, and each run gets its own new folder,
        // so the saved dates never mix.
        string check = PlayerRun.ToMenu + "pref ConsecutiveLogInNum\nshow LoginScene";
        string yesterday = PlayerRun.Run(check, Prefs(PlayerRun.NewData(), 1, 3));
        // A last login yesterday with a streak of 3 counts as the next day, so the streak becomes
        // 4 and the reward panel plays its In state.
        Assert.Equal("ConsecutiveLogInNum=4", PlayerRun.Line(yesterday, "ConsecutiveLogInNum"));
        Assert.Contains("state=In", PlayerRun.Line(yesterday, "LoginScene"));
        // A second login on the same day keeps the streak at 3. The panel's state stays empty, so
        // no reward is offered.
        string today = PlayerRun.Run(check, Prefs(PlayerRun.NewData(), 0, 3));
        Assert.Equal("ConsecutiveLogInNum=3", PlayerRun.Line(today, "ConsecutiveLogInNum"));
        Assert.Contains("state= ", PlayerRun.Line(today, "LoginScene"));
        // A gap of two days resets the streak to 1. The next case shows a streak of 7 wrapping to
        // 1 instead of reaching 8.
        Assert.Equal("ConsecutiveLogInNum=1", PlayerRun.Line(PlayerRun.Run(check, Prefs(PlayerRun.NewData(), 2, 3)), "ConsecutiveLogInNum"));
        Assert.Equal("ConsecutiveLogInNum=1", PlayerRun.Line(PlayerRun.Run(check, Prefs(PlayerRun.NewData(), 1, 7)), "ConsecutiveLogInNum"));
    }

    [Fact]
    public void EachDayGrantsItsRewardAndTheVideoItsDouble()
    {
        // Expected balls per streak day. The button grants single[day-1], then the video adds
        // twice[day-1], which is double that amount. For day 2 that is 25 then 50, so the count
        // ends 75 above where it started.
        int[] single = { 20, 25, 30, 35, 35, 40, 50 };
        int[] twice = { 40, 50, 60, 70, 70, 80, 100 };
        // jumpLevel is granted on days 3 and 4. The asserted value is doubled because both the
        // button and the video add it, so day 4 ends at 8.
        int[] jumps = { 0, 0, 2, 4, 0, 0, 0 };
        // Runs in-process, so the streak and item flags set below are what the game reads on the
        // next click.
        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToMenu);
        for (int day = 1; day <= 7; day++)
        {
            // Each day's item values are reset first, so each assert sees only what that day
            // granted. sphereNum keeps growing and is read into before.
            PlayerPrefs.SetInt("ConsecutiveLogInNum", day);
            PlayerPrefs.SetInt("jumpLevel", 0);
            PlayerPrefs.SetInt("buyBackGroundSkin2", 0);
            PlayerPrefs.SetInt("buyConsumeSphere", 0);
            PlayerPrefs.SetInt("buySphereSkin3", 0);
            int before = PlayerPrefs.GetInt("sphereNum");
            game.Do("click LoginRewardBtn");
            Assert.Equal(before + single[day - 1], PlayerPrefs.GetInt("sphereNum"));
            // The 0.2 s wait lets the video reward land before the count is read.
            game.Do("click RewarDoubleBtn\nwait 0.2");
            Assert.Equal(before + single[day - 1] + twice[day - 1], PlayerPrefs.GetInt("sphereNum"));
            Assert.Equal(2 * jumps[day - 1], PlayerPrefs.GetInt("jumpLevel"));
            // Days 5, 6 and 7 each set one purchase flag, and only on their own day.
            Assert.Equal(day == 5 ? 1 : 0, PlayerPrefs.GetInt("buyBackGroundSkin2"));
            Assert.Equal(day == 6 ? 1 : 0, PlayerPrefs.GetInt("buyConsumeSphere"));
            Assert.Equal(day == 7 ? 1 : 0, PlayerPrefs.GetInt("buySphereSkin3"));
        }
    }

    [Fact]
    public void MuteStopsTheMusicAndCarriesIntoLevels()
    {
        // Mutes, unmutes and mutes again in the menu, then reloads the menu with the unlock cheat.
        // It then enters level 1 and unmutes there with the level's own button.
        string output = PlayerRun.Run(PlayerRun.ToMenu + "click Silence\nshow BackgroundMusic\nshow Silence\nclick Silence\nshow Silence\nclick Silence\n"
            + "click UnLock51\nwait 0.5\nshow BackgroundMusic\nclick \"LevelUI/SeleLevUI/Level/Level 1\"\nwait 0.6\nshow SilenceButton\nclick SilenceButton\nshow BackgroundMusic\nshow SilenceButton");
        Assert.Contains("playing=False", PlayerRun.Line(output, "BackgroundMusic"));
        // Lines matches "Silence:" only, so SilenceButton readings stay out of menu. The trailing
        // space in the sprite checks stops "Silence" from matching a longer sprite name.
        string[] menu = PlayerRun.Lines(output, "Silence");
        Assert.Contains("sprite=Silence ", menu[0]);
        Assert.Contains("sprite=NoSilence ", menu[1]);
        string[] level = PlayerRun.Lines(output, "SilenceButton");
        Assert.Contains("sprite=Silence ", level[0]);
        Assert.Contains("sprite=NoSilence ", level[1]);
        string[] music = PlayerRun.Lines(output, "BackgroundMusic");
        // The menu loaded again keeps the mute.
        Assert.Contains("playing=False", music[1]);
        // The third reading comes after the unmute inside the level.
        Assert.Contains("playing=True", music[2]);
    }

    [Fact]
    public void ChaptersUnlockAt19And38Cups()
    {
        LiveGame game = new LiveGame();
        game.Do(PlayerRun.ToMenu);
        // Each tuple is a cup count on one side of a gate, with the expected states of chapters 2
        // and 3. One game is reused, and the cups are set before each reopening of the level
        // select, which picks up the new count.
        foreach ((int cups, bool second, bool third) in new[] { (18, false, false), (19, true, false), (37, true, false), (38, true, true) })
        {
            PlayerPrefs.SetInt("cupNum", cups);
            string output = game.Do("click SelectLevelButton\nshow LevelChapter2\nshow LevelChapter2/Lock\nshow LevelChapter3\nshow LevelChapter3/LockText");
            Assert.Contains("button=" + (second ? "enabled" : "disabled"), PlayerRun.Line(output, "LevelChapter2"));
            // A bool joined to a string prints as True or False, which matches the player's
            // active= output, so each lock shows exactly when its chapter is disabled.
            Assert.Contains("active=" + !second, PlayerRun.Line(output, "LevelChapter2/Lock"));
            Assert.Contains("button=" + (third ? "enabled" : "disabled"), PlayerRun.Line(output, "LevelChapter3"));
            Assert.Contains("active=" + !third, PlayerRun.Line(output, "LevelChapter3/LockText"));
        }
    }

    [Fact]
    public void LevelSelectShowsAChapterShrinksClosesAndLoadsAnUnlockedLevel()
    {
        // 19 cups opens chapter 2 and 5 balls are saved. The level file is the default one, where
        // level 2 is still locked.
        string data = PlayerRun.NewData("sphereNum=5\ncupNum=19\n");
        string output = PlayerRun.Run(PlayerRun.ToMenu + "click SelectLevelButton\nclick CloseLevUIButton\nshow LevelUI\nclick CloseLevUIButton\nshow LevelUI\n"
            + "click SelectLevelButton\nclick LevelChapter2\nshow \"Level/Level 21\"\nshow \"Level/Level 20\"\n"
            + "click LevelChapter1\nclick \"Level/Level 2\"\nwait 1\nclick \"Level/Level 1\"\nwait 0.4\nshow LevelName\nwait 0.2\nshow LevelName", data);
        // Opening chapter 2 shows Level 21 and hides Level 20 of chapter 1.
        Assert.Contains("active=True", PlayerRun.Line(output, "Level/Level 21"));
        Assert.Contains("active=False", PlayerRun.Line(output, "Level/Level 20"));
        string[] states = PlayerRun.Lines(output, "LevelUI");
        // The first close only shrinks the panel to Small; the second close closes it.
        Assert.Contains("state=Small", states[0]);
        Assert.Contains("state=Close", states[1]);
        // A click on a locked level is refused and reported instead of loading.
        Assert.Contains("Level/Level 2 is not clickable", output);
        string[] names = PlayerRun.Lines(output, "LevelName");
        // 0.4 s after the click the level is not loaded yet, so the first show prints not found.
        // 0.2 s later it is loaded, and Single confirms that only one LevelName line was printed.
        Assert.Contains("not found", output.Substring(output.IndexOf("> show LevelName")));
        Assert.Contains("text=\"关卡 1\"", names[0]);
        Assert.Single(names);
    }

    [Fact]
    public void StartGameLoadsTheFirstLockedLevelAfterOneSecond()
    {
        // The level is not there 0.9 s after the click and is there at 1.1 s.
        string output = PlayerRun.Run(PlayerRun.ToMenu + "click StartGamBtn\nwait 0.9\nshow LevelName\nwait 0.2\nshow LevelName");
        Assert.Contains("LevelName not found", output);
        Assert.Contains("text=\"关卡 1\"", PlayerRun.Line(output, "LevelName"));
    }

    [Fact]
    public void StartGameStopsAtTheChapterGates()
    {
        // Each tuple holds the first locked level in a generated file, the saved cups, and the
        // level the start button should load. That level is the highest unlocked one, held at 20
        // below 19 cups and at 40 below 38 cups. With 22 first locked and 18 cups, level 21 is
        // unlocked but lies past the first gate, so 20 loads; with 19 cups, 21 loads.
        foreach ((int firstLocked, int cups, string level) in new[] { (22, 18, "20"), (22, 19, "21"), (42, 37, "40"), (42, 38, "41"), (10, 0, "9") })
        {
            LiveGame game = new LiveGame();
            string xml = "<Levels>";
            for (int i = 1; i <= 60; i++)
            {
                // Levels below firstLocked get unlock="1"; all others get 0.
                xml += "<Level id=\"" + i + "\" name=\"" + i + "\" unlock=\"" + (i < firstLocked ? 1 : 0) + "\"/>";
            }
            // The file is written after the player starts but before the logo leads into the menu.
            File.WriteAllText(Path.Combine(game.data, "Level.xml"), xml + "</Levels>");
            game.Do(PlayerRun.ToMenu);
            // Cups are set once the menu is up, before the start button is clicked.
            PlayerPrefs.SetInt("cupNum", cups);
            string output = game.Do("click StartGamBtn\nwait 1.1\nshow LevelName");
            Assert.Contains("text=\"关卡 " + level + "\"", PlayerRun.Line(output, "LevelName"));
        }
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        string output = PlayerRun.Run(PlayerRun.ToMenu + "click ExitButton\nshow StartGamBtn");
        // After quitting, the player runs no more commands, so the later show prints no
        // StartGamBtn line.
        Assert.Contains("Application quit", output);
        Assert.DoesNotContain("StartGamBtn:", output);
    }

    [Fact]
    public void CheatsAddBallsAndCupsAndUnlockTo51()
    {
        string data = PlayerRun.NewData();
        // The first button adds 1000 balls to the new folder's 5 and sets 10 cups, which PowerNum
        // displays. The unlock cheat reloads the menu with levels up to 51 open.
        string output = PlayerRun.Run(PlayerRun.ToMenu + "click Button\npref sphereNum\npref cupNum\nshow PowerNum\nclick UnLock51\nwait 0.2\nshow \"Level/Level 51\"\nshow \"Level/Level 52\"", data);
        Assert.Equal("sphereNum=1005", PlayerRun.Line(output, "sphereNum"));
        Assert.Equal("cupNum=10", PlayerRun.Line(output, "cupNum"));
        Assert.Contains("text=\"X10\"", PlayerRun.Line(output, "PowerNum"));
        // Three pieces mean two menu loads: one after the logo and one from the unlock cheat.
        Assert.Equal(3, output.Split("Scene loaded: 1").Length);
        Assert.Contains("button=enabled", PlayerRun.Line(output, "Level/Level 51"));
        Assert.Contains("button=disabled", PlayerRun.Line(output, "Level/Level 52"));
        // The unlock is saved in the data folder's Level.xml, not only shown on screen.
        Assert.Contains("id=\"51\" name=\"51\" unlock=\"1\"", File.ReadAllText(Path.Combine(data, "Level.xml")));
    }
}
