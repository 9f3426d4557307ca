/*
 * Runs the game as a state machine: the current state is stored in root.curState, and its OnUpdate
 * drives each frame. Each state's constructor stores root and the previous state, then calls
 * OnEnter immediately. OnSwitch runs the old state's OnExit, then builds the new state, so the new
 * OnEnter runs while root.curState still points at the old state, and only afterwards is the new
 * state assigned. LogoState moves to the menu by itself, RunningState can branch to the tutorial
 * or to pause, and PauseState resumes by putting its saved lastState back instead of building a
 * new state.
 */
using UnityEngine;

public abstract class GameState
{
    /// <summary>
    /// Shared by all states. lastState is the state to resume, and PauseState.OnReturn restores it.
    /// </summary>
    protected GameRoot root;
    protected GameState lastState;

    public abstract void OnEnter();
    public abstract void OnUpdate();
    public abstract void OnExit();
    public abstract void OnReturn();

    public virtual void OnSwitch(GameStatus state)
    {
        this.OnExit();
        // OnExit has already run by this point, so a status without a case leaves root.curState
        // unchanged but torn down.
        switch (state)
        {
            case GameStatus.Logo:
                root.curState = new LogoState(root, root.curState);
                break;
            case GameStatus.Menu:
                root.curState = new MenuState(root, root.curState);
                break;
            case GameStatus.Running:
                root.curState = new RunningState(root, root.curState);
                break;
            case GameStatus.Pause:
                root.curState = new PauseState(root, root.curState);
                break;
            case GameStatus.Over:
                root.curState = new OverState(root, root.curState);
                break;
            case GameStatus.ToturialOne:
                root.curState = new ToturialOneState(root, root.curState);
                break;
            case GameStatus.ToturialTwo:
                // Tutorial steps after the first copy the current step's lastState instead of
                // pointing at the step itself. Example: Running switches to ToturialOne, whose
                // lastState is that RunningState. ToturialTwo receives ToturialOne.lastState, the
                // same RunningState, and so on through ToturialSix, so no tutorial step is ever
                // stored as a previous state.
                root.curState = new ToturialTwoState(root, root.curState.lastState);
                break;
            case GameStatus.ToturialThree:
                root.curState = new ToturialThreeState(root, root.curState.lastState);
                break;
            case GameStatus.ToturialFour:
                root.curState = new ToturialFourState(root, root.curState.lastState);
                break;
            case GameStatus.ToturialFive:
                root.curState = new ToturialFiveState(root, root.curState.lastState);
                break;
            case GameStatus.ToturialSix:
                root.curState = new ToturialSixState(root, root.curState.lastState);
                break;
        }
    }
}
public class LogoState : GameState
{
    GameObject logo;
    float remainTime = 3;
    /// <summary>
    /// 传入游戏根节点
    /// </summary>
    /// <param name="root"></param>
    public LogoState(GameRoot root, GameState state)
    {
        //初始化
        this.root = root;
        this.lastState = state;
        OnEnter();
    }
    public override void OnEnter()
    {
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Logo State");
        }
        //加载logo
        logo = ResLoad.LoadLogo("Second");
        // Every listed platform gets 3 seconds. An unlisted platform keeps the field's initial
        // value, which is also 3.
        switch (GameRoot.instance.platform)
        {
            case PlatForm.editor:
                remainTime = 3;
                break;
            case PlatForm.windows:
                remainTime = 3;
                break;
            case PlatForm.iphone:
                remainTime = 3;
                break;
            case PlatForm.android:
                remainTime = 3;
                break;
        }
    }
    public override void OnExit()
    {
        GameObject.Destroy(logo);
    }
    public override void OnReturn()
    {

    }
    public override void OnUpdate()
    {

        // The first frame that takes the countdown below zero switches to the menu, and this
        // state's OnExit then destroys the logo.
        remainTime -= Time.deltaTime;
        if (remainTime < 0)
        {
            this.OnSwitch(GameStatus.Menu);
        }
    }
}
public class MenuState : GameState
{
    /// <summary>
    /// This field initialiser reads GameRoot.instance, so a MenuState can only be built once the
    /// root singleton exists. The value is how long each background colour is held.
    /// </summary>
    float timer = GameRoot.instance.colorIntervalTime;
    public MenuState(GameRoot root, GameState state)
    {
        this.root = root;
        this.lastState = state;
        OnEnter();
    }
    public override void OnEnter()
    {
        //读取数据
        DataProcess.LoadData();

        // Both the current and the previous mode are reset to Green every time the menu is
        // entered.
        root.gameMode = MapType.Green;
        root.lastGameMode = MapType.Green;
        root.mainCamera.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);
        root.mainCamera.SetMenuState();
        UIMgr.ShowMenuPanel();
        AudioMgr.PlayMenuBGM();
        root.InitColor();
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("MenuState");
        }
    }
    public override void OnExit()
    {
        UIMgr.HideMenuPanel();
    }
    public override void OnUpdate()
    {
        // Every frame the background eases toward curColor. When the timer runs out, it restarts
        // and a different colour is drawn at random. The loop keeps drawing until the colour
        // differs, so colorList needs at least two distinct colours or the loop never ends.
        ChangeColor(GameRoot.instance.curColor);
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            timer = GameRoot.instance.colorIntervalTime;
            while (true)
            {
                int index = Random.Range(0, GameRoot.instance.colorList.Length);
                if (GameRoot.instance.curColor != GameRoot.instance.colorList[index])
                {
                    GameRoot.instance.curColor = GameRoot.instance.colorList[index];
                    break;
                }
            }
        }

        if (root.platform == PlatForm.android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))                 //返回键,退出游戏
            {
                Application.Quit();
            }
        }
    }
    private void ChangeColor(Color color)
    {
        // Lerping by a fixed factor each frame covers that fraction of the remaining gap. With
        // colorTransTime 0.1, a channel moving from 0 to 1 reads 0.1, then 0.19, then 0.271,
        // easing in rather than arriving at a set time.
        Color curColor = GameRoot.instance.transform.FindChild("MenuPanel/BG").GetComponent<SpriteRenderer>().material.color;
        curColor = Color.Lerp(curColor, color, GameRoot.instance.colorTransTime);
        GameRoot.instance.transform.FindChild("MenuPanel/BG").GetComponent<SpriteRenderer>().material.color = curColor;
    }

    public override void OnReturn()
    {

    }
}
public class OverState : GameState
{
    public OverState(GameRoot root, GameState state)
    {
        //初始化
        this.root = root;
        this.lastState = state;
        OnEnter();
    }
    public override void OnEnter()
    {
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Enter Over State");
        }
        // Destroys the two roles and the fog that RunningState created, so the next run must
        // create them again. Data is saved after the over panel is shown.
        Object.Destroy(root.roleMain.gameObject);
        Object.Destroy(root.roleOff.gameObject);
        Object.Destroy(root.fog);
        root.mainCamera.SetMenuState();
        UIMgr.ShowOverPanel();//显示游戏结束界面包含成绩
        DataProcess.SaveData();                 //保存数据
        AudioMgr.PlayFailurBGM();               //播放失败音效
    }
    public override void OnExit()
    {
        // Leaving game over clears the placed maps and resets root data, so the next run's maps
        // start again from slot zero.
        UIMgr.HideOverPanel();
        MapMgr.ClearMaps();
        root.ResetData();   //重置数据
    }

    public override void OnReturn()
    {

    }

    public override void OnUpdate()
    {
        if (root.platform == PlatForm.android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))                 //返回键,回到主界面
            {
                root.curState.OnSwitch(GameStatus.Menu);
            }
        }
    }
}
public class PauseState : GameState
{

