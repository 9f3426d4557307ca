/*
 * Role state for up and down movement, mirroring RoleHorizontalMove. Entry plays the move
 * animation 1.1 times faster and calls ComboHit after a rightward move while perfectTurnTimer is
 * still positive. Exit reloads the timer and records up as the last direction. Each update casts
 * two rays along the movement from points to the left and right of the role, stops at walls that
 * block, and switches to HorizontalMove when only horizontal speed remains.
 */
using UnityEngine;

public class RoleVerticalMove : RoleState {

    public RoleVerticalMove(RoleCpnt role, RoleState state)
    {
        this.role = role;
        this.lastState = state;
        OnEnter();
    }

    public override void OnEnter()
    {
            role.skAnim.timeScale = 1.1f*role.animSpeed;
            role.SetAnim("move", true);

        if (role.perfectTurnTimer > 0f && role.lastMoveDirection == InputDirection.right)
        {
            GameRoot.instance.ComboHit();
        }
    }

    public override void OnExit()
    {
        role.perfectTurnTimer = GameRoot.instance.testData.perfectTurnIntervalTime;
        role.lastMoveDirection = InputDirection.up;
    }

    public override void OnReturn()
    {}

    public override void OnUpdate()
    {
        if (role.isDead)
        {
            role.curState.OnSwitch(RoleStatus.Dead);
            return;
        }


        // The two origins sit side by side, so a wall touched by either edge of the role stops it.
        Vector2 originPos = new Vector2(role.transform.position.x - ConstValue.positionDeltaDistanceBetween, role.transform.position.y + ConstValue.positionDelta);
        Vector2 originPos1 = new Vector2(role.transform.position.x + ConstValue.positionDeltaDistanceBetween, role.transform.position.y + ConstValue.positionDelta);

        RaycastHit2D verticalHit = new RaycastHit2D();
        RaycastHit2D verticalHit1 = new RaycastHit2D();

        // Upward rays reach rayGreenLength + rayGreenAmend and downward ones rayGreenLength -
        // rayGreenAmend, so walls above are detected 2 × rayGreenAmend farther away than walls
        // below. Mask 512 limits hits to layer 9.
        if (role.curSpeedY > 0)
        {
            verticalHit = Physics2D.Raycast(originPos, Vector2.up, ConstValue.rayGreenLength + ConstValue.rayGreenAmend, 512);
            verticalHit1 = Physics2D.Raycast(originPos1, Vector2.up, ConstValue.rayGreenLength + ConstValue.rayGreenAmend, 512);
        }
        else if (role.curSpeedY < 0)
        {
            verticalHit = Physics2D.Raycast(originPos, Vector2.down,
                                              ConstValue.rayGreenLength - ConstValue.rayGreenAmend, 512);
            verticalHit1 = Physics2D.Raycast(originPos1, Vector2.down,
                                               ConstValue.rayGreenLength - ConstValue.rayGreenAmend, 512);
        }
        if (verticalHit.collider != null)
        {
            // Same exception as in the horizontal state: a trigger wall still in CubeAnimEmerge on
            // Animator layer 1 ends the update without stopping the role.
            if (verticalHit.collider.tag == "Wall" && verticalHit.collider.isTrigger)
            {
                Animator wallAnimator = verticalHit.collider.GetComponent<Animator>();
                if (wallAnimator != null)
                {
                    if (wallAnimator.GetCurrentAnimatorStateInfo(1).IsName("CubeAnimEmerge"))
                    {
                        return;
                    }
                }
            }
            role.curState.OnSwitch(RoleStatus.Idle);
        }
        if (verticalHit1.collider != null)
        {
            if (verticalHit1.collider.tag == "Wall" && verticalHit1.collider.isTrigger)
            {
                Animator wallAnimator = verticalHit1.collider.GetComponent<Animator>();
                if (wallAnimator != null)
                {
                    if (wallAnimator.GetCurrentAnimatorStateInfo(1).IsName("CubeAnimEmerge"))
                    {
                        return;
                    }
                }
            }
            role.curState.OnSwitch(RoleStatus.Idle);
        }

        if (role.curSpeedY == 0 && role.curSpeedX != 0f)
        {
            role.curState.OnSwitch(RoleStatus.HorizontalMove);
        }
    }
}
