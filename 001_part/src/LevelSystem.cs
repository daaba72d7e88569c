/*
 * Keeps level unlock flags in Level.xml and timed-challenge flags in LevelTime.xml under the
 * persistent data path. Each loader creates its file from a Resources text asset on first use,
 * then maps every /Levels/Level element to a Level or LevelTime object. Each setter reopens the
 * saved file, changes the attribute on the matching elements and saves the whole document back. A
 * setter therefore needs its loader to have run once; otherwise the file is missing and Load
 * throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine.SceneManagement;
using UnityEngine;

public static class LevelSystem
{
    /// <summary>
    /// Counterpart of LoadTimeLevels for Level.xml: seeded once from the Resources text asset
    /// "Level", then read from the saved copy. Only unlock="1" counts as unlocked.
    /// </summary>
    public static List<Level> LoadLevels()
    {
        XmlDocument xdoc = LoadSaved("Level");
        List<Level> result = new List<Level>();
        foreach (XmlElement xel in xdoc.DocumentElement.SelectNodes("/Levels/Level"))
        {
            Level level = new Level();
            level.ID = xel.GetAttribute("id");
            level.Name = xel.GetAttribute("name");
            level.UnLock = xel.GetAttribute("unlock") == "1";
            result.Add(level);
        }
        return result;
    }

    /// <summary>
    /// The saved NAME.xml. On first run the file is seeded from the Resources text asset NAME.
    /// Later runs read the saved copy, so changes in the asset do not reach existing installs.
    /// </summary>
    static XmlDocument LoadSaved(string name)
    {
        XmlDocument xdoc = new XmlDocument();
        // For name "Level" this gives persistentDataPath/Level.xml, the same path the setters
        // write.
        string path = Application.persistentDataPath + "/" + name + ".xml";
        if (!File.Exists(path))
        {
            xdoc.LoadXml((Resources.Load(name) as TextAsset).text);
            // The file does not exist yet, so appending creates it holding exactly the asset's
            // XML.
            File.AppendAllText(path, xdoc.InnerXml);
        }
        else
        {
            xdoc.Load(path);
        }
        return xdoc;
    }

    public static List<LevelTime> LoadTimeLevels()
    {

        XmlDocument xdoc = LoadSaved("LevelTime");
        //文档节点定位
        XmlNodeList xlist = xdoc.DocumentElement.SelectNodes("/Levels/Level");
        List<LevelTime> result = new List<LevelTime>();
        foreach (XmlElement xel in xlist)
        {
            LevelTime level = new LevelTime();
            level.ID = xel.GetAttribute("id");
            level.Name = xel.GetAttribute("name");
            // Only "1" marks a timed level; "0", any other text or a missing attribute all read as
            // false.
            if(xel.GetAttribute("TimeRequest")=="1")
                level.TimeRequest = true;
            else
                level.TimeRequest = false;
            result.Add(level);
          

        }
       
        return result;
    }

    public static void SetLevels1(int id, bool unlock)
    {

        XmlDocument xdoc = new XmlDocument();
        string path = Application.persistentDataPath + "/Level.xml";
        // Throws if LoadLevels has not yet created Level.xml.
        xdoc.Load(path);
        //文档节点定位
        XmlNodeList xlist = xdoc.DocumentElement.SelectNodes("/Levels/Level");

        foreach (XmlElement xel in xlist)
        {

            // Every id attribute is parsed as an integer, so a non-numeric id anywhere throws
            // FormatException before the save. All elements with a matching id are changed, and if
            // none match the file is saved unchanged.
            if (int.Parse(xel.GetAttribute("id"))== id)
            {
                if (unlock == true)
                    xel.SetAttribute("unlock", "1");
                else
                    xel.SetAttribute("unlock", "0");
            }

        }
        xdoc.Save(path);

    }
    //设置计时关
    public static void SetLevelsTime1(int id, bool timeRequest)
    {
        XmlDocument xdoc = new XmlDocument();
        string path = Application.persistentDataPath + "/LevelTime.xml";
        xdoc.Load(path);
        //文档节点定位
        XmlNodeList xlist = xdoc.DocumentElement.SelectNodes("/Levels/Level");

        foreach (XmlElement xel in xlist)
        {

            // Same id matching as SetLevels1, applied to the TimeRequest attribute of
            // LevelTime.xml.
            if (int.Parse(xel.GetAttribute("id")) == id)
            {
                if (timeRequest == true)
                    xel.SetAttribute("TimeRequest", "1");
                else
                    xel.SetAttribute("TimeRequest", "0");
            }

        }
        xdoc.Save(path);
    }


    public static void SetLevels(string name, bool unlock)
    {

        XmlDocument xdoc = new XmlDocument();
        string path = Application.persistentDataPath + "/Level.xml";
        xdoc.Load(path);
        //文档节点定位
        XmlNodeList xlist = xdoc.DocumentElement.SelectNodes("/Levels/Level");

        foreach (XmlElement xel in xlist)
        {

            // Matches the name attribute exactly, case included, and updates every element with a
            // duplicate name.
            if (xel.GetAttribute("name") == name)
            {
                if (unlock == true)
                    xel.SetAttribute("unlock", "1");
                else
                    xel.SetAttribute("unlock", "0");
            }

        }
        xdoc.Save(path);

    }
    //设置计时关
    public static void SetTimeLevels(string name, bool timeRequest)
    {
        XmlDocument xdoc = new XmlDocument();
        string path = Application.persistentDataPath + "/LevelTime.xml";
        xdoc.Load(path);
        //文档节点定位
        XmlNodeList xlist = xdoc.DocumentElement.SelectNodes("/Levels/Level");

        foreach (XmlElement xel in xlist)
        {

           // Name-based counterpart of SetLevelsTime1 on LevelTime.xml.
           if(xel.GetAttribute("name")== name)
            {
                if (timeRequest == true)
                    xel.SetAttribute("TimeRequest", "1");
                else
                    xel.SetAttribute("TimeRequest", "0");
            }

        }
        xdoc.Save(path);
    }
}
