/*
 * Runs the first-play tutorial as a chain of GameState steps. The steps lock and unlock the two
 * roles and swapping, show hint text and objects, and move on through OnSwitch when a timer ends
 * or a role crosses a position. The first and fifth steps each send an Analytics custom event with
 * the local time and the device identifier. Every step keeps as lastState the RunningState that
 * started the tutorial, because OnSwitch hands each later step the previous step's lastState.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class ToturialFiveState : GameState
{
    Text toturialTxt;
    Text toturialTxtTwo;
    GameObject toturialGraphic;
    GameObject blockWallOne;
    GameObject blockWallTwo;
    GameObject blockWallThree;
    float timeToWaitDoorOpen = 1f;

    public ToturialFiveState(GameRoot root, GameState state)
    {
        this.root = root;
        this.lastState = state;

        OnEnter();
    }

    public override void OnEnter()
    {
        //Tracking
        string currentDate = System.DateTime.Now.ToString();
        string uuid = SystemInfo.deviceUniqueIdentifier;

        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("time", currentDate);
        dic.Add("uuid", uuid);

        Analytics.CustomEvent("KeyAndDoor", dic);

        KeyAndDoor(currentDate, uuid);

        //Log
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Enter Toturial Five State");
        }

        //Text
        toturialTxt = ResLoad.LoadToturial("IntroTextThree").GetComponent<Text>();
        toturialTxt.text = "Tap anywhere to exchange the character's position.";
        toturialTxt.alignment = TextAnchor.UpperCenter;
        toturialTxt.transform.localPosition = new Vector3(0, -225);
        toturialTxt.GetComponent<ToturialThreeText>().SetVanishable(false);

        //Graphic
        toturialGraphic = ResLoad.LoadToturial("ToturialGraphicClick");
        toturialGraphic.transform.localPosition = new Vector3(0, -100);

        //wallOne..three
        blockWallOne = ResLoad.LoadToturial("ToturialWall");
        blockWallTwo = ResLoad.LoadToturial("ToturialWall");
        blockWallThree = ResLoad.LoadToturial("ToturialWall");

        // Three wall pieces placed above the roles, all destroyed by OnExit when this step ends.
        blockWallOne.transform.localPosition = new Vector3(-534f + 18, 659);
        blockWallTwo.transform.localPosition = new Vector3(506f, 659);
        blockWallThree.transform.localPosition = new Vector3(506f, 860);
    }


    public void KeyAndDoor(string time, string uuid)
    {

    }


    public override void OnExit()
    {
        GameObject.Destroy(blockWallOne);
        GameObject.Destroy(blockWallTwo);
        GameObject.Destroy(blockWallThree);
    }

    public override void OnReturn()
    {

    }

    public override void OnUpdate()
    {
        // Until roleMain reaches the right half, control and swapping are enabled again on every
        // frame. roleMain starts at x = -505, so x > 0 means it has crossed over, which exchanging
        // the characters' positions does.
        root.roleMain.SetControlable(true);
        root.roleOff.SetControlable(true);
        root.SetSwapable(true);

        if (root.roleMain.transform.localPosition.x > 0)
        {
            // Destroy takes effect at the end of the frame, and the destroyed object then compares
            // equal to null. The hint graphic and text are therefore removed only once.
            if (toturialGraphic != null)
            {
                GameObject.Destroy(toturialGraphic);
                GameObject.Destroy(toturialTxt.gameObject);
            }

            root.roleMain.SetControlable(false);
            root.roleOff.SetControlable(false);
            root.SetSwapable(false);

            // Controls stay locked while this timer runs down, and about one second after the
            // crossing the step switches to ToturialSix.
            timeToWaitDoorOpen -= Time.deltaTime;
            if (timeToWaitDoorOpen < 0)
            {
                root.curState.OnSwitch(GameStatus.ToturialSix);
            }
        }
    }
}
public class ToturialFourState : GameState
{
    Text toturialTxt;
    Text toturialTxtTwo;
    bool isToturialTxtExist;
    GameObject touchDoorTrigger;
    float controlableIntervalTime = 1f;
    float lastTextStayTime = 3.5f;

    public ToturialFourState(GameRoot root, GameState state)
    {
        this.root = root;
        this.lastState = state;

        OnEnter();
    }

    public override void OnEnter()
    {

        //Log
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Enter Toturial Four State");
        }

        toturialTxt = ResLoad.LoadToturial("IntroTextThree").GetComponent<Text>();
        toturialTxt.text = "Go further.\nYour turn,please.";
        toturialTxt.alignment = TextAnchor.UpperCenter;
        toturialTxt.transform.localPosition = new Vector3(0, -225);
        toturialTxt.GetComponent<ToturialThreeText>().SetVanishable(true);
        toturialTxt.GetComponent<ToturialThreeText>().SetTimeVariable(0.7f, 0.3f);

        touchDoorTrigger = ResLoad.LoadToturial("TouchDoorTrigger");
        touchDoorTrigger.transform.localPosition = new Vector3(512, 812);
    }

    public override void OnExit()
    {

    }

    public override void OnReturn()
    {

    }

    public override void OnUpdate()
    {
        // The roles stay locked for the first second. After that, both are enabled every frame
        // until roleOff, which starts at (505, -359), climbs above y = 695 toward the trigger at
        // (512, 812).
        controlableIntervalTime -= Time.deltaTime;
        if (controlableIntervalTime < 0)
        {
            root.roleMain.SetControlable(true);
            root.roleOff.SetControlable(true);

            if (root.roleOff.transform.localPosition.y > 695)//touch the trigger to enable swapTrigger button
            {
                // Locks both roles again and removes the trigger before switching to step five,
                // whose OnUpdate unlocks them.
                root.roleMain.SetControlable(false);
                root.roleOff.SetControlable(false);
                GameObject.Destroy(touchDoorTrigger);
                root.curState.OnSwitch(GameStatus.ToturialFive);
            }
        }
    }

}
public class ToturialOneState : GameState
{
    private bool ifTxtShown = false;
    Text toturialTxt;
    //text appearing will be delayed by a short time not to be visible at the very start.
    float preTime = 0.7f;
    float textVisibleTime = 5f;

    public ToturialOneState(GameRoot root, GameState state)
    {
        this.root = root;
        this.lastState = state;

        OnEnter();
    }
    public override void OnEnter()
    {
        //Log
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Enter Toturial One State");
        }

        // Everything starts locked, and the camera uses its menu setting while the goal text is
        // shown.
        root.mainCamera.SetMenuState();
        root.roleMain.SetControlable(false);
        root.roleOff.SetControlable(false);
        root.SetSwapable(false);

        //Tracking
        string currentDate = System.DateTime.Now.ToString();
        string uuid = SystemInfo.deviceUniqueIdentifier;

        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("time", currentDate);
        dic.Add("uuid", uuid);

        Analytics.CustomEvent("FirstLaunch", dic);

        FirstLaunch(currentDate, uuid);
    }
    public void FirstLaunch(string time, string uuid)
    {

    }
    public override void OnExit()
    {

    }
    public override void OnReturn()
    {

    }

    public override void OnUpdate()
    {
        // Both timers count from entering this step. The text appears at about 0.7 s, and
        // ifTxtShown stops it being created twice. The switch to ToturialTwo comes at about 5 s,
        // measured from entry, not from when the text appeared.
        preTime -= Time.deltaTime;
        if (preTime < 0)//delayed trigger timer
        {
            if (!ifTxtShown)
            {
                //Produce text.
                toturialTxt = ResLoad.LoadToturial("IntroTextThree").GetComponent<Text>();
                toturialTxt.text = "The goal in this game is to go as far as you can.";
                toturialTxt.alignment = TextAnchor.UpperCenter;
                toturialTxt.transform.localPosition = new Vector3(0, 200);
                toturialTxt.GetComponent<ToturialThreeText>().SetVanishable(true);
                ifTxtShown = true;
            }
        }

        //switch to the next tutorial step after the text time is up.
        textVisibleTime -= Time.deltaTime;
        if (textVisibleTime < 0)
        {
            root.curState.OnSwitch(GameStatus.ToturialTwo);
        }
    }
}
