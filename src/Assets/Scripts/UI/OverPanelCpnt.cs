/*
 * Game-over panel. Each time it is enabled, it fills its texts from the run's results in
 * GameRoot's test data. It also shows a thumb and a special star when the run's total beats the
 * stored top score. Its buttons restart a run, return to the menu, open a platform rating page or
 * start the no-ads purchase. The record check can only be true while topScore has not yet been
 * raised to totalScore, which DataProcess.SaveData does.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverPanelCpnt : MonoBehaviour
{
    public Button btnReturn;
    public Button btnRate;
    public Button btnHome;
    public Button btnNoAds;
    public Text distance;
    public Text perfectMoveNum;
    public Text modeChangeNum;
    public Text totalScore;
    public GameObject thumb;
    public GameObject star;
    public GameObject starSpecial;
    public GameObject adsPurchasedTip;
    public bool btnRateSwitch = true;
    public bool btnNoAdsSwitch = true;
    private string testEditorUrl = "http://test.example";
    private string neverMeetGooglePlayUrl = "market://details?id=com.example.nevermeet";
    private string neverMeetAppStoreUrl = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=APP_STORE_ID&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";

    void Start () 
    {
        btnReturn.onClick.AddListener(BtnRestartHandler);
        btnHome.onClick.AddListener(BtnHomeHandler);
        btnRate.onClick.AddListener(BtnRateHandler);
        btnNoAds.onClick.AddListener(BtnNoAdsHandler);
	}
	
	/// <summary>
	/// Runs on every activation rather than once, so the results are refreshed for each game over.
	/// </summary>
	void OnEnable () 
    {
        distance.text = GameRoot.instance.testData.meters.ToString();
        // Shown as multiplier x count; e.g. a multiplier of 10 with 4 perfect moves displays "10 x
        // 4".
        perfectMoveNum.text = GameRoot.instance.testData.comboMultipleNum + " x " + GameRoot.instance.testData.totalComboHit.ToString();
        modeChangeNum.text = GameRoot.instance.testData.changeModeMultipleNum + " x " + GameRoot.instance.testData.changeModeNum;
        // The displayed total comes from AccountScore(), while the record check below compares the
        // stored totalScore.
        totalScore.text = GameRoot.instance.AccountScore().ToString();
        if (GameRoot.instance.testData.totalScore > GameRoot.instance.testData.topScore)
        {
            thumb.SetActive(true);
            starSpecial.SetActive(true);
            star.SetActive(false);
        }
        else
        {
            thumb.SetActive(false);
            starSpecial.SetActive(false);
            star.SetActive(true);
        }
    }
	
	void Update () 
    {
    }

    void BtnRestartHandler()
    {
        // Same restart sequence as the menu's start button: clear maps first, then switch the
        // current state to Running.
        MapMgr.ClearMaps();
        GameRoot.instance.curState.OnSwitch(GameStatus.Running);
    }

    void BtnHomeHandler()
    {
        GameRoot.instance.GameMenu();
    }

    void BtnRateHandler()
    {
        // Returns early when disabled; otherwise the page is chosen per platform as in the menu,
        // with Windows opening nothing.
        if (!btnRateSwitch)
            return;
        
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

    void BtnNoAdsHandler()
    {
        if (!btnNoAdsSwitch)
            return;
        
        // A purchase starts only if no-ads has not been bought yet; otherwise the tip object is
        // activated.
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
