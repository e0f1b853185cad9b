/*
 * Tracks three tasks per level, judges them against the run's GameData counters, and draws them on
 * the in-game list, the pause menu and a trophy panel with up to three stars. Task texts and icon
 * numbers come from an XML asset. Each task's progress lives in the PlayerPrefs keys Task1 to
 * Task3: 0 means open, 1 means met in the latest run but not yet animated, and 2 means animated
 * and counted as a star. GameStart fills the in-game list with open tasks, while GamePaused and
 * TrophyShow redraw the full list. TrophyShowAuto evaluates the run, redraws, then animates each
 * task at 1 up to 2. Once all three keys are 1 or 2, the coroutine posts a per-level achievement,
 * raises the saved Level by one and resets the three keys to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System;
using Newtonsoft.Json;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads and writes the PlayerPrefs keys Level, Task1, Task2 and Task3, and reads Help and the
/// selected character key. The Inspector arrays taskList, canvasTaskIcons, stars, taskIconList,
/// pauseIcons, trophiesTaskList and pauseTasks are indexed 0 to 2, so each needs at least three
/// entries. taskIcons is indexed up to 9 by the level switch, so it needs at least ten sprites.
/// </summary>
public class TrophiesManager : MonoBehaviour
{
    /// <summary>
    /// HUD labels filled by GetCurrentLevelData. Open tasks are packed into the lowest slots, so
    /// slot 0 is not always task 1.
    /// </summary>
    public TextMeshProUGUI[] taskList;
    /// <summary>
    /// HUD icons paired with taskList by slot. A slot with no open task, or whose XML icon field is
    /// "null", shows transperentImage.
    /// </summary>
    public Image[] canvasTaskIcons;
    /// <summary>
    /// HUD level caption, rewritten at each GameStart from the saved Level, which defaults to 1.
    /// </summary>
    public TextMeshProUGUI lvlNo;
    /// <summary>
    /// Sprite pool shared by both lookups. The XML icon field is parsed to an index into it, and
    /// CurrentTaskList picks fixed indexes 0 to 9 per level.
    /// </summary>
    public Sprite[] taskIcons;
    /// <summary>
    /// Trophy panel icons set per level in CurrentTaskList, and the three stars. Stars fill from
    /// index 0 upward by the number of finished tasks, not by task index. PlayTextAnim needs an
    /// Animator on each star.
    /// </summary>
    public Image[] taskIconList, stars;
    /// <summary>
    /// Trophy panel labels, one per task at its own index, unlike the packed HUD list. PlayTextAnim
    /// fires an Animator trigger on them, so each needs that component.
    /// </summary>
    public TextMeshProUGUI[] trophiesTaskList;
    /// <summary>
    /// Level captions on the trophy panel and the pause menu. Both are rewritten by
    /// CurrentTaskList; levelNo is also rewritten at GameStart.
    /// </summary>
    public TextMeshProUGUI levelNo, pauseLeveno;
    /// <summary>
    /// XML with a Trophies root holding one LevelN element per level. Each element has one child
    /// per task, whose text must contain a '/' separating the description from an icon number or
    /// the word "null".
    /// </summary>
    public TextAsset trophiesXml;
    /// <summary>
    /// Sprite that blanks HUD icon slots that have no open task to show.
    /// </summary>
    public Sprite transperentImage;

    /// <summary>
    /// Pause menu labels that mirror trophiesTaskList, with the same text and colour at each task
    /// index.
    /// </summary>
    public TextMeshProUGUI[] pauseTasks;
    /// <summary>
    /// Pause menu icons that mirror taskIconList, with the same sprite and alpha set per level.
    /// </summary>
    public Image[] pauseIcons;
    /// <summary>
    /// Hidden when the trophy panel opens automatically after a run and shown when it is opened by
    /// TrophyShow, so the animated path offers no back action while it plays.
    /// </summary>
    public GameObject backBtn;

    /// <summary>
    /// Scratch result of splitting one task's XML text on '/'. The starting two-element array is
    /// replaced by each Split call, so its length follows the text.
    /// </summary>
    private string[] taskDetails = new string[2];
    /// <summary>
    /// Set to true by CompareTaskValue when a task first moves from 0 to 1 in this component's
    /// lifetime, and not reset here.
    /// </summary>
    private bool isTask1completed, isTask2completed, isTask3completed;

    /// <summary>
    /// Packed description and icon buffers used by GetCurrentLevelData. They are kept between
    /// calls, but only the first task entries written in the current call are copied to the HUD, so
    /// older entries beyond that count are not shown.
    /// </summary>
    string[] taskText = new string[3];
    string[] taskIcon = new string[3];
    /// <summary>
    /// Reallocated at each GameStart. It marks with 1 the XML child indexes whose task was still
    /// open at that moment.
    /// </summary>
    private int[] alpha;

    /// <summary>
    /// Subscribes the four handlers while the component is enabled. Pairing this with OnDisable
    /// keeps handlers from stacking when the object is re-enabled, since each enable adds every
    /// handler once more.
    /// </summary>
    private void OnEnable()
    {
        GameEventManager.GameStart += GetCurrentLevelData;
        GameEventManager.GamePaused += CurrentTaskList;
        GameEventManager.TrophyShowAuto += CurrentTaskListForGO;
        GameEventManager.TrophyShow += CurrentTaskListTrophy;
    }

    /// <summary>
    /// Removes exactly the handlers added in OnEnable, so raising these events while this component
    /// is disabled or destroyed does not reach it.
    /// </summary>
    private void OnDisable()
    {
        GameEventManager.GameStart -= GetCurrentLevelData;
        GameEventManager.GamePaused -= CurrentTaskList;
        GameEventManager.TrophyShowAuto -= CurrentTaskListForGO;
        GameEventManager.TrophyShow -= CurrentTaskListTrophy;
    }

    /// <summary>
    /// Runs on GameStart. It builds the HUD list of tasks that are still open (key value 0) for the
    /// saved level, packing them into the lowest slots, and writes the level captions.
    /// </summary>
    void GetCurrentLevelData()
    {
        // Writes explicit zeros for task keys that were never saved. Reading a missing key with
        // GetInt also yields 0, so an unsaved task counts as open either way.
        if (!PlayerPrefs.HasKey("Task1"))
        {
            PlayerPrefs.SetInt("Task1", 0);
        }

        if (!PlayerPrefs.HasKey("Task2"))
        {
            PlayerPrefs.SetInt("Task2", 0);
        }

        if (!PlayerPrefs.HasKey("Task3"))
        {
            PlayerPrefs.SetInt("Task3", 0);
        }

        // Blanks all three HUD slots first, so a slot that receives no open task this time does
        // not keep the text or icon from an earlier start.
        taskList[0].text = string.Empty;
        taskList[1].text = string.Empty;
        taskList[2].text = string.Empty;

        canvasTaskIcons[0].sprite = transperentImage;
        canvasTaskIcons[1].sprite = transperentImage;
        canvasTaskIcons[2].sprite = transperentImage;


        // Fresh marks for this start; any index not set below stays 0.
        alpha = new int[3];
        // Next free HUD slot. After the loop it equals the number of open tasks found.
        int task = 0;
        XmlDocument xmlDoc;
        xmlDoc = new XmlDocument();
        // Parses the whole asset again on every call. Malformed XML makes LoadXml throw, and the
        // rest of the method does not run.
        xmlDoc.LoadXml(trophiesXml.text);

        lvlNo.text = "LEVEL " + PlayerPrefs.GetInt("Level", 1);

        // With Level 3 the path is "Trophies/Level3". If no element matches, the loop body is
        // skipped and all three slots stay blank.
        XmlNodeList lvllist = xmlDoc.SelectNodes("Trophies/Level" + PlayerPrefs.GetInt("Level", 1));

        foreach (XmlElement xe in lvllist)
        {
            // Child k is task k+1, so its state is read from the key "Task" + (k + 1).
            for (int k = 0; k < xe.ChildNodes.Count; k++)
            {
                // Only open tasks reach the HUD. Tasks at 1 or 2 are skipped without taking a
                // slot.
                if (PlayerPrefs.GetInt("Task" + (k + 1).ToString()) == 0)
                {
                    // A child text of "text/3" splits into "text" and "3". Text without a '/'
                    // leaves a single-element array, and reading index 1 then throws.
                    taskDetails = xe.ChildNodes[k].InnerText.Split('/');

                    // Packing example: with Task1 at 2 and Task2 and Task3 at 0, children 1 and 2
                    // land in slots 0 and 1, and slot 2 stays blank.
                    taskText[task] = taskDetails[0];
                    taskIcon[task] = taskDetails[1];
                    alpha[k] = 1;

                    task++;
                }
            }

            // Copies only the slots filled in this call, so trailing slots keep the blanks set
            // above.
            for (int i = 0; i < task; i++)
            {
                if (taskText[i] != null)
                    taskList[i].text = taskText[i];

                // The literal string "null" keeps the transparent sprite. Any other value must
                // parse as an integer within taskIcons, or int.Parse or the array index throws.
                if (taskIcon[i] != "null")
                    canvasTaskIcons[i].sprite = taskIcons[int.Parse(taskIcon[i])];
            }
        }

        levelNo.text = "LEVEL " + PlayerPrefs.GetInt("Level", 1);
    }

    /// <summary>
    /// Handler for TrophyShowAuto. It clears the stars, hides the back button, moves tasks the run
    /// satisfied from 0 to 1, redraws every label, then starts the animation that takes those tasks
    /// to 2. CompareTaskValue must run before StartAnim, because StartAnim only animates keys that
    /// already read 1.
    /// </summary>
    void CurrentTaskListForGO()
    {
        stars[0].fillAmount = 0;
        stars[1].fillAmount = 0;
        stars[2].fillAmount = 0;
        backBtn.SetActive(false);
        // Evaluates the just-ended run against the current level's goals before anything reads the
        // task keys.
        CompareTaskValue();
        // Draws labels and icons at their task indexes. Tasks now at 1 are neither yellowed nor
        // cleared here, so the coroutine can colour them as it animates.
        CurrentTaskList();
        // Starts the coroutine, which resets and refills the stars itself, then animates the new
        // completions.
        StartAnim(); 
    }


    /// <summary>
    /// Handler for TrophyShow. It redraws the panel from the saved task states without judging the
    /// run, so nothing changes state and no animation plays.
    /// </summary>
    void CurrentTaskListTrophy()
    {
        stars[0].fillAmount = 0;
        stars[1].fillAmount = 0;
        stars[2].fillAmount = 0;

        CurrentTaskList();
        backBtn.SetActive(true);
    }

    /// <summary>
    /// Writes every task's description to the trophy panel and pause menu at its own index, and
    /// colours tasks at 2 yellow and tasks at 0 white. It fills one star per finished task from the
    /// left, then sets per-level icons from a fixed table. It is also the GamePaused handler.
    /// </summary>
    void CurrentTaskList()
    {
        XmlDocument xmlDoc;
        xmlDoc = new XmlDocument();
        // Parses the asset on every call, like GetCurrentLevelData.
        xmlDoc.LoadXml(trophiesXml.text);

        levelNo.text = "LEVEL " + PlayerPrefs.GetInt("Level", 1);
        pauseLeveno.text = "LEVEL " + PlayerPrefs.GetInt("Level", 1);

        // Selects the saved level's element. With no match, the labels keep their old text, though
        // the icon switch below still runs.
        XmlNodeList lvllist = xmlDoc.SelectNodes("Trophies/Level" + PlayerPrefs.GetInt("Level", 1));

        // Index of the next star to light. Example: Task1 at 0, Task2 at 2 and Task3 at 2 empty
        // stars[0] at k=0, fill stars[0] at k=1 and fill stars[1] at k=2, ending at countNo 2.
        int countNo = 0;

        foreach (XmlElement xe in lvllist)
        {
            // Walks the XML children in order. Child k must have a label at index k in both label
            // arrays.
            for (int k = 0; k < xe.ChildNodes.Count; k++)
            {
                taskDetails = xe.ChildNodes[k].InnerText.Split('/');
                trophiesTaskList[k].text = taskDetails[0];
                pauseTasks[k].text = taskDetails[0];

                // A finished task lights the next unlit star and turns both of its labels yellow.
                // The star index is countNo, not k.
                if (PlayerPrefs.GetInt("Task" + (k + 1).ToString()) == 2)
                {
                    stars[countNo].color = Color.yellow;
                    stars[countNo].fillAmount = 1;
                    trophiesTaskList[k].color = Color.yellow;
                    pauseTasks[k].color = Color.yellow;
                    countNo++;
                }

                // An open task empties the next star and whitens its labels. A task at 1 matches
                // neither branch, so its labels keep their previous colour.
                if (PlayerPrefs.GetInt("Task" + (k + 1).ToString()) == 0)
                {
                    stars[countNo].fillAmount = 0;
                    trophiesTaskList[k].color = Color.white;
                    pauseTasks[k].color = Color.white;
                }
            }
        }

        // Per-level icon table that ignores the XML icon fields. A hidden slot gets alpha 0 and no
        // new sprite, so it keeps its old sprite while invisible. Levels outside 1 to 20 match no
        // case and leave all icons as they were.
        switch (PlayerPrefs.GetInt("Level", 1))
        {
            // Level 1 shows icons only in slots 1 and 2 and hides slot 0.
            case 1:
                taskIconList[1].sprite = taskIcons[7];
                taskIconList[2].sprite = taskIcons[0];

                // taskIconList already holds Image references. GetComponent<Image>() reaches the
                // Image on the same GameObject to change its colour.
                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 0);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                // The pause menu copies the same sprites and alphas so both views match for the
                // level.
                pauseIcons[1].sprite = taskIcons[7];
                pauseIcons[2].sprite = taskIcons[0];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 0);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            // Level 2 and most later levels show all three slots at full alpha.
            case 2:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[8];
                taskIconList[2].sprite = taskIcons[0];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[8];
                pauseIcons[2].sprite = taskIcons[0];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 3:
                taskIconList[0].sprite = taskIcons[2];
                taskIconList[1].sprite = taskIcons[0];
                taskIconList[2].sprite = taskIcons[3];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[2];
                pauseIcons[1].sprite = taskIcons[0];
                pauseIcons[2].sprite = taskIcons[3];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 4:
                taskIconList[0].sprite = taskIcons[4];
                taskIconList[1].sprite = taskIcons[5];
                taskIconList[2].sprite = taskIcons[1];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[4];
                pauseIcons[1].sprite = taskIcons[5];
                pauseIcons[2].sprite = taskIcons[1];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 5:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[8];
                taskIconList[2].sprite = taskIcons[6];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[8];
                pauseIcons[2].sprite = taskIcons[6];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 6:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[0];
                taskIconList[2].sprite = taskIcons[9];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[0];
                pauseIcons[2].sprite = taskIcons[9];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            // Level 7 sets sprites for slots 0 and 1 only and hides slot 2 on both panels.
            case 7:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[2];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 0);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[2];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 0);
                break;

            case 8:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[1];
                taskIconList[2].sprite = taskIcons[3];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[1];
                pauseIcons[2].sprite = taskIcons[3];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 9:
                taskIconList[0].sprite = taskIcons[6];
                taskIconList[1].sprite = taskIcons[0];
                taskIconList[2].sprite = taskIcons[8];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[6];
                pauseIcons[1].sprite = taskIcons[0];
                pauseIcons[2].sprite = taskIcons[8];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            // Level 10 uses the same layout as level 7, with slot 2 hidden.
            case 10:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[2];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 0);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[2];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 0);
                break;

            case 11:
                taskIconList[0].sprite = taskIcons[1];
                taskIconList[1].sprite = taskIcons[3];
                taskIconList[2].sprite = taskIcons[2];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[1];
                pauseIcons[1].sprite = taskIcons[3];
                pauseIcons[2].sprite = taskIcons[2];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 12:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[3];
                taskIconList[2].sprite = taskIcons[2];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[3];
                pauseIcons[2].sprite = taskIcons[2];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 13:
                taskIconList[0].sprite = taskIcons[9];
                taskIconList[1].sprite = taskIcons[0];
                taskIconList[2].sprite = taskIcons[5];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[9];
                pauseIcons[1].sprite = taskIcons[0];
                pauseIcons[2].sprite = taskIcons[5];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 14:
                taskIconList[0].sprite = taskIcons[1];
                taskIconList[1].sprite = taskIcons[8];
                taskIconList[2].sprite = taskIcons[0];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[1];
                pauseIcons[1].sprite = taskIcons[8];
                pauseIcons[2].sprite = taskIcons[0];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 15:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[2];
                taskIconList[2].sprite = taskIcons[6];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[2];
                pauseIcons[2].sprite = taskIcons[6];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            // Level 16 hides slot 0, like level 1, and fills slots 1 and 2.
            case 16:
                taskIconList[1].sprite = taskIcons[3];
                taskIconList[2].sprite = taskIcons[5];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 0);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[1].sprite = taskIcons[3];
                pauseIcons[2].sprite = taskIcons[5];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 0);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 17:
                taskIconList[0].sprite = taskIcons[9];
                taskIconList[1].sprite = taskIcons[0];
                taskIconList[2].sprite = taskIcons[8];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[9];
                pauseIcons[1].sprite = taskIcons[0];
                pauseIcons[2].sprite = taskIcons[8];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 18:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[2];
                taskIconList[2].sprite = taskIcons[6];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[2];
                pauseIcons[2].sprite = taskIcons[6];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 19:
                taskIconList[0].sprite = taskIcons[1];
                taskIconList[1].sprite = taskIcons[3];
                taskIconList[2].sprite = taskIcons[5];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[1];
                pauseIcons[1].sprite = taskIcons[3];
                pauseIcons[2].sprite = taskIcons[5];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;

            case 20:
                taskIconList[0].sprite = taskIcons[7];
                taskIconList[1].sprite = taskIcons[1];
                taskIconList[2].sprite = taskIcons[0];

                taskIconList[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                taskIconList[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);

                pauseIcons[0].sprite = taskIcons[7];
                pauseIcons[1].sprite = taskIcons[1];
                pauseIcons[2].sprite = taskIcons[0];

                pauseIcons[0].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                pauseIcons[2].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                break;
        }
    }

    /// <summary>
    /// Coroutine started by StartAnim. taskNo holds 1 for each task to animate. It first shows the
    /// stars already earned, and after two seconds it grows a star and highlights the label for
    /// each marked task, saving it as 2. If every task is then at 1 or 2, it posts the level
    /// achievement and advances the saved level.
    /// </summary>
    IEnumerator PlayTextAnim(int[] taskNo)
    {
        // currentTask walks the task indexes 0 to 2. starCount is both the number of lit stars and
        // the index of the next star to grow.
        int currentTask = 0, starCount = 0;
        stars[0].fillAmount = 0;
        stars[1].fillAmount = 0;
        stars[2].fillAmount = 0;

        // Counts tasks finished in earlier runs. Tasks at 1 are not counted, so each one has an
        // unlit star left for it and starCount stays below 3 whenever a star is indexed.
        if (PlayerPrefs.GetInt("Task1") == 2) starCount++;
        if (PlayerPrefs.GetInt("Task2") == 2) starCount++;
        if (PlayerPrefs.GetInt("Task3") == 2) starCount++;

        // Lights the earned stars from the left. With Task1 and Task3 at 2, stars[0] and stars[1]
        // are filled.
        for (int i = 0; i < starCount; i++)
        {
            stars[i].fillAmount = 1;
        }

        // Pause before the new stars animate. WaitForSeconds uses scaled time, so it only elapses
        // while Time.timeScale is above zero.
        yield return new WaitForSeconds(2);

        while (currentTask < taskNo.Length)
        {
            // Tasks at 0 or 2 are skipped, and only the index advances.
            if (taskNo[currentTask] == 1)
            {
                float time = 0f; float destination = 1;

                // Fires the scale trigger on the star at the next free position and turns it
                // yellow. The label at the task's own index gets the same trigger and colour.
                stars[starCount].GetComponent<Animator>().SetTrigger("isScale");
                stars[starCount].color = Color.yellow;

                trophiesTaskList[currentTask].GetComponent<Animator>().SetTrigger("isScale");
                trophiesTaskList[currentTask].color = Color.yellow;

                time = 0f;

                // Runs for about 0.7 seconds of game time. At 60 frames per second, time grows by
                // about 0.0167 per frame, so the loop takes roughly 42 frames.
                while (time < 0.7f)
                {
                    time += Time.deltaTime / 1f;
                    // Lerp moves the current fill a fraction time of the remaining gap toward 1.
                    // From 0, the first frame gives about 0.017, and later frames close more of
                    // the gap as time grows.
                    stars[starCount].fillAmount = Mathf.Lerp(stars[starCount].fillAmount, destination, time);
                    yield return null;
                }

                // The star counts only if it filled past 0.3. Otherwise the next marked task
                // animates the same star again.
                if (stars[starCount].fillAmount > 0.3f)
                    starCount++;
                // Saved as 2 only after its animation. If the coroutine stops before this line,
                // for example because the object is deactivated, the key stays 1 and the next
                // automatic show animates it again.
                PlayerPrefs.SetInt("Task" + (currentTask + 1), 2);
            }

            currentTask++;
        }

        // By this point every task at 1 has been rewritten to 2 by the loop, so this test passes
        // when all three tasks are finished.
        if (PlayerPrefs.GetInt("Task1") == 1 || PlayerPrefs.GetInt("Task1") == 2)
        {
            if (PlayerPrefs.GetInt("Task2") == 1 || PlayerPrefs.GetInt("Task2") == 2)
            {
                if (PlayerPrefs.GetInt("Task3") == 1 || PlayerPrefs.GetInt("Task3") == 2)
                {
                    // Captured before the achievement switch so the increment below starts from
                    // the level that was just cleared.
                    int selectedLevel = PlayerPrefs.GetInt("Level", 1);

                    // Unlocking Achivements
                    switch (PlayerPrefs.GetInt("Level", 1))
                    {
                        // Each case passes its level's achievement id string to
                        // MainDriver.Instance.PostAchievement. A level outside 1 to 20 posts
                        // nothing but still advances below.
                        case 1:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_1");
                                break;
                            }
                        case 2:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_2");
                                break;
                            }
                        case 3:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_3");
                                break;
                            }
                        case 4:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_4");
                                break;
                            }
                        case 5:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_5");
                                break;
                            }
                        case 6:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_6");
                                break;
                            }
                        case 7:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_7");
                                break;
                            }
                        case 8:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_8");
                                break;
                            }
                        case 9:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_9");
                                break;
                            }
                        case 10:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_10");
                                break;
                            }
                        case 11:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_11");
                                break;
                            }
                        case 12:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_12");
                                break;
                            }
                        case 13:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_13");
                                break;
                            }
                        case 14:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_14");
                                break;
                            }
                        case 15:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_15");
                                break;
                            }
                        case 16:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_16");
                                break;
                            }
                        case 17:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_17");
                                break;
                            }
                        case 18:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_18");
                                break;
                            }
                        case 19:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_19");
                                break;
                            }
                        case 20:
                            {
                                MainDriver.Instance.PostAchievement("ACHIEVEMENT_ID_LEVEL_20");
                                break;
                            }
                    }

                    // For example, clearing level 5 saves Level 6, which the next GameStart and
                    // CompareTaskValue read.
                    selectedLevel = selectedLevel + 1;
                    PlayerPrefs.SetInt("Level", selectedLevel);
                    // Reopens all three tasks so the new level starts with every task at 0 and no
                    // lit stars.
                    for (int k = 1; k <= 3; k++) PlayerPrefs.SetInt("Task" + k, 0);
                }
            }
        }

        // Final pause before the coroutine ends. Nothing runs after it.
        yield return new WaitForSeconds(3);
    }

    /// <summary>
    /// Marks the tasks whose key is exactly 1, meaning met by CompareTaskValue but not yet
    /// animated, and hands them to PlayTextAnim. Keys at 0 and 2 both become 0 in the array.
    /// </summary>
    void StartAnim()
    {
        // Index i maps to key Task(i+1), matching the label indexes used in PlayTextAnim.
        int[] taskArray = new int[3];

        if (PlayerPrefs.GetInt("Task1") == 1)
        {
            taskArray[0] = 1;
        }
        else
        {
            taskArray[0] = 0;
        }

        if (PlayerPrefs.GetInt("Task2") == 1)
        {
            taskArray[1] = 1;
        }
        else
        {
            taskArray[1] = 0;
        }

        if (PlayerPrefs.GetInt("Task3") == 1)
        {
            taskArray[2] = 1;
        }
        else
        {
            taskArray[2] = 0;
        }

        // The coroutine runs on this MonoBehaviour and stops if its GameObject is deactivated or
        // destroyed.
        StartCoroutine(PlayTextAnim(taskArray));
    }

    /// <summary>
    /// Checks the run counters in GameData against the goals of the saved level and moves each
    /// satisfied task from 0 to 1. A task at 1 or 2 is never changed here, so finished tasks cannot
    /// be lost or re-marked. Levels outside 1 to 20 match no case and change nothing.
    /// </summary>
    void CompareTaskValue()
    {
        switch (PlayerPrefs.GetInt("Level", 1))
        {
            // Level 1 reads the Help preference alongside distance and coin counts.
            case 1:
                #region LEVEL 1    
                // Task 1 of level 1 is met once the Help preference holds 1, whatever the run did.
                if (PlayerPrefs.GetInt("Help") == 1 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.coveredRun >= 10 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 5 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    PlayerPrefs.SetInt("Task3", 1);
                    isTask3completed = true;
                }

                #endregion
                break;

            case 2:
                #region LEVEL 2
                // Example for level 2: coveredRun 25, avoidedObstacles 8 and coins 12 set Task1
                // and Task3 to 1 and leave Task2 at 0.
                if (GameData.coveredRun >= 20 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.avoidedObstacles >= 10 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 10 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 3:
                #region LEVEL 3
                // Level 3 uses pickup counters. megnetCount needs just one for task 3.
                if (GameData.waterBottleCount >= 5 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 30 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.megnetCount >= 1 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 4:
                #region LEVEL 4
                // Task 1 needs at least one kill and task 3 at least five, so a run with five
                // kills marks both at once.
                if (GameData.enemyKilledCount > 0 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.medicineCount >= 5 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.enemyKilledCount >= 5 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 5:
                #region LEVEL 5
                // The coveredRun goal for task 1 grows across levels: 10, 20, 40, 60, 100, 150,
                // 200, 300, 400, 500 and 600 at levels 1, 2, 5, 6, 7, 8, 10, 12, 15, 18 and 20.
                if (GameData.coveredRun >= 40 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.avoidedObstacles >= 20 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.foodCaneCount >= 5 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 6:
                #region LEVEL 6
                if (GameData.coveredRun >= 60 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 50 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                // Level 6 task 3 is a flag test, met whenever GameData.isplayerRevived is true
                // when this runs.
                if (GameData.isplayerRevived && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 7:
                #region LEVEL 7
                if (GameData.coveredRun >= 100 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.waterBottleCount >= 20 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                // Level 7 task 3 reads the saved selected-character number and is met above 0.
                // Levels 10 and 16 use the same key with goals above 1 and above 2.
                if (PlayerPrefs.GetInt(Constants.CURRENT_SELECTED_CHARACTER) > 0 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 8:
                #region LEVEL 8
                if (GameData.coveredRun >= 150 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.enemyKilledCount >= 40 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.megnetCount >= 3 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 9:
                #region LEVEL 9
                // Level 9 mixes pickup, coin and obstacle goals, with none based on distance.
                if (GameData.foodCaneCount >= 10 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 70 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.avoidedObstacles >= 50 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 10:
                #region LEVEL 10
                if (GameData.coveredRun >= 200 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.waterBottleCount >= 20 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                // Level 10 repeats level 7's first two goals with higher distance, and needs a
                // character number above 1.
                if (PlayerPrefs.GetInt(Constants.CURRENT_SELECTED_CHARACTER) > 1 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 11:
                #region LEVEL 11
                // Level 11 has no distance goal and relies on kills, coins and food pickups.
                if (GameData.enemyKilledCount >= 50 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 80 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.foodCaneCount >= 20 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 12:
                #region LEVEL 12
                if (GameData.coveredRun >= 300 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                // Level 12 mixes distance, magnet and water goals.
                if (GameData.megnetCount >= 5 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.waterBottleCount >= 10 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 13:
                #region LEVEL 13
                // Level 13 task 1 is met by the revive flag, like level 6 task 3 and level 17 task
                // 1.
                if (GameData.isplayerRevived && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 100 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.medicineCount >= 10 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 14:
                #region LEVEL 14
                // Level 14 needs 80 kills and 80 avoided obstacles, with coins at 150.
                if (GameData.enemyKilledCount >= 80 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.avoidedObstacles >= 80 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 150 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 15:
                #region LEVEL 15
                // Level 15 pairs its distance goal with two pickup goals of 30 each.
                if (GameData.coveredRun >= 400 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.waterBottleCount >= 30 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.foodCaneCount >= 30 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 16:
                #region LEVEL 16
                // Level 16 task 1 needs a selected-character number above 2.
                if (PlayerPrefs.GetInt(Constants.CURRENT_SELECTED_CHARACTER) > 2 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.megnetCount >= 10 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.medicineCount >= 30 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 17:
                #region LEVEL 17
                // Level 17 repeats level 13's revive goal with higher coin and obstacle goals.
                if (GameData.isplayerRevived && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 200 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.avoidedObstacles >= 100 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 18:
                #region LEVEL 18
                // Level 18 uses the same three kinds of goal as level 15 with higher numbers.
                if (GameData.coveredRun >= 500 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.waterBottleCount >= 50 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.foodCaneCount >= 50 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 19:
                #region LEVEL 19
                // Level 19 needs 100 kills, 20 magnets and 50 medicines.
                if (GameData.enemyKilledCount >= 100 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.megnetCount >= 20 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.medicineCount >= 50 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;

            case 20:
                #region LEVEL 20
                // Level 20 has the highest distance, kill and coin goals in the table. Clearing it
                // still advances the saved Level to 21, which matches no case here.
                if (GameData.coveredRun >= 600 && PlayerPrefs.GetInt("Task1") == 0)
                {
                    isTask1completed = true;
                    PlayerPrefs.SetInt("Task1", 1);
                }

                if (GameData.enemyKilledCount >= 200 && PlayerPrefs.GetInt("Task2") == 0)
                {
                    isTask2completed = true;
                    PlayerPrefs.SetInt("Task2", 1);
                }

                if (GameData.coinsCollectedInCurrentGame >= 300 && PlayerPrefs.GetInt("Task3") == 0)
                {
                    isTask3completed = true;
                    PlayerPrefs.SetInt("Task3", 1);
                }
                #endregion
                break;
        }
    }
}
