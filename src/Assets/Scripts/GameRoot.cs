/*
 * Central game controller on the object named "Canvas", reachable through a lazy singleton. In
 * Start it detects the platform, initializes the managers and background, then enters a LogoState.
 * Each frame it advances the current state, reads touch input, runs the swap cooldown and combo
 * countdown, and eases the wall and background colors toward the current mode's palette. A mode
 * change raises ChangeModeEvt, switches the music and fog sprite, and one second later raises
 * ResetWallScaleEvt. Run statistics accumulate in testData, and AccountScore turns them into a
 * score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameRoot : MonoBehaviour
{
    public delegate void ChangeModeFunc();
    public event ChangeModeFunc ChangeModeEvt;
    public event ChangeModeFunc MapChangeColorInstantly;
    public event ChangeModeFunc ResetWallScaleEvt;
    private static GameRoot _instance;
    /// <summary>
    /// Awake normally sets _instance. If it is read before that, the getter finds the object named
    /// "Canvas" and takes its GameRoot, so that name must exist in the scene.
    /// </summary>
    public static GameRoot instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("Canvas").GetComponent<GameRoot>();
            }
            return _instance;
        }
    }

    public DevelopMode developMode = DevelopMode.Debug;
    public bool AdSwitch = false;
    [HideInInspector]
    public PlatForm platform;
    [HideInInspector]
    public RoleCpnt roleMain;
    [HideInInspector]
    public RoleCpnt roleOff;
    [HideInInspector]
    public GameObject fog;
    [HideInInspector]
    public BGCpnt bg;
    public Vector2 sizeDelta;
    public GameState curState;
    public CameraCpnt mainCamera;
    public MapType gameMode = MapType.Green;
    public MapType lastGameMode = MapType.Green;
    public InputDirection inputDirection = InputDirection.center;
    public List<GameObject> cubeContainerList = new List<GameObject>();
    public UnityAdsExample ads;
    [HideInInspector]
    public Color wallColor = Color.white;
    [HideInInspector]
    public Color bgColor = Color.white;
    [HideInInspector]
    public float colorChangeSpeed = 0.1f;
    public Color curColor = Color.white;
    public float colorIntervalTime = 2.2f;
    public float colorTransTime = 0.1f;
    public Sprite fog80;
    public Sprite fog60;
    [HideInInspector]
    public Color[] colorList = { new Color(250f / 255f, 70f / 255f, 230f / 255f)
    ,  new Color(250f / 255f, 20f / 255f, 20f / 255f)
    , new Color(132f / 255f, 1,  109f / 255f)
    , new Color(246f / 255f, 96f / 255f, 20f / 255f)
    , new Color(0f / 255f, 114f / 255f, 214f / 255f)};
    public GameDataBase testData = new GameDataBase();

    public float lastLivingTime = 0f;


    //swap
    private float swapIntervalTime = 0.5f;
    private bool canSwap = true;
    private float swapTimer;
    private bool isSwapable = true;

    

    //input direction
    private Vector2 beginTouchPos;

    //combo
    public int comboNum = 0;
    private float comboTimer;
    private bool isComboing = false;

    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;
        // Platforms not listed leave platform at its default value. Touch input only runs for
        // android or iphone, and the T/O keys only work for editor.
        switch (Application.platform)
        {
            case RuntimePlatform.OSXEditor:
                platform = PlatForm.editor;
                break;
            case RuntimePlatform.WindowsEditor:
                platform = PlatForm.editor;
                break;
            case RuntimePlatform.IPhonePlayer:
                platform = PlatForm.iphone;
                break;
            case RuntimePlatform.Android:
                platform = PlatForm.android;
                break;
            default:
                break;
        }


        sizeDelta = GetComponent<RectTransform>().sizeDelta;
        gameMode = MapType.Green;
        mainCamera = Camera.main.GetComponent<CameraCpnt>();
        // Both countdowns start full, so the first combo window and the first swap cooldown each
        // last a whole interval.
        comboTimer = testData.comboIntervalTime;
        swapTimer = swapIntervalTime;
        ads = GetComponent<UnityAdsExample>();
        // Initialization runs synchronously here, so the managers and the background already exist
        // when the first state is created on the next line.
        LoadInitImmediate();
        curState = new LogoState(this, null);
    }
    void Update()
    {
        // The state updates before input is read, so a swipe or tap detected this frame is only
        // seen by the state on the next frame.
        curState.OnUpdate();
        InputDetect();
        SwapCooldown();
        DetectCombo();
        ColorTrans();
        if (platform == PlatForm.editor)
        {
            if (Input.GetKeyDown(KeyCode.T))
            {
                ChangeMode();
            }
            if (Input.GetKeyDown(KeyCode.O))
            {
                SwapRole();
            }
        }
    }
    /// <summary>
    /// Each frame the colors move colorChangeSpeed of the remaining distance toward the target.
    /// With 0.1, about 90% of the gap is closed after 22 frames (0.9^22 ≈ 0.1). Initial and
    /// unlisted modes leave both colors where they are.
    /// </summary>
    private void ColorTrans()
    {
        switch (gameMode)
        {
            case MapType.Red:
                wallColor = Color.Lerp(wallColor, ColorMgr.cubeColorDict[CubeColor.Red], colorChangeSpeed);
                bgColor = Color.Lerp(bgColor, ColorMgr.bgColorDict[BGColor.Red], colorChangeSpeed);
                break;
            case MapType.Green:
                wallColor = Color.Lerp(wallColor, ColorMgr.cubeColorDict[CubeColor.Green], colorChangeSpeed);
                bgColor = Color.Lerp(bgColor, ColorMgr.bgColorDict[BGColor.Green], colorChangeSpeed);
                break;
            case MapType.Yellow:
                wallColor = Color.Lerp(wallColor, ColorMgr.cubeColorDict[CubeColor.Yellow], colorChangeSpeed);
                bgColor = Color.Lerp(bgColor, ColorMgr.bgColorDict[BGColor.Yellow], colorChangeSpeed);
                break;
            case MapType.Blue:
                wallColor = Color.Lerp(wallColor, ColorMgr.cubeColorDict[CubeColor.Blue], colorChangeSpeed);
                bgColor = Color.Lerp(bgColor, ColorMgr.bgColorDict[BGColor.Blue], colorChangeSpeed);
                break;
            case MapType.Purple:
                wallColor = Color.Lerp(wallColor, ColorMgr.cubeColorDict[CubeColor.Purple], colorChangeSpeed);
                bgColor = Color.Lerp(bgColor, ColorMgr.bgColorDict[BGColor.Purple], colorChangeSpeed);
                break;
            case MapType.Default:
                wallColor = Color.Lerp(wallColor, ColorMgr.cubeColorDict[CubeColor.Default], colorChangeSpeed);
                bgColor = Color.Lerp(bgColor, ColorMgr.bgColorDict[BGColor.Default], colorChangeSpeed);
                break;
            case MapType.Initial:
                break;
            default:
                break;
        }
    }

    private void LoadInitImmediate()
    {
        CubeManager.Init();
        AudioMgr.Init();
        UIMgr.Init();
        MapMgr.Init();
        bg = ResLoad.LoadBG("bg").GetComponent<BGCpnt>();
        // Parenting the background to the main camera makes it move with the camera.
        bg.transform.SetParent(Camera.main.transform);
    }
    /// <summary>
    /// Runs the same sequence as LoadInitImmediate with 0.2 s pauses between steps, about 0.8 s in
    /// all. It only runs when started as a coroutine.
    /// </summary>
    IEnumerator LoadInit()
    {
        CubeManager.Init();
        yield return new WaitForSeconds(0.2f);
        AudioMgr.Init();
        yield return new WaitForSeconds(0.2f);
        UIMgr.Init();
        yield return new WaitForSeconds(0.2f);
        MapMgr.Init();
        yield return new WaitForSeconds(0.2f);
        bg = ResLoad.LoadBG("bg").GetComponent<BGCpnt>();
        bg.transform.SetParent(Camera.main.transform);
    }
    /// <summary>
    /// Only the first touch is read. A swipe is recognized when the larger axis of this frame's
    /// movement exceeds the tolerance. For example, a delta of (6,2) means right on Android but
    /// falls through to the tap check on iPhone, because of the 10-pixel tolerance there. A touch
    /// that ends within the tolerance of where it began counts as a tap and requests a swap.
    /// </summary>
    private void InputDetect()
    {
        if (platform == PlatForm.android || platform == PlatForm.iphone)
        {
            float tolerance = platform == PlatForm.android ? 4f : 10f;
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    beginTouchPos = Input.GetTouch(0).position;
                }

                Vector2 move = Input.touches[0].deltaPosition;
                if (Mathf.Abs(move.x) > Mathf.Abs(move.y) && Mathf.Abs(move.x) > tolerance)
                {
                    inputDirection = move.x > 0 ? InputDirection.right : InputDirection.left;
                }
                else if (Mathf.Abs(move.x) < Mathf.Abs(move.y) && Mathf.Abs(move.y) > tolerance)
                {
                    inputDirection = move.y > 0 ? InputDirection.up : InputDirection.down;
                }
                else if (Vector2.Distance(Input.GetTouch(0).position, beginTouchPos) < tolerance)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        SwapRole();
                    }
                }
            }
            else
            {
                // The last swipe direction persists while a finger is down and only returns to
                // center once no touches remain.
                inputDirection = InputDirection.center;
            }
        }
    }

    /// <summary>
    /// A swap happens only when both roles exist, swapping is enabled, neither role is in a laser
    /// or vortex, both are controllable, and the cooldown allows it. The positions are exchanged
    /// before each role's Swap is called.
    /// </summary>
    public void SwapRole()
    {
        if (roleMain == null || roleOff == null)
        {
            return;
        }
        if (isSwapable == false)
        {
            return;
        }
        if (roleMain.IfInLaser() || roleOff.IfInLaser())
        {
            return;
        }
        if (canSwap && !roleMain.isInVortex && !roleOff.isInVortex && roleMain.isControlable && roleOff.isControlable)
        {
            Vector3 pos = roleMain.transform.position;
            roleMain.transform.position = roleOff.transform.position;
            roleOff.transform.position = pos;

            roleMain.Swap();
            roleOff.Swap();
            // Swapping stays blocked until SwapCooldown next refills its timer.
            canSwap = false;
            AudioMgr.PlaySwapSFX();
        }
    }
    public void SetSwapable(bool swapable)
    {
        isSwapable = swapable;
    }
    /// <summary>
    /// The timer counts down continuously and does not restart on a swap. A swap made 0.4 s into a
    /// 0.5 s cycle is therefore re-enabled 0.1 s later.
    /// </summary>
    private void SwapCooldown()
    {
        swapTimer -= Time.deltaTime;
        if (swapTimer < 0)
        {
            canSwap = true;
            swapTimer = swapIntervalTime;
        }
    }
    #region State Change
    public void GameMenu()
    {
        curState.OnSwitch(GameStatus.Menu);
    }
    public void GameRun()
    {
        curState.OnSwitch(GameStatus.Running);
    }
    public void GamePause()
    {
        curState.OnSwitch(GameStatus.Pause);
    }
    /// <summary>
    /// Needs roleMain, roleOff and fog to be set. Instead of going through OnSwitch, this replaces
    /// the state directly with a new RunningState and passes in the previous one.
    /// </summary>
    public void GameRestart()
    {
        Destroy(roleMain.gameObject);
        Destroy(roleOff.gameObject);
        Destroy(fog);
        curState = new RunningState(this, curState);
    }
    /// <summary>
    /// Destroys the same objects as GameRestart, then lets the current state handle the switch to
    /// Over.
    /// </summary>
    public void GameOver()
    {
        Destroy(roleMain.gameObject);
        Destroy(roleOff.gameObject);
        Destroy(fog);
        curState.OnSwitch(GameStatus.Over);
    }
    #endregion

    /// <summary>
    /// The caller must already have set gameMode to the new mode, because the music and fog are
    /// chosen from it and it is then copied into lastGameMode. Green uses fog80 and the other
    /// colors use fog60. Default and Initial change neither the music nor the fog. A colored mode
    /// needs fog to be set.
    /// </summary>
    public void ChangeMode()
    {
        if (ChangeModeEvt != null)
        {
            ChangeModeEvt();
        }
        InvokeResetWallScale();
        switch (gameMode)
        {
            case MapType.Red:

                AudioMgr.PlayRedBgm();
                fog.GetComponent<SpriteRenderer>().sprite = fog60;

                break;
            case MapType.Green:

                AudioMgr.PlayGreenBgm();
                fog.GetComponent<SpriteRenderer>().sprite = fog80;

                break;
            case MapType.Yellow:
                AudioMgr.PlayYellowBgm();
                fog.GetComponent<SpriteRenderer>().sprite = fog60;
                break;
            case MapType.Blue:
                AudioMgr.PlayBlueBgm();
                fog.GetComponent<SpriteRenderer>().sprite = fog60;
                break;
            case MapType.Purple:
                AudioMgr.PlayPurpleBgm();
                fog.GetComponent<SpriteRenderer>().sprite = fog60;
                break;
            case MapType.Default:
                break;
            case MapType.Initial:
                break;
            default:
                break;
        }
        lastGameMode = gameMode;

        // Counted for every call, including Default and Initial modes.
        testData.changeModeNum++;
    }
    public void InitColor()
    {
        if (MapChangeColorInstantly != null)
        {
            MapChangeColorInstantly();
        }
        InvokeResetWallScale();
    }
    /// <summary>
    /// Invoke looks the method up by its name string, so renaming ResetWallScale stops the delayed
    /// call without any compile error.
    /// </summary>
    public void InvokeResetWallScale()
    {
        Invoke("ResetWallScale", 1f);
    }
    public void ResetWallScale()
    {
        if (ResetWallScaleEvt != null)
        {
            ResetWallScaleEvt();
        }
    }
    /// <summary>
    /// Worked example: 120 meters plus 3 combo hits at 400 each gives 120 + 1200 = 1320, which is
    /// also stored in totalScore.
    /// </summary>
    public int AccountScore()
    {
        int score = 0;
        score += testData.meters;
        score += testData.totalComboHit * testData.comboMultipleNum;
        testData.totalScore = score;
        return score;
    }
    /// <summary>
    /// Clears only the per-run combo, meter and score tallies. changeModeNum, topMeter, topScore
    /// and goldLeafNum are left unchanged.
    /// </summary>
    public void ResetData()
    {
        isComboing = false;
        comboNum = 0;
        testData.totalComboHit = 0;
        testData.meters = 0;
        testData.totalScore = 0;
    }
    //combo
    private void DetectCombo()
    {
        // After the countdown expires it is not refilled, so comboNum is cleared every frame until
        // the next hit. For hits at 0, 0.5 and 0.9 s with a 1 s interval, the combo ends at 1.9 s
        // and adds 3 to totalComboHit.
        comboTimer -= Time.deltaTime;
        if (comboTimer < 0)
        {
            if (isComboing)
            {
                isComboing = false;
                ComboFinish();

            }
            comboNum = 0;
        }
    }

    private void ComboFinish()
    {
        testData.totalComboHit += comboNum;
        Debug.Log("totalComboHit:" + testData.totalComboHit);
    }
    /// <summary>
    /// Each hit refills the countdown and extends the current combo. The bonus label and sound only
    /// play when the current UI panel has a RunningPanelCpnt.
    /// </summary>
    public void ComboHit()
    {
        if (testData.playedNum == 0)
        {
            return;
        }

        isComboing = true;
        comboTimer = testData.comboIntervalTime;
        comboNum++;

        if (UIMgr.curPanel.GetComponent<RunningPanelCpnt>())
        {
            UIMgr.curPanel.GetComponent<RunningPanelCpnt>().FlushBonusTotal(LabelType.PerfectMove);
            AudioMgr.PlayPowerPerfMoveSFX();
        }
    }

}
