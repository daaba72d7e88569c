/*
 * Checks the level list store. The first load gives 60 levels with only the first unlocked. A
 * Level.xml written into persistentDataPath replaces that list on the next load. Setters change
 * only the matching entry, and an unknown name leaves every entry unchanged.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelSystemTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test and points saved
    /// data at the path PlayerRun.NewData returns; setting it also clears the stub's cached prefs.
    /// </summary>
    public LevelSystemTests()
    {
        Application.persistentDataPath = PlayerRun.NewData();
    }

    [Fact]
    public void LoadSeedsOnceFromResourcesThenReadsTheSavedFile()
    {
        List<Level> levels = LevelSystem.LoadLevels();
        Assert.Equal(60, levels.Count);
        Assert.True(levels[0].UnLock);
        Assert.False(levels[1].UnLock);
        Assert.Equal("60", levels[59].ID);
        Assert.Equal(60, LevelSystem.LoadTimeLevels().Count);

        // unlock="1" counts as unlocked and "yes" does not, and these two entries replace all 60
        // from the earlier load.
        File.WriteAllText(Application.persistentDataPath + "/Level.xml", "<Levels><Level id=\"7\" name=\"seven\" unlock=\"1\"/><Level id=\"8\" name=\"eight\" unlock=\"yes\"/></Levels>");
        levels = LevelSystem.LoadLevels();
        Assert.Equal(2, levels.Count);
        Assert.Equal("seven", levels[0].Name);
        Assert.True(levels[0].UnLock);
        Assert.False(levels[1].UnLock);
    }

    [Fact]
    public void SettersChangeOnlyTheMatchingLevel()
    {
        LevelSystem.LoadLevels();
        LevelSystem.LoadTimeLevels();
        // The numeric setters are 1-based: 3 reaches levels[2] and 2 reaches times[1]. The string
        // setters pick entries by text, so "1" reaches levels[0] and "4" reaches times[3].
        LevelSystem.SetLevels1(3, true);
        LevelSystem.SetLevels("1", false);
        LevelSystem.SetLevelsTime1(2, true);
        LevelSystem.SetTimeLevels("4", true);
        List<Level> levels = LevelSystem.LoadLevels();
        List<LevelTime> times = LevelSystem.LoadTimeLevels();
        Assert.False(levels[0].UnLock);
        Assert.True(levels[2].UnLock);
        Assert.False(levels[3].UnLock);
        Assert.True(times[1].TimeRequest);
        Assert.True(times[3].TimeRequest);
        Assert.False(times[2].TimeRequest);
    }

    [Fact]
    public void ANameNoLevelHasLeavesEveryLevelAsItWas()
    {
        LevelSystem.LoadTimeLevels();
        string before = Describe(LevelSystem.LoadLevels(), LevelSystem.LoadTimeLevels());
        LevelSystem.SetLevels("no such level", true);
        LevelSystem.SetTimeLevels("no such level", true);
        Assert.Equal(before, Describe(LevelSystem.LoadLevels(), LevelSystem.LoadTimeLevels()));
    }

    static string Describe(List<Level> levels, List<LevelTime> times)
    {
        string s = "";
        for (int i = 0; i < levels.Count; i++)
        {
            // Pairs each level with the time entry at the same index, so both lists must be the
            // same length; a change to any of these fields changes the string.
            s += levels[i].ID + levels[i].Name + levels[i].UnLock + times[i].TimeRequest + ";";
        }
        return s;
    }
}
