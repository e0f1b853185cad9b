/*
 * Runs a scripted tutorial scene. Awake lets it run only on the first visit, tracked by the "Help"
 * PlayerPrefs key; later visits jump to GamePlay. Start fades the screen in, spawns hidden finger
 * prefabs, starts player[1] and points the camera at it. Outside callers pass trigger names to
 * SetTutorialData, which freezes the player, animators and background, shows a localized hint and
 * starts a looping finger-swipe coroutine; HideTutorialData with the same name restores them. The
 * swipe coroutines loop while isAnimationrunning is true, so clearing that flag is what ends them.
 * "Trigger8" fades to black and loads scene index 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class GameTutorial : MonoBehaviour
{
   
    public GameObject tutorialPnl;
    public Image transitionImage;
    public Image title;
    public Text TutArrowLeftCount;
    public TextMeshProUGUI tutorialMsgText;
    public TextMeshProUGUI[] titles;
    public GameObject msgPnl;
    public GameObject startTutorialBtn;
    public GameObject startShootmodebtn, enemy, EnemmyOff;
    private PlayerController playerControllerScript;
    /// <summary>
    /// Cached yield instructions reused on each wait: wait1 holds the opening message for 2 s,
    /// wait5 delays WaitArrow by 1 s and wait6 is the 0.15 s pause between swipe phases.
    /// </summary>
    WaitForSeconds wait1 = new WaitForSeconds(2.0f);
    WaitForSeconds wait2 = new WaitForSeconds(3);
    WaitForSeconds wait3 = new WaitForSeconds(3);
    WaitForSeconds wait4 = new WaitForSeconds(3);
    WaitForSeconds wait5 = new WaitForSeconds(1);
    WaitForSeconds waitarrow = new WaitForSeconds(2);
    WaitForSeconds wait6 = new WaitForSeconds(0.15f);
    /// <summary>
    /// Finger markers built once in Start from Resources prefabs. The first pair serves the up and
    /// down swipe loops, the "(down)" pair serves PlayerFingureDownAnimation1; in each pair the
    /// pressed one moves first, then the released one takes its place and moves back.
    /// </summary>
    private GameObject relFingure = null;
    private GameObject presFingure = null;
    private GameObject reFinguredown = null;
    private GameObject presFinguredown = null;
    /// <summary>
    /// Only player[1] is read by this class, so the array needs at least two entries.
    /// </summary>
    public GameObject[] player;
    /// <summary>
    /// Loop condition of all three finger coroutines: SetTutorialData sets it before starting one
    /// and HideTutorialData clears it to end it.
    /// </summary>
    private bool isAnimationrunning = false;
    /// <summary>
    /// Read at the end of FadeEffect; only Trigger8 sets it, so only the closing fade loads the
    /// next scene.
    /// </summary>
    private bool isLevelload = false;
    private bool isPlayerChanged = false;
    private bool isCollide = false;
    /// <summary>
    /// Trigger cases freeze these by setting speed to 0 and HideTutorialData restores speed 1;
    /// Trigger4 instead disables PlayerAnim outright.
    /// </summary>
    public Animator anim, anim1, anim2, anim3, PlayerAnim;
    LocalizationModel Data;
    /// <summary>
    /// A "Help" value of 0 marks the first visit: it is set to 1 and the tutorial runs; any other
    /// value skips the tutorial by loading the GamePlay scene at once. The game mode and menu music
    /// are set either way.
    /// </summary>
    void Awake()
    {
        MainDriver.Instance.gameMode = EGameMode.ShootMode;
        Data = MainDriver.Instance.LocalizedData;
        MainDriver.Instance.PlayMenuBgMusic();
        if (PlayerPrefs.GetInt("Help", 0) == 0)
        {
            PlayerPrefs.SetInt("Help", 1);
           
        }
        else
        {
            MainDriver.Instance.gameMode = EGameMode.ShootMode;

            Application.LoadLevel("GamePlay");
        }
    }
    /// <summary>
    /// Fades transitionImage toward transparent black, builds the finger markers only if they do
    /// not exist yet, and starts player[1] with the camera following it before the opening message
    /// sequence. The "NAd" key maps 0 to ads shown and any other value to ads removed in GameData.
    /// </summary>
    void Start()
    {
        StartCoroutine(FadeEffect(0));
        if (!relFingure || !presFingure)
        {
            relFingure = Instantiate(Resources.Load("Prefab/releasefinger")) as GameObject;
            relFingure.SetActive(false);
            presFingure = Instantiate(Resources.Load("Prefab/Pressedfingure")) as GameObject;
            presFingure.SetActive(false);

            reFinguredown = Instantiate(Resources.Load("Prefab/releasefinger (down)")) as GameObject;
            reFinguredown.SetActive(false);
            presFinguredown = Instantiate(Resources.Load("Prefab/Pressedfingure (down)")) as GameObject;
            presFinguredown.SetActive(false);
        }

        playerControllerScript = player[1].GetComponent<PlayerController>();
        player[1].GetComponent<PlayerController>().PlayerStart();
        Camera.main.GetComponent<CameraFollow>().SetTarget(player[1].transform);

        StartCoroutine(TutorialMsgSequence());

        if (PlayerPrefs.GetInt("NAd", 0) == 0)
            GameData.isAddremoved = false;
        else
            GameData.isAddremoved = true;
    }

    public void StartTutorial()
    {
        player[1].GetComponent<PlayerController>().isGamerunning = true;
    }
    /// <summary>
    /// Shows the up-swipe fingers only if they already exist; OnEnable runs before Start, so on the
    /// first activation they are still null and nothing happens.
    /// </summary>
    void OnEnable()
    {
        if (relFingure)
            relFingure.SetActive(true);
        if (presFingure)
            presFingure.SetActive(true);
    }
    /// <summary>
    /// Trigger8 reaches this by disabling the component, hiding the up-swipe fingers.
    /// </summary>
    void OnDisable() 
    {
        if (relFingure)
            relFingure.SetActive(false);
        if (presFingure)
            presFingure.SetActive(false);   
    }
    /// <summary>
    /// Mirrors the camera background colour into GameData each frame. On Android the back key loads
    /// scene index 1 asynchronously; once Trigger8 disables the component this check stops.
    /// </summary>
    void Update()
    {
        GameData.camColor = Camera.main.backgroundColor;
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
                Application.LoadLevelAsync(1);
                return;
        }
    }
    /// <summary>
    /// ChangePlayer resumes player[1] and hides the panel, which is then placed at (-250, 0); after
    /// wait1 (2 s) the title image and panel are hidden.
    /// </summary>
    IEnumerator TutorialMsgSequence()
    {
        ChangePlayer();
        msgPnl.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(-250, 0);
        yield return wait1;
        title.enabled = false;
        msgPnl.SetActive(false);
    }

    /// <summary>
    /// t grows by deltaTime / 1.5 each frame, so the loop lasts 0.7 × 1.5 = 1.05 s whatever the
    /// frame rate. Each frame lerps from the current colour rather than a fixed start, so most of
    /// the change happens early. With alpha 0 this fades in; with alpha 1 it fades to black and,
    /// when isLevelload is set, then loads scene index 1.
    /// </summary>
    IEnumerator FadeEffect(float alpha)
    {
        Color color = new Color(0, 0, 0, alpha);
        
        float t = 0;
        while (t < 0.7f)
        {
            t += Time.deltaTime / 1.5f;
           
            transitionImage.color = Color.Lerp(transitionImage.color, color, t);
            yield return null;
        }  
        if (isLevelload)
        {
            PlayerPrefs.SetInt("Help", 1);
            MainDriver.Instance.gameMode = EGameMode.ShootMode;
            Application.LoadLevelAsync(1);           
        }
        
    }

    /// <summary>
    /// Restarts player[1] with swiping off and clears the first two titles, so titles needs at
    /// least two entries.
    /// </summary>
    public void TutorialBtn()
    {
        if (player[1])
        {
            player[1].GetComponent<PlayerController>().PlayerStart();

            player[1].GetComponent<PlayerController>().isSwipeEnabled = false;
        }
        startTutorialBtn.SetActive(false);
        titles[0].text = string.Empty;
        titles[1].text = string.Empty;
    }

    public void ShootModeBtn()
    {
        GameEventManager.TriggerStartBG();
        msgPnl.SetActive(false);
        ChangePlayer();
    }
    /// <summary>
    /// Shared by TutorialMsgSequence and ShootModeBtn: activates player[1], re-caches its
    /// controller, points the camera at it and lets it run without swiping, then hides the message
    /// panel and the shoot-mode button.
    /// </summary>
    void ChangePlayer()
    {
         
        player[1].SetActive(true);
        playerControllerScript = player[1].GetComponent<PlayerController>();
        isPlayerChanged = !isPlayerChanged;
        Camera.main.GetComponent<CameraFollow>().SetTarget(player[1].transform);
        playerControllerScript.isGamerunning = true;
        playerControllerScript.isSwipeEnabled = false;
        msgPnl.SetActive(false);
        startShootmodebtn.SetActive(false);
    }
    
    /// <summary>
    /// Each pass moves the pressed finger toward y = 1, pauses 0.15 s, puts the released finger at
    /// that spot and moves it toward y = -2, then parks the pressed finger there for the next pass.
    /// Mathf.Lerp clamps t, so on the frame t passes 1 (about 1 s) posY lands exactly on the
    /// target.
    /// </summary>
    IEnumerator PlayerFingureUpAnimation()
    {      
        yield return wait6;

        while (isAnimationrunning)
        {


            relFingure.SetActive(false);
            presFingure.SetActive(true);

            float targetY = 1;
            float posY = presFingure.transform.position.y;
            float t = 0;

            while (t < 1)
            {
                // Breaking leaves only this inner loop; the rest of the pass still runs before the
                // outer check ends the coroutine and hides both fingers.
                if (!isAnimationrunning)
                {
                    break;
                }
                t += Time.deltaTime / 1;
                posY = Mathf.Lerp(posY, targetY, t);
                presFingure.transform.position = new Vector3(presFingure.transform.position.x, posY, presFingure.transform.position.z);
                yield return null;
            }
            yield return wait6;

            relFingure.transform.position = presFingure.transform.position;
            relFingure.SetActive(true);
            presFingure.SetActive(false);

            targetY = -2;
            posY = relFingure.transform.position.y;
            t = 0;

            while (t < 1)
            {
                if (!isAnimationrunning)
                {
                    break;
                }
                t += Time.deltaTime / 1;
                posY = Mathf.Lerp(posY, targetY, t);
                relFingure.transform.position = new Vector3(relFingure.transform.position.x, posY, relFingure.transform.position.z);
                yield return null;
            }
            presFingure.transform.position = relFingure.transform.position;
        }
        relFingure.SetActive(false);
        presFingure.SetActive(false);
    }

    /// <summary>
    /// Mirror of PlayerFingureUpAnimation on the same finger pair: the pressed finger moves toward
    /// y = -2 and the released one back toward y = 1.
    /// </summary>
    IEnumerator PlayerFingureDownAnimation()
    {
        yield return wait6;
        while (isAnimationrunning)
        {
            relFingure.SetActive(false);
            presFingure.SetActive(true);

            float targetY = -2;
            float posY = presFingure.transform.position.y;
            float t = 0;

            while (t < 1)
            {
                if (!isAnimationrunning)
                {
                    break;
                }
                t += Time.deltaTime / 1;
                posY = Mathf.Lerp(posY, targetY, t);
                presFingure.transform.position = new Vector3(presFingure.transform.position.x, posY, presFingure.transform.position.z);
                yield return null;
            }
            yield return wait6;
            relFingure.transform.position = presFingure.transform.position;
            relFingure.SetActive(true);
            presFingure.SetActive(false);

            targetY = 1;
            posY = relFingure.transform.position.y;
            t = 0;

            while (t < 1)
            {
                if (!isAnimationrunning)
                {
                    break;
                }
                t += Time.deltaTime / 1;
                posY = Mathf.Lerp(posY, targetY, t);
                relFingure.transform.position = new Vector3(relFingure.transform.position.x, posY, relFingure.transform.position.z);
                yield return null;
            }
            presFingure.transform.position = relFingure.transform.position;
        }
        relFingure.SetActive(false);
        presFingure.SetActive(false);
    }

     /// <summary>
     /// Same motion as PlayerFingureDownAnimation but on the "(down)" finger pair, which Trigger3
     /// places at (51, 1, -5).
     /// </summary>
     IEnumerator PlayerFingureDownAnimation1()
    {
        yield return wait6;
        while (isAnimationrunning)
        {
            reFinguredown.SetActive(false);
            presFinguredown.SetActive(true);

            float targetY = -2;
            float posY = presFinguredown.transform.position.y;
            float t = 0;

            while (t < 1)
            {
                if (!isAnimationrunning)
                {
                    break;
                }
                t += Time.deltaTime / 1;
                posY = Mathf.Lerp(posY, targetY, t);
                presFinguredown.transform.position = new Vector3(presFinguredown.transform.position.x, posY, presFinguredown.transform.position.z);
                yield return null;
            }
            yield return wait6;
            reFinguredown.transform.position = presFinguredown.transform.position;
            reFinguredown.SetActive(true);
            presFinguredown.SetActive(false);

            targetY = 1;
            posY = reFinguredown.transform.position.y;
            t = 0;

            while (t < 1)
            {
                if (!isAnimationrunning)
                {
                    break;
                }
                t += Time.deltaTime / 1;
                posY = Mathf.Lerp(posY, targetY, t);
                reFinguredown.transform.position = new Vector3(reFinguredown.transform.position.x, posY, reFinguredown.transform.position.z);
                yield return null;
            }
            presFinguredown.transform.position = reFinguredown.transform.position;
        }
        reFinguredown.SetActive(false);
        presFinguredown.SetActive(false);
    }

    /// <summary>
    /// After wait5 (1 s) lets the player run again.
    /// </summary>
    IEnumerator WaitArrow()
    {
        yield return wait5;

        playerControllerScript.isGamerunning = true;
    }

    /// <summary>
    /// Trigger1 to Trigger5 each stop the player, enable swiping, place a finger near a fixed world
    /// x (20, 44, 51, 64 or 72), start a swipe loop and show TutorialData lines; with Trigger7 this
    /// reads indices 0 to 8, so the localized array needs at least nine entries. Unknown names do
    /// nothing.
    /// </summary>
    public void SetTutorialData(string name)
    {
        switch (name)
        {
            case "Trigger1":
               
                playerControllerScript.isGamerunning = false;
                playerControllerScript.isSwipeEnabled = true;
                relFingure.SetActive(true);
                relFingure.transform.position = new Vector3(20, -2, -5);
                presFingure.transform.position = new Vector3(20, -2, -5);
                isAnimationrunning = true;
                StartCoroutine(PlayerFingureUpAnimation());
                // This panel position stays for the later triggers, which do not move it.
                msgPnl.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(-300, 190);
                msgPnl.SetActive(true);
               // The char '\n' is concatenated into the string, putting the two localized lines on
               // separate rows.
               tutorialMsgText.text = Data.TutorialData[0] + '\n' + Data.TutorialData[1];
                 
                GameEventManager.TriggerStopBG();

                anim.speed = 0;
                anim1.speed = 0;
                
                PlayerAnim.speed = 0;
                break;

            case "Trigger2":
                playerControllerScript.isGamerunning = false;
                playerControllerScript.isSwipeEnabled = true;
                relFingure.SetActive(true);
                relFingure.transform.position = new Vector3(44, -2, -5);
                presFingure.transform.position = new Vector3(44, -2, -5);
                isAnimationrunning = true;
                StartCoroutine(PlayerFingureUpAnimation());
              tutorialMsgText.text = Data.TutorialData[2] + '\n' + Data.TutorialData[3];
                msgPnl.SetActive(true);
                GameEventManager.TriggerStopBG();
                
                anim.speed = 0;
                anim1.speed = 0;
                anim2.speed = 0;
                PlayerAnim.speed = 0;
                break;

            case "Trigger3":
                playerControllerScript.isGamerunning = false;
                playerControllerScript.isSwipeEnabled = true;
                reFinguredown.SetActive(true);
                reFinguredown.transform.position = new Vector3(51, 1, -5);
                presFinguredown.transform.position = new Vector3(51, 1, -5);
                isAnimationrunning = true;
                StartCoroutine(PlayerFingureDownAnimation1());
             tutorialMsgText.text = Data.TutorialData[4] + '\n' + Data.TutorialData[5];
                msgPnl.SetActive(true);
                GameEventManager.TriggerStopBG();

                anim.speed = 0;
                anim1.speed = 0;
                anim2.speed = 0;
                PlayerAnim.speed = 0;

                break;

            case "Trigger4":
                playerControllerScript.isGamerunning = false;
                playerControllerScript.isSwipeEnabled = true;
                // Only the pressed finger is positioned; PlayerFingureUpAnimation activates it
                // after its first 0.15 s wait.
                presFingure.transform.position = new Vector3(64, -2, -5);
                isAnimationrunning = true;
                StartCoroutine(PlayerFingureUpAnimation());
              tutorialMsgText.text = Data.TutorialData[6];
                msgPnl.SetActive(true);
                // The count is reset then incremented, so it is always 1 here and the label shows
                // "1".
                GameData.shotCount = 0;
                GameData.shotCount = GameData.shotCount + 1;
                TutArrowLeftCount.text = string.Empty + GameData.shotCount;
                PlayerAnim.enabled = false;
                anim1.speed = 0;
                GameEventManager.TriggerStopBG();

                break;

            case "Trigger5":
            
                playerControllerScript.isGamerunning = false;
                playerControllerScript.isSwipeEnabled = true;
                presFingure.transform.position = new Vector3(72, -2, -5);
                isAnimationrunning = true;
                StartCoroutine(PlayerFingureUpAnimation());

              tutorialMsgText.text = Data.TutorialData[7];
                msgPnl.SetActive(true);
                GameData.shotCount = 0;
                GameData.shotCount = GameData.shotCount + 1;
                TutArrowLeftCount.text = string.Empty + GameData.shotCount;
                anim1.speed = 0;
                PlayerAnim.speed = 0;

                GameEventManager.TriggerStopBG();

                break;

            case "Trigger8":
                relFingure.SetActive(false);
                presFingure.SetActive(false);
                // Disabling the component stops Update and runs OnDisable, but coroutines started
                // on it keep running, so the FadeEffect below still completes and loads the scene.
                this.enabled = false;
                isLevelload = true;
                StartCoroutine(FadeEffect(1));
                break;

            // Trigger6 and Trigger7 only hide enemy objects; Trigger7's message stays visible
            // until another call hides the panel.
            case "Trigger6":
                EnemmyOff.SetActive(false);
                break;

            case "Trigger7":
                enemy.SetActive(false);
                tutorialMsgText.text = Data.TutorialData[8];
                msgPnl.SetActive(true);
            
                break;

        }
    }

    /// <summary>
    /// Undoes the matching SetTutorialData case: resumes the player with swiping off, hides the
    /// panel, restores animator speeds and the background, and clears isAnimationrunning so the
    /// running finger loop ends at its next check. Names without a case here, such as Trigger6 to
    /// Trigger8, do nothing.
    /// </summary>
    public void HideTutorialData(string name)
    {
        switch (name)
        {
            case "Trigger1":
                playerControllerScript.isGamerunning = true;
                playerControllerScript.isSwipeEnabled = false;
                relFingure.SetActive(false);
                presFingure.SetActive(false);
                isAnimationrunning = false;
                CancelInvoke("PlayerFingureUpAnimation");
                msgPnl.SetActive(false);
                GameEventManager.TriggerStartBG();

                anim.speed = 1;
                anim1.speed = 1;
                
                PlayerAnim.speed = 1;
                break;

            case "Trigger2":
    
                playerControllerScript.isGamerunning = true;
                playerControllerScript.isSwipeEnabled = false;
                relFingure.SetActive(false);
                presFingure.SetActive(false);
                isAnimationrunning = false;
                msgPnl.SetActive(false);

                anim.speed = 1;
                anim1.speed = 1;
                anim2.speed = 1;

             
                PlayerAnim.speed = 1;

                GameEventManager.TriggerStartBG();
                break;

            case "Trigger3":
                playerControllerScript.isGamerunning = true;
                playerControllerScript.isSwipeEnabled = false;
                // The "(down)" fingers of Trigger3 are not hidden here;
                // PlayerFingureDownAnimation1 hides them itself once isAnimationrunning is false.
                relFingure.SetActive(false);
                presFingure.SetActive(false);
                isAnimationrunning = false;
                CancelInvoke("PlayerFingureDownAnimation");
             tutorialMsgText.text = string.Empty;
                msgPnl.SetActive(false);
                
                anim1.speed = 1;

                anim.speed = 1;
                anim2.speed = 1;

                PlayerAnim.speed = 1;
                GameEventManager.TriggerStartBG();

                break;

            case "Trigger4":
                isAnimationrunning = false;
                CancelInvoke("PlayerFingureUpAnimation");
                GameEventManager.TriggerStartBG();
                PlayerAnim.enabled = true;
                anim1.speed = 1;
                // Leaves player[1]'s sprite material at half alpha after this step.
                player[1].transform.GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0.5f);
                playerControllerScript.isGamerunning = true;
                playerControllerScript.isSwipeEnabled = false;
                msgPnl.SetActive(false);
                startTutorialBtn.SetActive(false);
              tutorialMsgText.text = string.Empty;
                msgPnl.SetActive(false);
                break;

            // The fingers are left for PlayerFingureUpAnimation to hide once it sees
            // isAnimationrunning false.
            case "Trigger5":
                playerControllerScript.isGamerunning = true;
                playerControllerScript.isSwipeEnabled = false;               
                msgPnl.SetActive(false);
                startTutorialBtn.SetActive(false);
                CancelInvoke("WaitArrow");
                isAnimationrunning = false;
              tutorialMsgText.text = string.Empty;
                msgPnl.SetActive(false);
           
                anim1.speed = 1;
                PlayerAnim.speed = 1;
                GameEventManager.TriggerStartBG();

                break;



        }
    }
}
