/*
 * Base of the role state machine, holding the owning RoleCpnt and the state it was entered from.
 * OnSwitch runs the current state's OnExit first, then builds the new state, whose constructor
 * calls OnEnter with the outgoing state as lastState. For an unlisted status, OnExit still runs
 * but curState stays the same.
 */
using UnityEngine;

public abstract class RoleState {

    protected RoleCpnt role;
    protected RoleState lastState;

    public abstract void OnEnter();

    public abstract void OnUpdate();

    public abstract void OnExit();

    public abstract void OnReturn();


    public virtual void OnSwitch(RoleStatus status)
    {
        OnExit();
        switch (status)
        {
            case RoleStatus.Idle:
                role.curState = new RoleIdle(role, role.curState);
                break;
            case RoleStatus.VerticalMove:
                role.curState = new RoleVerticalMove(role, role.curState);
                break;
            case RoleStatus.HorizontalMove:
                role.curState = new RoleHorizontalMove(role, role.curState);
                break;
            case RoleStatus.Dead:
                role.curState = new RoleDead(role, role.curState);
                break;
            default:
                break;
        }
    }

}
