/*
 * Main menu panel that hooks up its buttons on Start and sends each click to game-wide services. A
 * click can start a run through GameRoot's current state, toggle sound through AudioMgr, open a
 * store rating page chosen by platform, or buy or restore the no-ads purchase through the
 * Purchaser on the object named Canvas. Each handler checks a public switch flag first, so a false
 * flag makes its button do nothing while the listener stays attached.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuPanelCpnt : MonoBehaviour
{
    public Button btnStart;
    public Button btnNoAds;
    public Button btnSoundOn;
    public Button btnSoundOff;
    public Button btnRate;
    public Button btnIAP;
    public GameObject adsPurchasedTip;
    public Text txtVersin;
    public bool btnStartSwitch = true;
    public bool btnNoAdsSwitch = true;
    /// <summary>
    /// One flag gates both sound buttons, since they share a handler.
    /// </summary>
    public bool btnSoundSwitch = true;
    public bool btnRateSwitch = true;
    public bool btnIAPSwitch = true;
    private string testEditorUrl = "http://test.example";
    private string neverMeetGooglePlayUrl = "market://details?id=com.example.nevermeet";
    private string neverMeetAppStoreUrl = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=APP_STORE_ID&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";

    void Start()
    {
        InitMenu();
    }
	
    void Update()
    {
    }

    private void InitMenu()
    {
        btnStart.onClick.AddListener(BtnStartHandler);
        btnSoundOn.onClick.AddListener(BtnSoundHandler);
        btnSoundOff.onClick.AddListener(BtnSoundHandler);
        btnRate.onClick.AddListener(BtnRateHandler);
        btnNoAds.onClick.AddListener(BtnNoAdsHandler);
        btnIAP.onClick.AddListener(BtnIAPHandler);
        // Makes the visible sound button match AudioMgr's state before the first click.
        SoundSwitch(AudioMgr.isSoundOn);
        txtVersin.text = Application.version;
    }

    /// <summary>
    /// Shows the On button when isOpen is true and the Off button otherwise, and passes the
    /// negation of isOpen to AudioMgr.SwitchSound.
    /// </summary>
    private void SoundSwitch(bool isOpen)
    {
        btnSoundOn.gameObject.SetActive(isOpen);
        btnSoundOff.gameObject.SetActive(!isOpen);
        AudioMgr.SwitchSound(!isOpen);
    }

    void BtnSoundHandler()
    {
        if (btnSoundSwitch)
        {
            // Requests the opposite of AudioMgr's current state, so either button flips it.
            SoundSwitch(!AudioMgr.isSoundOn);
        }
    }

    void BtnStartHandler()
    {
        if (btnStartSwitch)
        {
            // Maps are cleared before switching to Running, so the new run starts without maps
            // left over from an earlier one.
            MapMgr.ClearMaps();
            GameRoot.instance.curState.OnSwitch(GameStatus.Running);
        }
    }

    void BtnRateHandler()
    {
        if (btnRateSwitch)
        {
            // Windows and any unlisted platform open nothing.
            switch (GameRoot.instance.platform)
            {
                case PlatForm.editor:
                    Application.OpenURL(testEditorUrl);
                    break;
                case PlatForm.windows:
                    break;
                case PlatForm.iphone:
                    Application.OpenURL(neverMeetAppStoreUrl);
                    break;
                case PlatForm.android:
                    Application.OpenURL(neverMeetGooglePlayUrl);
                    break;
                default:
                    break;
            }
        }
    }

    void BtnIAPHandler()
    {
        if (btnIAPSwitch)
        {
            GameObject.Find("Canvas").GetComponent<Purchaser>().RestorePurchases();
        }
    }

    void BtnNoAdsHandler()
    {
        if (btnNoAdsSwitch)
        {
            // When the saved no-ads flag is already set, a tip is shown instead of starting
            // another purchase.
            if (!GameRoot.instance.testData.purchaseAD)
            {
                GameObject.Find("Canvas").GetComponent<Purchaser>().BuyNonConsumable();
            }
            else
            {
                adsPurchasedTip.SetActive(true);
            }
        }
    }
}
