/*
 * In-game HUD that follows the main camera each frame and shows meters and gold. FlushBonusTotal
 * updates the bonus total, then either reuses a live label of the given type or spawns a new one
 * on the first free site in bonusShowSite. Each flush restarts a one-second timer. When that timer
 * runs out, DetectLabelTimer raises labelEvent, resets the ChangeMode count for the burst and
 * stops counting until the next flush.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunningPanelCpnt : MonoBehaviour
{
    public delegate void VoidFunc ();
    /// <summary>
    /// Raised when no flush has come for labelVisibleTime seconds. With no subscriber the timer
    /// keeps falling below zero and never resets.
    /// </summary>
    public event VoidFunc labelEvent;
    public Button btnPause;
    public Text gold;
    public Text meter;
    public Text bonusTotal;
    public Text perfectMoveNum;
    public Text modeChangeNum;
    public GameObject[] bonusShowSite;
    private float labelTimer;
    private float labelVisibleTime = 1.0f;
    private bool isLableVisible = false;
    /// <summary>
    /// ChangeMode labels since the last timeout; the label shows this count times
    /// changeModeMultipleNum.
    /// </summary>
    private int changeModeNum;

    void Start()
    {
        labelTimer = labelVisibleTime;
        btnPause.onClick.AddListener(BtnPauseHandler);
    }


    void Update()
    {
        // Keeps the panel at the camera's x and y, with z fixed at 0.
        transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
        meter.text = GameRoot.instance.testData.meters.ToString();
        gold.text = GameRoot.instance.testData.goldLeafNum.ToString();
        DetectLabelTimer();
    }

    public void FlushBonusTotal(LabelType type)
    {
        // e.g. 5 banked combo hits plus a current combo of 3 at multiplier 2 gives a bonus of 16.
        int bonus = (GameRoot.instance.testData.totalComboHit + GameRoot.instance.comboNum) * GameRoot.instance.testData.comboMultipleNum;
        bonusTotal.text = bonus.ToString();
        GameObject shownLabel = null;
        labelTimer = labelVisibleTime;
        bool isAlreadyExist = false;
        isLableVisible = true;
        // Searches for a non-dying label of this type. The break leaves only the inner loop, so a
        // match on a later site replaces one found on an earlier site.
        for (int i = 0; i < bonusShowSite.Length; i++)
        {
            for (int j = 0; j < bonusShowSite[i].transform.childCount; j++)
            {
                if (!bonusShowSite[i].transform.GetChild(j).GetComponent<LabelCpnt>().isDying && bonusShowSite[i].transform.GetChild(j).GetComponent<LabelCpnt>().type == type)
                {
                    isAlreadyExist = true;
                    shownLabel = bonusShowSite[i].transform.GetChild(j).gameObject;
                    break;
                }
            }
        }

        if (!isAlreadyExist) //如果没有type类型的标签待显示
        {
            for (int k = 0; k < bonusShowSite.Length; k++)//遍历显示平台
            {
                if (bonusShowSite[k].transform.childCount < 2)//如果平台上待显示的标签没满
                {
                    if (bonusShowSite[k].transform.childCount == 0 || bonusShowSite[k].transform.GetChild(0).GetComponent<LabelCpnt>().isDying)//如果平台待显示的标签为空或者是平台是显示标签快消失了
                    {
                        LabelCpnt label = ResLoad.LoadBG("Label").GetComponent<LabelCpnt>();//实例化一个新的标签
                        label.type = type;//设置为type类型
                        label.transform.SetParent(bonusShowSite[k].transform);//设置为实例化的平台child
                        shownLabel = label.gameObject;
                        break;
                    }
                }
            }
        }

        switch (type)
        {
            case LabelType.PerfectMove:
                shownLabel.GetComponent<Text>().text = "Perfect Move";
                shownLabel.transform.GetChild(0).GetComponent<Text>().text = " x " + GameRoot.instance.comboNum;
                // The scale animation restarts from frame 0 only for a live label, and only from
                // the second consecutive perfect move on.
                if (!shownLabel.GetComponent<LabelCpnt>().isDying && GameRoot.instance.comboNum > 1)
                {
                    shownLabel.GetComponent<Animator>().Play("BonusScale", 0, 0);
                }
                break;
            case LabelType.ChangeMode:
                shownLabel.GetComponent<Text>().text = "ChangeMode";
                // Pre-increment: with a multiplier of 50, the first ChangeMode in a burst shows
                // +50 and the second shows +100.
                shownLabel.transform.GetChild(0).GetComponent<Text>().text = "+" + ++changeModeNum * GameRoot.instance.testData.changeModeMultipleNum;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Called every Update; the timer counts down only while a label burst is active.
    /// </summary>
    private void DetectLabelTimer()
    {
        if (isLableVisible)
        {
            labelTimer -= Time.deltaTime;
            if (labelTimer < 0 && labelEvent != null)
            {
                labelEvent();
                // Restores the full visible time and ends the burst, so the next flush counts
                // ChangeMode from one again.
                labelTimer = labelVisibleTime;
                changeModeNum = 0;
                isLableVisible = false;
            }
        }
    }

    void BtnPauseHandler()
    {
        GameRoot.instance.GamePause();
    }
}
