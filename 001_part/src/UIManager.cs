/*
 * Sets up the game's UI for the current level, working from static state held in MyGameManager.
 * Awake registers a persistent instance. UISetActive is the entry point: it turns several UI
 * containers back on, switches the scene-transition animator, and for any level above zero shows
 * or hides the tutorial and navigation buttons, then calls ProvideProps and after that
 * EndTeachGame. ProvideProps reads MyGameManager.levelNumb to choose which of five placement tools
 * are visible, and writes the matching starting counts into MyGameManager and onto the count
 * labels. EndTeachGame then fills a hint panel for selected levels. Every object is found by name
 * at the moment it is needed, so the scene must contain objects with exactly these names, and
 * GameObject.Find lookups only succeed while the target is active.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// MonoBehaviour whose public methods are called from elsewhere; its own Awake only sets up the
/// shared reference and the transition panel field, and its Update is empty, so nothing here runs
/// per frame.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Shared reference to the first UIManager that woke up. Other code can reach the setup methods
    /// through it without a scene lookup.
    /// </summary>
    public static UIManager instance;
    /// <summary>
    /// Despite its name, this field holds the object named ChangeScenePanel when one is active
    /// during Awake. Otherwise it keeps whatever was assigned in the Inspector. It is not read
    /// again in this class; UISetActive looks the panel up by name instead.
    /// </summary>
    public GameObject gameScene;

    /// <summary>
    /// Runs once when the component is created, before any Start. It claims the singleton slot and
    /// caches the transition panel.
    /// </summary>
    void Awake()
    {
        // Only the first instance is stored and kept across scene loads. A later copy is not
        // stored in instance, is not marked persistent, and is not destroyed here, so it still
        // runs its own Awake lookup below.
        if (instance == null)
        {
            instance = this;
            // Passing the component makes Unity keep its whole GameObject alive across scene
            // loads. This takes effect only for a root object, so the manager should sit at the
            // top of its hierarchy.
            DontDestroyOnLoad(this);
        }
        // GameObject.Find only sees active objects. If the panel is inactive or absent, the field
        // is left unchanged instead of being set to null.
        if (GameObject.Find("ChangeScenePanel"))
        {
            gameScene = GameObject.Find("ChangeScenePanel");
        }
    }

    /// <summary>
    /// Prepares the UI after a level is loaded; the order of its steps matters. It first
    /// re-activates the direct children of the ReachDes containers. It then sets the transition
    /// animator and clears or adjusts buttons by level, calls ProvideProps, and calls EndTeachGame
    /// last so its hint panel can re-show objects hidden earlier in this method. Each container
    /// must exist and be active, or GameObject.Find returns null and reading its transform throws.
    /// </summary>
    public void UISetActive()
    {
        // Enumerating a Transform yields only its direct children, so grandchildren keep their own
        // active flags. The parent containers themselves are never switched on here, which is why
        // they must already be active for the lookup to succeed.
        foreach (Transform t in GameObject.Find("ReachDesUI").transform)
        {
            t.gameObject.SetActive(true);
        }
        // Same treatment for the ReachDesTeachUI container: every immediate child becomes active
        // regardless of its previous state.
        foreach (Transform t in GameObject.Find("ReachDesTeachUI").transform)
        {
            t.gameObject.SetActive(true);
        }
        // Same for ReachDesChestUI; only the first level of children is touched.
        foreach (Transform t in GameObject.Find("ReachDesChestUI").transform)
        {
            t.gameObject.SetActive(true);
        }
        // Same for ReachDesTimeUI. SetActive(true) on an already active object changes nothing, so
        // walking a container again leaves the result the same.
        foreach (Transform t in GameObject.Find("ReachDesTimeUI").transform)
        {
            t.gameObject.SetActive(true);
        }
        foreach (Transform t in GameObject.Find("ReachDesTimeUI").transform)
        {
            t.gameObject.SetActive(true);
        }
        foreach (Transform t in GameObject.Find("ReachDesUI").transform)
        {
            t.gameObject.SetActive(true);
        }

        //设置出入场景动画为白
        if (MyGameManager.isBlack)
        {
            // Runs only while MyGameManager.isBlack is true. It fires the Animator trigger named
            // White on the transition panel, so that Animator needs a trigger parameter with
            // exactly that name, and the panel must be active to be found.
            GameObject.Find("ChangeScenePanel").GetComponent<Animator>().SetTrigger("White");
        }

        // Level number zero gets only one step: the Warn label is emptied. Every other step below
        // requires a level above zero, so level zero receives no tools, no count labels, no
        // ChangeWhite calls and no hint text.
        if (MyGameManager.levelNumb == 0)
        {
            // Needs an active object named Warn carrying a UnityEngine.UI.Text. Otherwise the
            // chained GetComponent call has nothing to run on.
            GameObject.Find("Warn").GetComponent<Text>().text = "";
        }
        //提供道具

        if (MyGameManager.levelNumb > 0)
        {
            // Level 1 hides the tutorial worm panel and both buttons. Each object is first tested
            // by name, so an inactive or missing one is skipped instead of throwing. Each test and
            // each deactivation does its own Find.
            if (MyGameManager.levelNumb == 1)
            {
                // The existence check and the deactivation each search the scene. Whatever active
                // object answers to the name first is the one turned off.
                if (GameObject.Find("TeachWorm"))
                {
                    GameObject.Find("TeachWorm").SetActive(false);
                }
                if (GameObject.Find("BackButton"))
                {
                    // Level 1 hides the back button. EndTeachGame later still reads the tips
                    // button's sprite through Transform.Find, which works on inactive children.
                    GameObject.Find("BackButton").SetActive(false);
                }
                if (GameObject.Find("TipsButton"))
                {
                    GameObject.Find("TipsButton").SetActive(false);
                }
            }
            // From level 2 on, the tips button is always shown and the back button hidden, before
            // the level 10 rule further down may turn the back button on again.
            if (MyGameManager.levelNumb > 1)
            {
                // Transform.Find with a plain name searches only the immediate children of
                // GameScene, and unlike GameObject.Find it also returns inactive children. That is
                // why it can switch on a button that level 1 had hidden. GameScene itself must be
                // active to be found.
                GameObject.Find("GameScene").transform.Find("TipsButton").gameObject.SetActive(true);
                // The back button is hidden for every level above 1 here. For example, at level 9
                // it stays hidden, while at level 12 it is hidden here and shown again a few lines
                // below.
                GameObject.Find("GameScene").transform.Find("BackButton").gameObject.SetActive(false);
                // Level 2 and above hide the Teach panel if it is active. EndTeachGame only
                // re-activates it for level 1, which never reaches this branch.
                if (GameObject.Find("Teach"))
                {
                    GameObject.Find("Teach").SetActive(false);
                }
                // TeachWorm is hidden here for every level above 1. At level 19, EndTeachGame runs
                // afterwards and activates it again, so level 19 ends with it visible and every
                // other level above 1 ends with it hidden.
                if (GameObject.Find("TeachWorm"))
                {
                    GameObject.Find("TeachWorm").SetActive(false);
                }
            }

            // Because this check comes after the level > 1 branch, its true wins for level 10 and
            // above. For example, level 15 ends with the back button shown, level 9 with it
            // hidden.
            if (MyGameManager.levelNumb >= 10)
            {
                GameObject.Find("GameScene").transform.Find("BackButton").gameObject.SetActive(true);
            }

            // Tools and counts are handed out only for levels above zero. For such a level,
            // ProvideProps leaves the tool bar untouched unless the level is one of the numbers it
            // handles, 1 to 63.
            ProvideProps();
            // Must run after the hide steps above and after ProvideProps. EndTeachGame
            // re-activates Teach at level 1 and TeachWorm at level 19, and calling it earlier
            // would let the hide steps undo that.
            EndTeachGame();
        }

    }
    /// <summary>
    /// Chooses the placement tools for the current level as a lookup table written out as one if
    /// block per level from 1 to 63. Each block sets the active flag of all five tool buttons under
    /// PlaceObjectUI, so nothing carries over from the previous level's visibility. For each box
    /// tool it shows, it assigns a starting count in MyGameManager and writes it as "x" plus the
    /// number into that tool's count label. Counts of tools a block hides are not assigned and keep
    /// their old values. The wormhole tools never get a count here. The blocks are separate ifs,
    /// but their constants differ, so at most one runs.
    /// </summary>
    public void ProvideProps()
    {
        // Level 1: only OneBoxTool is shown, oneBoxCount becomes 1, and OneBoxCount reads "x1".
        // The count is written to MyGameManager before the label is formatted from it, so the
        // label always matches the stored value.
        if (MyGameManager.levelNumb == 1)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 1;
            // The label is found by name after its tool has been activated. If the label sits
            // under the tool, this order lets GameObject.Find reach it, since that call skips
            // inactive objects.
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 2 repeats level 1 exactly: one single box, label "x1".
        if (MyGameManager.levelNumb == 2)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 3: same single-box layout with a count of 1.
        if (MyGameManager.levelNumb == 3)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 4: single box only, one piece.
        if (MyGameManager.levelNumb == 4)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 5: single box only, one piece, label "x1".
        if (MyGameManager.levelNumb == 5)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 6: single box only, count 1.
        if (MyGameManager.levelNumb == 6)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 7: single box only, count 1. EndTeachGame adds a hint about double-clicking placed
        // items for this level.
        if (MyGameManager.levelNumb == 7)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 8: first level with two single boxes. oneBoxCount becomes 2, so the label reads
        // "x2".
        if (MyGameManager.levelNumb == 8)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 9: two single boxes, label "x2".
        if (MyGameManager.levelNumb == 9)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 10: two single boxes. This is also the first level where UISetActive leaves the
        // back button visible.
        if (MyGameManager.levelNumb == 10)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 11: two single boxes. EndTeachGame's hint for this level shows the BoxTwo prefab's
        // sprite, although TwoBoxTool stays hidden until level 12.
        if (MyGameManager.levelNumb == 11)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 12: switches to TwoBoxTool alone. twoBoxCount becomes 1 and TwoBoxCount reads
        // "x1". oneBoxCount is not reset, so it keeps whatever value it already held.
        if (MyGameManager.levelNumb == 12)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 13: two-box tool alone, count 1.
        if (MyGameManager.levelNumb == 13)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 14: two-box tool alone, count 1.
        if (MyGameManager.levelNumb == 14)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 15: two-box tool alone, count 1.
        if (MyGameManager.levelNumb == 15)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 16: back to one single box, label "x1"; TwoBoxTool is hidden again.
        if (MyGameManager.levelNumb == 16)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 17: this block lists OneBoxTool before TwoBoxTool, but the result is the same kind
        // of layout: ThreeBoxTool alone with threeBoxCount 1 and label "x1".
        if (MyGameManager.levelNumb == 17)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 18: three-box tool alone, count 1. The wormhole hint text is shown at this level,
        // but the wormhole tools are still hidden.
        if (MyGameManager.levelNumb == 18)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 19: only YellowWormholeTool is shown and no count is assigned at all, so every
        // count in MyGameManager keeps its earlier value.
        if (MyGameManager.levelNumb == 19)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
        }
        // Level 20: three-box tool plus both wormhole tools. threeBoxCount is set to 3, so
        // ThreeBoxCount reads "x3"; the wormhole tools get no count.
        if (MyGameManager.levelNumb == 20)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.threeBoxCount = 3;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 21: only the blue and yellow wormhole tools, and no box counts are touched.
        if (MyGameManager.levelNumb == 21)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
        }
        // Level 22: two-box tool with count 1, plus both wormholes.
        if (MyGameManager.levelNumb == 22)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 23: single box with count 1, plus both wormholes.
        if (MyGameManager.levelNumb == 23)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 24: single and three-box tools together, each with count 1, plus both wormholes.
        // Both labels are written, one after the other.
        if (MyGameManager.levelNumb == 24)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 25: two-box tool with twoBoxCount 2, label "x2", plus both wormholes.
        if (MyGameManager.levelNumb == 25)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.twoBoxCount = 2;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 26: three-box tool with count 1, plus both wormholes.
        if (MyGameManager.levelNumb == 26)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 27: two-box tool with count 1, plus both wormholes.
        if (MyGameManager.levelNumb == 27)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 28: single box with oneBoxCount 3, so the label reads "x3", plus both wormholes.
        if (MyGameManager.levelNumb == 28)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 3;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 29: two-box tool with count 2, plus both wormholes. EndTeachGame repeats the
        // double-click reminder for this level.
        if (MyGameManager.levelNumb == 29)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.twoBoxCount = 2;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 30: all five tools are hidden and no count is assigned. Counts from earlier levels
        // remain in MyGameManager but have no visible button.
        if (MyGameManager.levelNumb == 30)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(false);
        }
        // Level 31: two-box and three-box tools, one each, plus both wormholes.
        if (MyGameManager.levelNumb == 31)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 32: three-box tool with count 1, plus both wormholes.
        if (MyGameManager.levelNumb == 32)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 33: single box with count 1, plus both wormholes.
        if (MyGameManager.levelNumb == 33)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 34: single box and three-box, one each, plus both wormholes.
        if (MyGameManager.levelNumb == 34)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 35: identical to level 34, one single box and one three-box plus both wormholes.
        if (MyGameManager.levelNumb == 35)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 36: two-box and three-box, one each, plus both wormholes.
        if (MyGameManager.levelNumb == 36)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 37: all five tools are shown. Counts are single 2, two-box 1 and three-box 2,
        // giving labels "x2", "x1", "x2".
        if (MyGameManager.levelNumb == 37)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 2;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 38: single box 2 and two-box 1, plus both wormholes; the three-box tool is hidden.
        if (MyGameManager.levelNumb == 38)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 39: all five tools shown, one of each box type.
        if (MyGameManager.levelNumb == 39)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 40: all five tools shown; single box 2, two-box 1, three-box 1.
        if (MyGameManager.levelNumb == 40)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 41: single box 1 and two-box 2, plus both wormholes.
        if (MyGameManager.levelNumb == 41)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 2;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 42: single box and two-box, one each, plus both wormholes.
        if (MyGameManager.levelNumb == 42)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 43: same layout and counts as level 42.
        if (MyGameManager.levelNumb == 43)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 44: all five tools shown, one of each box type, matching level 39.
        if (MyGameManager.levelNumb == 44)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 45: single box 1 and three-box 2, plus both wormholes.
        if (MyGameManager.levelNumb == 45)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 2;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 46: single box and three-box, one each, plus both wormholes.
        if (MyGameManager.levelNumb == 46)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 47: same as level 45, single box 1 and three-box 2.
        if (MyGameManager.levelNumb == 47)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 2;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 48: two-box 1 and three-box 2, plus both wormholes; the single box is hidden.
        if (MyGameManager.levelNumb == 48)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 2;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 49: all five tools shown; single 1, two-box 1, three-box 3, so the three-box label
        // reads "x3".
        if (MyGameManager.levelNumb == 49)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 3;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 50: single box and three-box, one each, plus both wormholes.
        if (MyGameManager.levelNumb == 50)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 51: single box with count 2, plus both wormholes.
        if (MyGameManager.levelNumb == 51)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 52: same as level 51, two single boxes and the wormholes.
        if (MyGameManager.levelNumb == 52)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 53: single box and two-box, one each, plus both wormholes.
        if (MyGameManager.levelNumb == 53)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 54: single box 2 and three-box 1, plus both wormholes.
        if (MyGameManager.levelNumb == 54)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 55: same counts as level 54.
        if (MyGameManager.levelNumb == 55)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 56: two single boxes plus both wormholes.
        if (MyGameManager.levelNumb == 56)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 57: all five tools shown; single 1, two-box 2, three-box 1.
        if (MyGameManager.levelNumb == 57)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 2;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 58: two single boxes plus both wormholes.
        if (MyGameManager.levelNumb == 58)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 59: single box and three-box, one each, plus both wormholes.
        if (MyGameManager.levelNumb == 59)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 1;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 60: single box 2 and two-box 1, plus both wormholes.
        if (MyGameManager.levelNumb == 60)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
        }
        // Level 61: all five tools shown; single 2, two-box 1, three-box 1.
        if (MyGameManager.levelNumb == 61)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.twoBoxCount = 1;
            GameObject.Find("TwoBoxCount").GetComponent<Text>().text = "x" + MyGameManager.twoBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // Level 62: two single boxes plus both wormholes.
        if (MyGameManager.levelNumb == 62)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
        }
        // Level 63 is the highest level handled: single box 2 and three-box 1, plus both
        // wormholes. Any higher level number skips every block, so the tool bar keeps the state it
        // already had.
        if (MyGameManager.levelNumb == 63)
        {
            GameObject.Find("PlaceObjectUI").transform.Find("OneBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("TwoBoxTool").gameObject.SetActive(false);
            GameObject.Find("PlaceObjectUI").transform.Find("ThreeBoxTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("BlueWormholeTool").gameObject.SetActive(true);
            GameObject.Find("PlaceObjectUI").transform.Find("YellowWormholeTool").gameObject.SetActive(true);
            MyGameManager.oneBoxCount = 2;
            GameObject.Find("OneBoxCount").GetComponent<Text>().text = "x" + MyGameManager.oneBoxCount.ToString();
            MyGameManager.threeBoxCount = 1;
            GameObject.Find("ThreeBoxCount").GetComponent<Text>().text = "x" + MyGameManager.threeBoxCount.ToString();
        }
        // These five calls run for every level that reaches ProvideProps, whether or not that
        // level shows the tool. Each target is looked up by its own name. For an absent or
        // inactive object GameObject.Find returns null, and that null is passed on to
        // MyGameManager.ChangeWhite as it is.
        MyGameManager.instance.ChangeWhite(GameObject.Find("OneBox"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("TwoBox"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("ThreeBox"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("BlueWormhole"));
        MyGameManager.instance.ChangeWhite(GameObject.Find("YellowWormhole"));
    }
    /// <summary>
    /// Fills the hint panel for specific levels: the EndText label and, for some levels, the
    /// EndImage picture. Levels it does not list leave both as they were. It expects EndText and
    /// EndImage to be active when a listed level asks for them, and it runs last in UISetActive so
    /// the two panels it shows are not hidden again afterwards.
    /// </summary>
    public void EndTeachGame()
    {
        // Level 1 is the only level that switches the Teach panel on. UISetActive hides Teach only
        // for levels above 1, so nothing later undoes this.
        if (MyGameManager.levelNumb == 1)
        {
            // Teach is reached through GameUI with Transform.Find, which sees inactive direct
            // children. GameUI itself must be active.
            GameObject.Find("GameUI").transform.Find("Teach").gameObject.SetActive(true);
            // The hint tells the player that the button shown below gives game hints at a cost of
            // ten balls. This matches the TipsButton sprite copied into EndImage on the next line.
            GameObject.Find("EndText").GetComponent<Text>().text = "嗨，看到下边这个按钮了吗？它会给你游戏提示哦，但是你需要付出10个小球";
            // The sprite is copied from the tips button's Image rather than loaded separately.
            // Transform.Find reaches the button even though UISetActive may have just hidden it
            // for level 1.
            GameObject.Find("EndImage").GetComponent<Image>().sprite = GameObject.Find("GameScene").transform.Find("TipsButton").GetComponent<Image>().sprite;
        }
        // Level 7 changes only the text. EndImage keeps whatever sprite it already showed.
        if (MyGameManager.levelNumb == 7)
        {
            // Tells the player to double-click an item already placed in the scene to take it
            // back.
            GameObject.Find("EndText").GetComponent<Text>().text = "当你想回收场景中已放置的道具时，双击它！";
        }
        // Level 9 points to the back button, which the hint describes as resetting the balls while
        // keeping the placed items.
        if (MyGameManager.levelNumb == 9)
        {
            GameObject.Find("EndText").GetComponent<Text>().text = "看到下方的按钮了吗？它可以帮助你重置小球并且会保留场景中的道具哦！";
            // The back button's sprite is read through GameScene with Transform.Find, because at
            // level 9 UISetActive has deactivated that button and GameObject.Find would not see
            // it.
            GameObject.Find("EndImage").GetComponent<Image>().sprite = GameObject.Find("GameScene").transform.Find("BackButton").GetComponent<Image>().sprite;
        }
        // Level 11 introduces a new item that bounces the ball like a spring. Its picture comes
        // from a prefab rather than a scene object.
        if (MyGameManager.levelNumb == 11)
        {
            GameObject.Find("EndText").GetComponent<Text>().text = "嗨，获得新道具喽，它可以反弹小球，没错，就像弹簧一样！";
            // Resources.Load reads the prefab at Obj/BoxTwo under a Resources folder without
            // placing it in the scene. The cast gives null if the asset is missing or not a
            // GameObject. The sprite is taken from the prefab's own SpriteRenderer.
            GameObject.Find("EndImage").GetComponent<Image>().sprite = ((Resources.Load("Obj/BoxTwo") as GameObject).GetComponent<SpriteRenderer>().sprite);
        }
        // Level 14 warns the player to press a switch with an item when one appears in the scene.
        if (MyGameManager.levelNumb == 14)
        {
            GameObject.Find("EndText").GetComponent<Text>().text = "当场景中出现下面这个开关时，记得用道具按下它哦";
            // The switch picture comes from the child named Trigger1 directly under the
            // RoadTrigger prefab's root. Transform.Find on the loaded asset searches only that
            // first level of children.
            GameObject.Find("EndImage").GetComponent<Image>().sprite = ((Resources.Load("Obj/RoadTrigger") as GameObject).transform.Find("Trigger1").gameObject.GetComponent<SpriteRenderer>().sprite);
        }
        // Level 16 shows a glass-like item that the hint says breaks when the ball hits it. Its
        // sprite comes from the BoxThree prefab.
        if (MyGameManager.levelNumb == 16)
        {
            GameObject.Find("EndText").GetComponent<Text>().text = "看到像玻璃的道具了吗？小球一撞就会碎哦！";
            GameObject.Find("EndImage").GetComponent<Image>().sprite = ((Resources.Load("Obj/BoxThree") as GameObject).GetComponent<SpriteRenderer>().sprite);
        }
        // Level 18 introduces the wormhole. The hint says it can only be placed on special terrain
        // and only works purple in, red out. The picture is the Wormhole prefab's sprite.
        if (MyGameManager.levelNumb == 18)
        {
            GameObject.Find("EndText").GetComponent<Text>().text = "虫洞隆重出场喽，它只能被放置在特殊地形上，且只能紫进红出哦。";
            GameObject.Find("EndImage").GetComponent<Image>().sprite = ((Resources.Load("Obj/Wormhole") as GameObject).GetComponent<SpriteRenderer>().sprite);
        }
        // Level 19 shows the separate TeachWorm panel instead of changing EndText. This undoes the
        // deactivation that UISetActive applied to it for levels above 1.
        if (MyGameManager.levelNumb == 19)
        {
            GameObject.Find("GameUI").transform.Find("TeachWorm").gameObject.SetActive(true);
        }
        // Level 29 sets only the text, repeating three times the reminder to double-click a placed
        // item to take it back; the picture is left unchanged.
        if (MyGameManager.levelNumb == 29)
        {
            GameObject.Find("EndText").GetComponent<Text>().text = "别忘记了有个功能！双击收回道具！双击收回道具！双击收回道具！";
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
