/*
 * Tutorial step that teaches a move to the right. On entry it places two tutorial walls at y 251
 * on either side, shows a hint text and a horizontal graphic, and gives both roles control.
 * OnUpdate watches roleMain: once it moves right, the hints are removed and control is taken away
 * so the move finishes on its own. When the speed drops back to zero, the state switches to
 * ToturialFour. OnExit sends a SwipeRight analytics event with time and device identifier and
 * destroys both walls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class ToturialThreeState:GameState
{

    private GameObject blockWallOne;
    private GameObject blockWallTwo;
    private GameObject toturialGraphic; 
    private Text toturialTxt;

    private bool isRoleMoving;
    public ToturialThreeState(GameRoot root,GameState state)
    {
        this.root = root;
        this.lastState = state;
        OnEnter();
    }

    public override void OnEnter()
    {
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("Enter Toturial Three State");
        }
        blockWallOne = ResLoad.LoadToturial("ToturialWall");
        blockWallTwo = ResLoad.LoadToturial("ToturialWall");
        blockWallOne.transform.localPosition = new Vector3(-516f, 251f);
        blockWallTwo.transform.localPosition = new Vector3(506f, 251f);
        toturialTxt = ResLoad.LoadToturial("IntroTextThree").GetComponent<Text>();
        toturialTxt.text = "Good! Let’s move them to the right.";
        toturialTxt.alignment = TextAnchor.UpperLeft;
        toturialTxt.transform.localPosition = new Vector3(0f, -225f);
        toturialGraphic = ResLoad.LoadToturial("ToturialGraphicHorizontal");
        root.roleMain.SetControlable(true);
        root.roleOff.SetControlable(true);
    }

    public override void OnExit()
    {
        
        string time;
        string UUID;

        time = System.DateTime.Now.ToString ();
        UUID = SystemInfo.deviceUniqueIdentifier;

        Analytics.CustomEvent ("SwipeRight", new Dictionary<string, object>
            {
                { "time", time },
                { "uuid", UUID },

            });

        SwipeRight(time, UUID);

        GameObject.Destroy(blockWallOne);
        GameObject.Destroy(blockWallTwo);
    }

	public void SwipeRight (string time, string uuid)
	{}

    public override void OnReturn()
    {

    }

    public override void OnUpdate()
    {
        if(root.roleMain.curSpeedX > 0f)
        {
            // The null check limits the two Destroy calls to the first moving frame. Unity's null
            // comparison treats a destroyed object as null, and the text is always destroyed along
            // with the graphic.
            if(toturialGraphic != null)
            {
                GameObject.Destroy(toturialGraphic);
                GameObject.Destroy(toturialTxt.gameObject);
            }
            root.roleMain.SetControlable(false);
            root.roleOff.SetControlable(false);
            isRoleMoving = true;
        }

        if(isRoleMoving && root.roleMain.curSpeedX == 0f)
        {
            root.curState.OnSwitch(GameStatus.ToturialFour);
        }
    }
}
