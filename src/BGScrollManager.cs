/*
 * Scrolls three textured background layers at different rates and fades them, along with the
 * camera's background color, through a repeating cycle of color sets. A single instance is kept as
 * a singleton and carried across scene loads. In each running frame, Update turns a timer of
 * unscaled time into texture offsets on the layers' shared materials. RGB runs every 20 seconds
 * and moves the color targets that Update lerps toward. The StartBG, StopBG and GameOver events
 * switch scrolling on and off, and the stop handler records the camera color that the start
 * handler puts back.
 */
using UnityEngine;

public class BGScrollManager : MonoBehaviour
{

    private static BGScrollManager instance = null;
    public static BGScrollManager Instance
    {
        get { return instance; }
    }
    public GameObject backLayer;
    public GameObject frontLayer;
    public GameObject groundLayer;
    /// <summary>
    /// The four color arrays are indexed together by colorIndex. Start reads entries 0 and 1 and
    /// RGB reaches index 3, so each array needs at least four entries.
    /// </summary>
    public Color[] colorListBack;
    public Color[] colorListFront;
    public Color[] colorListGround;
    public Color[] colorListCam;
    private Vector2 savedBGOffset_back;
    private Vector2 savedBGOffset_front;
    private Vector2 savedBGOffset_ground;
    Renderer backRenderer;
    Renderer frontRenderer;
    Renderer groundRenderer;
    /// <summary>
    /// Scroll rates in texture units per second of bgTimer. Example: after 100 timer seconds the
    /// back offset is 1.0, which wraps to 0, and the ground offset is 6.8.
    /// </summary>
    float backScrollSpeed = 0.01f;
    float frontScrollSpeed = 0.03f;
    float groundScrollSpeed = 0.068f;
    /// <summary>
    /// Only ever increased, and never reset in this class.
    /// </summary>
    float bgTimer = 0;
    public bool isGameRunning = false;
    int colorIndex = 0;
    Color nextColor_back, nextColor_front, nextColor_ground;
    Color nextColor_Cam;
    Color lastCamcolor;

    //colorChangespeed should not exceed 0.1
    float colorChangespeed = 0.1f;
    /// <summary>
    /// When true, bgTimer grows at a tenth of real time, so every layer scrolls ten times slower;
    /// the color fade is unaffected.
    /// </summary>
    bool slowDown = false;

    Vector2 offsetBack = new Vector2(0, 0);
    Vector2 offsetFront = new Vector2(0, 0);
    Vector2 offsetGround = new Vector2(0, 0);
    private Camera mainCamera;

    /// <summary>
    /// These subscriptions pair with the removals in OnDisable, so a disabled or destroyed manager
    /// stops receiving events.
    /// </summary>
    private void OnEnable()
    {
        GameEventManager.StartBG += StartBGScroll;
        GameEventManager.StopBG += StopBGScroll;
        GameEventManager.GameOver += StopBGScroll;
    }

    void OnDisable()
    {
        GameEventManager.StartBG -= StartBGScroll;
        GameEventManager.StopBG -= StopBGScroll;
        GameEventManager.GameOver -= StopBGScroll;
    }

    void Awake()
    {

        // A second manager destroys its whole GameObject and skips the camera lookup, which leaves
        // the first instance in charge.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        mainCamera = Camera.main;
    }

    void OnLevelWasLoaded(int level)
    {
        // The camera cached in Awake went with the scene it belonged to.
        mainCamera = Camera.main;
        // The level argument is the build index. At indices 0 and 1 the new camera keeps its own
        // color; from index 2 onward GameData.camColor is applied.
        if (level > 1)
        {
            mainCamera.backgroundColor = GameData.camColor;
        }

    }

    // Use this for initialization
    void Start()
    {

        Instance.backRenderer = Instance.backLayer.transform.GetComponent<MeshRenderer>();
        Instance.savedBGOffset_back = new Vector2(0.5f, 0);
        Instance.frontRenderer = Instance.frontLayer.transform.GetComponent<MeshRenderer>();
        Instance.savedBGOffset_front = new Vector2(0.25f, 0);
        Instance.groundRenderer = Instance.groundLayer.transform.GetComponent<MeshRenderer>();
        Instance.savedBGOffset_ground = Vector2.zero;
        // Init must run after Awake, because it reads the cached mainCamera.
        Init();

        // The chained assignment paints each material with entry 0, and the next line moves the
        // target to entry 1, so the first fade runs from 0 toward 1. These are shared materials,
        // so every renderer using them changes.
        Instance.groundRenderer.sharedMaterial.color = Instance.nextColor_ground = colorListGround[colorIndex];
        Instance.nextColor_ground = colorListGround[colorIndex + 1];
        Instance.backRenderer.sharedMaterial.color = Instance.nextColor_back = colorListBack[colorIndex];
        Instance.nextColor_back = colorListBack[colorIndex + 1];
        Instance.frontRenderer.sharedMaterial.color = Instance.nextColor_front = colorListFront[colorIndex];
        Instance.nextColor_front = colorListFront[colorIndex + 1];
        mainCamera.backgroundColor = Instance.nextColor_Cam = colorListCam[colorIndex];
        Instance.nextColor_Cam = colorListCam[colorIndex + 1];
        lastCamcolor = colorListCam[0];

        // RGB is first called after 20 seconds and then every 20 seconds. It is found by its name
        // string, so renaming RGB silently stops the cycle.
        InvokeRepeating("RGB", 20f, 20f);
        DontDestroyOnLoad(gameObject);
    }

