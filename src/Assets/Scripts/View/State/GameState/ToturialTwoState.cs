/*
 * Tutorial step that teaches an upward move. It sends a PrepareToMove analytics event with time
 * and device identifier on entry, then shows two tutorial walls at y -398, a vertical hint graphic
 * and a text at y 500, and gives both roles control. OnUpdate waits for roleMain to move up,
 * removes the hints once and locks control. When the vertical speed returns to zero, it switches
 * to ToturialThree. OnExit moves the walls down to y -1064 instead of destroying them and sends a
 * SwipeUp event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

    public class ToturialTwoState:GameState
    {
    private GameObject blockWallOne;
    private GameObject blockWallTwo;
    private GameObject toturialGraphic;
    private Text toturialTxt;

    private bool isRoleMoving;

    public ToturialTwoState(GameRoot root , GameState state)
    {
        this.root = root;
        this.lastState = state;
        OnEnter();
    }

    public override void OnEnter()
    {
        string time;
        string UUID;

        time = System.DateTime.Now.ToString ();
        UUID = SystemInfo.deviceUniqueIdentifier;

        Analytics.CustomEvent ("PrepareToMove", new Dictionary<string, object>
            {
                { "time", time },
                { "uuid", UUID },

            });

        PrepareToMove(time, UUID);

        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Enter Toturial Two State");
        }
        blockWallOne = ResLoad.LoadToturial("ToturialWall");
        blockWallTwo = ResLoad.LoadToturial("ToturialWall");
        toturialGraphic = ResLoad.LoadToturial("ToturialGraphicVertical");
        toturialTxt = ResLoad.LoadToturial("IntroTextThree").GetComponent<Text>();
        toturialTxt.transform.localPosition=new Vector3(0f,500f);
        blockWallOne.transform.localPosition=new Vector3(-516f,-398f);
        blockWallTwo.transform.localPosition = new Vector3(506f, -398f);
        GameRoot.instance.roleMain.SetControlable(true);
        GameRoot.instance.roleOff.SetControlable(true);
    }

    public override void OnExit()
    {
        blockWallOne.transform.localPosition = new Vector3(-516f, -1064f);
        blockWallTwo.transform.localPosition = new Vector3(506f,-1064f);
        string time;
        string UUID;

        time = System.DateTime.Now.ToString ();
        UUID = SystemInfo.deviceUniqueIdentifier;

        Analytics.CustomEvent ("SwipeUp", new Dictionary<string, object>
            {
                { "time", time },
                { "uuid", UUID },

            });

        SwipeUp(time, UUID);
    }
    
	public void PrepareToMove (string time, string uuid)
	{}

	public void SwipeUp (string time, string uuid)
	{}

    public override void OnReturn()
    {

    }

    public override void OnUpdate()
    {
        // Only upward speed counts; a downward or sideways move leaves the hints in place.
        if (root.roleMain.curSpeedY > 0f)
        {
            if (toturialGraphic != null)
            {
                GameObject.Destroy(toturialGraphic);
                GameObject.Destroy(toturialTxt.gameObject);
            }
            root.roleMain.SetControlable(false);
            root.roleOff.SetControlable(false);
            isRoleMoving = true;
        }

        // isRoleMoving stays true once set, so the switch fires on the first frame the role has
        // stopped after its upward move.
        if (isRoleMoving && root.roleMain.curSpeedY == 0f)
        {
            root.curState.OnSwitch(GameStatus.ToturialThree);
        }
    }
    }
