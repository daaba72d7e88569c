/*
 * Checks the logo step and what the menu does on start: the analytics event, the level grid built
 * from the saved level files, the starting ball and skin values, and the order of the ad calls. A
 * second run reuses the same folder to show that saved counts are read back.
 */
using System.IO;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LogoLoadsTheMenuAndSendsTheEvent()
    {
        // The logo command alone sends the event and loads scene 1.
        string output = PlayerRun.Run("send Logo LogoAnimaPlay");
        Assert.Contains("HbCUnity.onEvent(activity, myeventId)", output);
        Assert.Contains("Scene loaded: 1", output);
    }

    [Fact]
    public void MenuStartBindsTheGridAndStartsAdsAndIntro()
    {
        string data = PlayerRun.NewData();
        // Level 1 gets TimeRequest 0 and level 2 gets TimeRequest 1, so only level 2's Image child
        // is active below. Level.xml is left out, so the menu has to create it.
        File.WriteAllText(Path.Combine(data, "LevelTime.xml"), "<Levels><Level id=\"1\" name=\"1\" TimeRequest=\"0\"/><Level id=\"2\" name=\"2\" TimeRequest=\"1\"/></Levels>");
        string output = PlayerRun.Run(PlayerRun.ToMenu
            + "show \"Level/Level 1\"\nshow \"Level/Level 2\"\nshow \"Level 1/Image\"\nshow \"Level 2/Image\"\n"
            + "show Sphere\nshow SphereNum\npref buySphereSkin1", data);
        Assert.DoesNotContain("Exception", output);
        Assert.True(File.Exists(Path.Combine(data, "Level.xml")));
        Assert.Contains("sprite=Nolocked color=white button=enabled", PlayerRun.Line(output, "Level/Level 1"));
        Assert.Contains("sprite=Locked color=white button=disabled", PlayerRun.Line(output, "Level/Level 2"));
        Assert.Contains("active=False", PlayerRun.Line(output, "Level 1/Image"));
        Assert.Contains("active=True", PlayerRun.Line(output, "Level 2/Image"));
        Assert.Contains("velocity=", PlayerRun.Line(output, "Sphere"));
        Assert.Contains("text=\"X5\"", PlayerRun.Line(output, "SphereNum"));
        // A first start shows 5 balls and saves buySphereSkin1 as 2.
        Assert.Equal("buySphereSkin1=2", PlayerRun.Line(output, "buySphereSkin1"));
        // Two events are expected: one from the logo and one from the menu.
        Assert.Equal(2, output.Split("HbCUnity.onEvent(activity, myeventId)").Length - 1);
        int load = output.IndexOf("HbCUnity.loadVideo(activity, YOUR_VIDEO_AD_ID)");
        int show = output.IndexOf("HbCUnity.showBanner(activity, YOUR_BANNER_AD_ID)");
        int hide = output.IndexOf("HbCUnity.visibilityBanner(activity, False)");
        // The video is loaded, then the banner is shown, then hidden, in that order. load > 0 also
        // proves the load call was printed.
        Assert.True(load > 0 && show > load && hide > show);

        // A later start keeps the saved ball and cup counts.
        File.AppendAllText(Path.Combine(data, "PlayerPrefs.txt"), "sphereNum=42\ncupNum=7\n");
        // PowerNum shows the saved cupNum.
        output = PlayerRun.Run(PlayerRun.ToMenu + "show SphereNum\nshow PowerNum", data);
        Assert.Contains("text=\"X42\"", PlayerRun.Line(output, "SphereNum"));
        Assert.Contains("text=\"X7\"", PlayerRun.Line(output, "PowerNum"));
    }
}