    public PauseState(GameRoot root, GameState state)
    {
        //初始化
        this.root = root;
        this.lastState = state;

        OnEnter();
    }
    public override void OnEnter()
    {
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Pause State");
        }

        //Pause game.
        Time.timeScale = 0;

        //Show pause panel;
        UIMgr.ShowPausePanel();

        // Scaled time is frozen and swapping is blocked while paused. OnExit and OnReturn both set
        // timeScale back to 1.
        root.SetSwapable(false);

    }


    public override void OnExit()
    {
        Time.timeScale = 1;

        UIMgr.HidePausePanel();
    }
    public override void OnReturn()
    {
        Time.timeScale = 1;

        UIMgr.HidePausePanel();

        // Resuming reuses the saved state object without calling its OnEnter, so maps, roles and
        // fog stay as they were. For a running game, the swap lockout restarts. lastLivingTime,
        // which RunningState.OnExit turns into elapsed seconds, is turned back into a start time.
        // Example: started at 10 s and exited at 40 s gives 30; resuming at 45 s sets it to 15, so
        // a later exit at 75 s gives 60.
        if (lastState.GetType() == typeof(RunningState))
        {
            UIMgr.ShowRunningPanel();
            (lastState as RunningState).RestrictSwapInit();
            root.lastLivingTime = Time.timeSinceLevelLoad - root.lastLivingTime;
        }

        // Assigning lastState directly bypasses OnSwitch and this state's OnExit, which is why the
        // panel and timeScale are restored just above.
        root.curState = lastState;
    }
    public override void OnUpdate()
    {
        // Input still registers while timeScale is 0, so Escape can resume the game.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            root.curState.OnReturn();
        }
    }
}
public class RunningState : GameState
{
    //控制CLOCK来重置交换时间
    bool swapTrigger = false;
    float swapTimer = 0;