    void Init()
    {
        transform.position = mainCamera.transform.position;
        Instance.isGameRunning = true;
        Instance.isGameRunning = true;
    }

    public void SlowDownBGs()
    {
        slowDown = true;
    }

    public void SpeedUpBGs()
    {
        slowDown = false;
    }

    /// <summary>
    /// Advances the fade target. Starting from target 1, the following targets are 2, 3, 0, then 1,
    /// 2, 3, 0 again: after index 3 the index goes back to -1, so the next step targets 1.
    /// </summary>
    void RGB()
    {

        Instance.colorIndex += 1;

        if (Instance.colorIndex < 3)
        {
            Instance.nextColor_ground = colorListGround[colorIndex + 1];
            Instance.nextColor_back = colorListBack[colorIndex + 1];
            Instance.nextColor_front = colorListFront[colorIndex + 1];
            Instance.nextColor_Cam = colorListCam[colorIndex + 1];
        }
        else
        {
            Instance.colorIndex = -1;
            Instance.nextColor_ground = colorListGround[colorIndex + 1];
            Instance.nextColor_back = colorListBack[colorIndex + 1];
            Instance.nextColor_front = colorListFront[colorIndex + 1];
            Instance.nextColor_Cam = colorListCam[colorIndex + 1];
        }
    }


    // Update is called once per frame
    void Update()
    {
        // The fade runs whether or not scrolling is on. Each frame covers a fraction of 0.1 ×
        // deltaTime of the remaining gap, so about 1 − e^(−2) ≈ 86% of one step is done before RGB
        // picks the next target.
        if (MainDriver.Instance.gameMode != EGameMode.TUTORIAL && PlayerController.distanceTraveled > 100)
        {
            Instance.groundRenderer.sharedMaterial.color = Color.Lerp(Instance.groundRenderer.sharedMaterial.color, Instance.nextColor_ground, colorChangespeed * Time.deltaTime);
            Instance.backRenderer.sharedMaterial.color = Color.Lerp(Instance.backRenderer.sharedMaterial.color, Instance.nextColor_back, colorChangespeed * Time.deltaTime);
            Instance.frontRenderer.sharedMaterial.color = Color.Lerp(Instance.frontRenderer.sharedMaterial.color, Instance.nextColor_front, colorChangespeed * Time.deltaTime);
            mainCamera.backgroundColor = Color.Lerp(mainCamera.backgroundColor, nextColor_Cam, colorChangespeed * Time.deltaTime);
        }


        if (Instance.isGameRunning)
        {

            if (!slowDown)
            {
                // The timer grows by the frame's real time, so scroll distance does not follow the
                // number of frames drawn.
                Instance.bgTimer += Time.unscaledDeltaTime;

            }
            else
            {
                Instance.bgTimer += Time.unscaledDeltaTime / 10;
            }

            // Mathf.Repeat keeps x in [0, 1). For example, a bgTimer of 150 gives 1.5, which
            // becomes 0.5.
            offsetBack.x = Mathf.Repeat(Instance.bgTimer * Instance.backScrollSpeed, 1f);

            offsetBack.y = Instance.savedBGOffset_back.y;

            Instance.backRenderer.sharedMaterial.SetTextureOffset("_MainTex", offsetBack);


            // The front and ground layers wrap at the whole numbers 20 and 30, which show the same
            // image on a repeating texture, so the wrap causes no visible jump.
            offsetFront.x = Mathf.Repeat(Instance.bgTimer * Instance.frontScrollSpeed, 20);

            offsetFront.y = Instance.savedBGOffset_front.y;

            Instance.frontRenderer.sharedMaterial.SetTextureOffset("_MainTex", offsetFront);

            offsetGround.x = Mathf.Repeat(Instance.bgTimer * Instance.groundScrollSpeed, 30);

            offsetGround.y = Instance.savedBGOffset_ground.y;


            Instance.groundRenderer.sharedMaterial.SetTextureOffset("_MainTex", offsetGround);

            // Each running frame sets z back to 25, whatever StartBGScroll set.
            transform.position = new Vector3(mainCamera.transform.position.x, 0, 25);

        }


    }

    void StopBGScroll()
    {
        Instance.isGameRunning = false;
        lastCamcolor = mainCamera.backgroundColor;
    }

    void StartBGScroll()
    {


        // The offsets return to their saved values, but bgTimer keeps its count, so from the next
        // Update the x offsets continue from the timer.
        Instance.groundRenderer.sharedMaterial.SetTextureOffset("_MainTex", Instance.savedBGOffset_ground);
        Instance.backRenderer.sharedMaterial.SetTextureOffset("_MainTex", Instance.savedBGOffset_back);
        Instance.frontRenderer.sharedMaterial.SetTextureOffset("_MainTex", Instance.savedBGOffset_front);
        Instance.isGameRunning = true;
        mainCamera.backgroundColor = lastCamcolor;
        transform.position = new Vector3(mainCamera.transform.position.x, 0, -10);
        // SetParent keeps the world position by default, so the layers stay where the previous
        // line put them and then move with the camera.
        transform.SetParent(mainCamera.transform);
    }
}
