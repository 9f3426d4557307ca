/*
 * Pause menu buttons: resume hands control back to the current state. Restart and home both clear
 * the maps, destroy the two roles and the fog, then switch to Running or Menu.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PausePanelCpnt : MonoBehaviour 
{
    public Button btnResume;
    public Button btnRestart;
    public Button btnHome;

    void Start ()
    {
        btnResume.onClick.AddListener(BtnResumeHandler);
        btnRestart.onClick.AddListener(BtnRestartHandler);
        btnHome.onClick.AddListener(BtnHomeHandler);
    }
    
    void Update ()
    {
    }

    void BtnResumeHandler()
    {
        GameRoot.instance.curState.OnReturn();
    }

    void BtnRestartHandler()
    {
        // Unity's Destroy is deferred to the end of the frame, so these objects still exist while
        // OnSwitch runs.
        MapMgr.ClearMaps();
        Destroy (GameRoot.instance.roleMain.gameObject);
        Destroy (GameRoot.instance.roleOff.gameObject);
        Destroy (GameRoot.instance.fog);
        GameRoot.instance.curState.OnSwitch(GameStatus.Running);
    }

    void BtnHomeHandler()
    {
        MapMgr.ClearMaps();
        Destroy (GameRoot.instance.roleMain.gameObject);
        Destroy (GameRoot.instance.roleOff.gameObject);
        Destroy (GameRoot.instance.fog);
        GameRoot.instance.curState.OnSwitch(GameStatus.Menu);
    }
}
