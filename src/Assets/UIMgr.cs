/*
 * Loads four UI panels once through ResLoad.LoadBG and then shows or hides each one by toggling
 * its active state. Init must run before any Show or Hide call, because the panel fields stay null
 * until then. Each Show method records its panel in curPanel. Hide methods leave curPanel
 * unchanged, so it can still point at a hidden panel.
 */
using UnityEngine;

public class UIMgr {
    //主界面
    public static GameObject curPanel;
    private static GameObject _menuPanel;
    private static GameObject _overPanel;
    private static GameObject _pausePanel;
    private static GameObject _runningPanel;

    /// <summary>
    /// 初始化界面
    /// </summary>
    public static void Init()
    {
        // Every panel starts inactive, so nothing appears until a Show method runs.
        _menuPanel = ResLoad.LoadBG("MenuPanel");
        _menuPanel.SetActive(false);

        _overPanel = ResLoad.LoadBG("OverPanel");
        _overPanel.SetActive(false);

        _pausePanel = ResLoad.LoadBG("PausePanel");
        _pausePanel.SetActive(false);

        _runningPanel = ResLoad.LoadBG("RunningPanel");
        _runningPanel.SetActive(false);
    }
    /// <summary>
    /// 显示主界面
    /// </summary>
    public static void ShowMenuPanel()
    {
        _menuPanel.SetActive(true);
        _menuPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(-360, 20);
        curPanel = _menuPanel;
    }

    public static void ShowOverPanel()
    {
        _overPanel.SetActive(true);
        // Centres the panel on the main camera's x and y at z 0, so it follows wherever the camera
        // has moved.
        _overPanel.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
        curPanel = _overPanel;
    }
    public static void HideMenuPanel()
    {
        _menuPanel.SetActive(false);
    }
    public static void HideOverPanel()
    {
        _overPanel.SetActive(false);
    }

    public static void ShowPausePanel()
    {
        _pausePanel.SetActive(true);
        _pausePanel.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
        curPanel = _pausePanel;
    }
    public static void HidePausePanel()
    {
        _pausePanel.SetActive(false);
    }

    public static void ShowRunningPanel()
    {
        _runningPanel.SetActive(true);
        _runningPanel.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
        // The width tracks the root size. For example, a root width of 1920 gives 1920 minus 1152,
        // which is 768. The height is fixed at 100.
        _runningPanel.GetComponent<RectTransform>().sizeDelta=new Vector2(GameRoot.instance.sizeDelta.x-1152,100);
        curPanel = _runningPanel;
    }

    public static void HideRunningPanel()
    {
        _runningPanel.SetActive(false);
    }
}
