/*
 * Resting role state. Entry plays the idle loop and zeroes both speeds. Each update switches to
 * HorizontalMove if curSpeedX becomes nonzero, otherwise to VerticalMove if curSpeedY does, so
 * horizontal wins when both are set.
 */
using UnityEngine;

public class RoleIdle : RoleState {

    public RoleIdle(RoleCpnt role,RoleState state)
    {
        this.role = role;
        this.lastState = state;
        OnEnter();
    }

    public override void OnEnter()
    {
        role.skAnim.timeScale = role.animSpeed;
        role.SetAnim("idle", true);
        role.curSpeedX = 0f;
        role.curSpeedY = 0f;
    }

    public override void OnExit()
    {}

    public override void OnReturn()
    {
    }

    public override void OnUpdate()
    {
        if (role.curSpeedX != 0)
        {
            role.curState.OnSwitch(RoleStatus.HorizontalMove);
        }
        else if (role.curSpeedY != 0)
        {
            role.curState.OnSwitch(RoleStatus.VerticalMove);
        }
    }
}