    public RunningState(GameRoot root, GameState state)
    {

        //初始化
        this.root = root;
        this.lastState = state;

        OnEnter();
    }

    public override void OnEnter()
    {
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Running State");
        }
        // Records the start time and creates fog, roles and maps before the running panel appears.
        // The roles must exist before any tutorial step, since those steps read root.roleMain and
        // root.roleOff.
        Camera.main.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);

        //初始化关卡存活时间
        root.lastLivingTime = Time.timeSinceLevelLoad;

        //将游戏初始模式设置为Green
        root.gameMode = MapType.Green;

        //设置背景渐变开启保证从第一颜色切换开始
        root.bg.ChangeColorInstantly();

        //加载雾气效果
        root.fog = ResLoad.LoadBG("fog");
        root.fog.transform.localScale = new Vector3(5200, 5200, 0);

        RestrictSwapInit();

        //初始化角色
        RoleInit();

        //初始化地图
        MapInit();

        AudioMgr.PlayGreenBgm();
        UIMgr.ShowRunningPanel();

        root.ChangeMode();
    }

    public override void OnExit()
    {
        // Turns the stored start time into seconds survived: entered at 12 s and left at 47 s
        // gives 35.
        root.lastLivingTime = Time.timeSinceLevelLoad - root.lastLivingTime;
        Debug.Log(root.lastLivingTime);
        UIMgr.HideRunningPanel();
    }
    public override void OnReturn()
    {

    }
    public override void OnUpdate()
    {
        RestrictSwap();
        // In Release, a save with no games played switches to the tutorial on the first frame.
        // OnSwitch runs this state's OnExit, and ToturialOne keeps this RunningState as its
        // lastState.
        if (root.developMode == DevelopMode.Release)
        {
            if (root.testData.playedNum == 0)
            {
                root.curState.OnSwitch(GameStatus.ToturialOne);
            }
        }


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            root.GamePause();
        }
    }


    //角色初始化
    private void RoleInit()
    {
        //实例化角色白色
        root.roleMain = ResLoad.LoadRole("WhiteBoy").GetComponent<RoleCpnt>();
        // The two roles mirror each other at x = -505 and x = 505 on the same y, and both use the
        // Player tag.
        root.roleMain.transform.localPosition = new Vector3(-505, -359, -1f);
        root.roleMain.transform.localScale = new Vector3(102, 102, 102);
        root.roleMain.tag = "Player";
        //实例化角色黑色
        root.roleOff = ResLoad.LoadRole("BlackBoy").GetComponent<RoleCpnt>();
        root.roleOff.transform.localPosition = new Vector3(505, -359, -1f);
        root.roleOff.transform.localScale = new Vector3(102, 102, 102);
        root.roleOff.tag = "Player";
    }
    //地图初始化
    private void MapInit()
    {
        //重置地图位置及数量
        MapMgr.SpawnMap(MapType.Initial);
        // After the initial map in slot 0 (y = -512), two more maps fill slots 1 and 2 (y = 512
        // and 1536). A first Release play uses the tutorial maps from defaultList, Test mode uses
        // the test map then a green map, and every other case uses two green maps.
        switch (root.developMode)
        {
            case DevelopMode.Release:
                if (root.testData.playedNum == 0)
                {
                    MapMgr.SpawnMap(MapType.Default);
                    MapMgr.SpawnMap(MapType.Default);
                }
                else
                {
                    MapMgr.SpawnMap(MapType.Green);
                    MapMgr.SpawnMap(MapType.Green);
                }
                break;
            case DevelopMode.Debug:
                MapMgr.SpawnMap(MapType.Green);
                MapMgr.SpawnMap(MapType.Green);
                break;
            case DevelopMode.Test:
                MapMgr.SpawnMap(MapType.Test);
                MapMgr.SpawnMap(MapType.Green);
                break;
        }
    }

    //交换顺序执行，限制连续交换
    private void RestrictSwap()
    {
        // Counts the lockout down with frame time. Once the timer is below zero, swapTrigger is
        // set and consumed on the same frame, so SetSwapable(true) is called that frame and every
        // later frame until RestrictSwapInit sets the timer back to 0.2 s.
        swapTimer -= Time.deltaTime;
        if (swapTimer < 0)
        {
            swapTrigger = true;
        }
        if (swapTimer < 0 && swapTrigger)
        {
            root.SetSwapable(true);
            swapTrigger = false;
        }
    }

    public void RestrictSwapInit()
    {
        // Blocks swapping for 0.2 s, after which RestrictSwap enables it again.
        swapTimer = 0.2f;
        swapTrigger = true;
        root.SetSwapable(false);
    }
}
