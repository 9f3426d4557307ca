/*
 * Last tutorial step. On entry it sends a SwitchCharacter analytics event with the current time
 * and device identifier, then shows a fixed closing message that does not vanish by itself.
 * OnUpdate keeps the message up for three seconds, removes it, re-enables swapping and calls
 * OnReturn on root's current state. OnReturn restores both roles' control, shows the running
 * panel, takes the camera out of tutorial mode, counts one play, saves learning data and hands
 * root back to the state this one was entered from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics; 
using UnityEngine.UI;

public class ToturialSixState:GameState
{

    private Text toturialTxt;
    private float firstTextStayTime = 3f;

    public ToturialSixState(GameRoot root, GameState state)
    {
        this.root = root;
        this.lastState = state;
        OnEnter();
    }

    public override void OnEnter()
    {
        string time = null;
        string UUID = null;

        time = System.DateTime.Now.ToString ();
        UUID = SystemInfo.deviceUniqueIdentifier;

        Analytics.CustomEvent ("SwitchCharacter", new Dictionary<string, object>
            {
                { "time", time },
                { "uuid", UUID },

            });

        SwitchCharacter(time, UUID);

        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Enter Toturial Six State");
        }
        toturialTxt = ResLoad.LoadToturial("IntroTextThree").GetComponent<Text>();
        toturialTxt.text = "That’s it.\n Good luck.";
        toturialTxt.alignment = TextAnchor.UpperCenter;
        toturialTxt.transform.localPosition = new Vector3(0f, -125f);
        toturialTxt.GetComponent<ToturialThreeText>().SetVanishable(false);

    }

	public void SwitchCharacter(string time, string uuid)
	{}


    public override void OnExit()
    {
    }

    public override void OnReturn()
    {
        Debug.Log(lastState);
        root.roleMain.SetControlable(true);
        root.roleOff.SetControlable(true);
        UIMgr.ShowRunningPanel();
        root.mainCamera.ExitToturialState();
        root.testData.playedNum++;
        DataProcess.SaveLearningData();
        root.curState = lastState;
    }

    public override void OnUpdate()
    {
        firstTextStayTime -= Time.deltaTime;
        if (firstTextStayTime < 0f)
        {
            GameObject.Destroy(toturialTxt.gameObject);
            root.SetSwapable(true);
            root.curState.OnReturn();
        }
    }
}
