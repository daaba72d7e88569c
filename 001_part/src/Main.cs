/*
 * Fills the level-select grid. Each button under LevelUI/SeleLevUI/Level gets a numbered name and
 * label. Both level tables are then loaded into static lists that other scripts read, including
 * GameMenuManager's start button. Each table row is bound to the button at the same running
 * position, which sets a lock or open sprite and a timed-level marker.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{
    //关卡列表
    public static List<Level> m_levels;//解锁的关卡表
    public static List<LevelTime> m_levelsTime;//是否计时关表
    private void Awake()
    {
    }
    void Start()
    {
        //修改标题
        int i = 1;
        foreach (Transform item in GameObject.Find("LevelUI/SeleLevUI/Level").transform)
        {
            item.name = "Level " + i;
            item.transform.GetChild(0).GetComponent<Text>().text = "关卡 " + i;
            i++;
        }
        //访问并绑定锁定关卡表
        m_levels = LevelSystem.LoadLevels();
        i = 1;
        foreach (Level level in m_levels)
        {

            // Only IDs up to 64 are bound, and i counts just those rows, so the i-th such row in
            // file order drives button "Level i". If a row has no matching button, Find returns
            // null.
            if (int.Parse(level.ID) <= 64)
            {
                GameObject levelButton = GameObject.Find("LevelUI/SeleLevUI/Level/Level " + i);
                DataBind(levelButton, level);
                i++;
            }
        }
        //访问并绑定计时关表
        m_levelsTime = LevelSystem.LoadTimeLevels();
        i = 1;
        foreach (LevelTime levelTime in m_levelsTime)
        {

            if (int.Parse(levelTime.ID) <= 64)
            {
                GameObject levelButton = GameObject.Find("LevelUI/SeleLevUI/Level/Level " + i);
                TimeDataBind(levelButton, levelTime);
                i++;
            }
        }
    }

    private void DataBind(GameObject go, Level level)
    {
        GameObject lockIcon;
        //打开关卡
        if (level.UnLock == true)
        {
            lockIcon = Resources.Load("Nolocked") as GameObject;
            go.GetComponent<Button>().enabled = true;
        }
        else
        {
            lockIcon = Resources.Load("Locked") as GameObject;
            go.GetComponent<Button>().enabled = false;
        }
        go.GetComponent<Image>().sprite = lockIcon.GetComponent<SpriteRenderer>().sprite;
    }
    //计时关显示标志
    private void TimeDataBind(GameObject go, LevelTime level)
    {
        //打开计时关
        if (level.TimeRequest == true)
        {

            // Each button needs a child named Image to act as the timed marker.
            go.transform.Find("Image").gameObject.SetActive(true);
         
        }
        else
        {

            go.transform.Find("Image").gameObject.SetActive(false);
        }
    }
}
