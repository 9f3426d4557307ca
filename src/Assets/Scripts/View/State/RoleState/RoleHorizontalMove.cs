/*
 * Role state for sideways movement. Entry plays the looping move animation and calls ComboHit when
 * the previous move was upward and perfectTurnTimer is still positive. Exit reloads that timer
 * from testData and records right as the last direction, which RoleVerticalMove checks the same
 * way. Each update casts two parallel rays ahead to stop the role at walls, and hands over to the
 * vertical state when only vertical speed remains.
 */
using UnityEngine;

public class RoleHorizontalMove:RoleState {

    public RoleHorizontalMove(RoleCpnt role,RoleState state)
    {
        this.role = role;
        this.lastState = state;
        OnEnter();
    }

    public override void OnEnter()
    {
        role.skAnim.timeScale = role.animSpeed;
        role.SetAnim("move", true);
        if (role.perfectTurnTimer > 0f&&role.lastMoveDirection==InputDirection.up)
        {
            GameRoot.instance.ComboHit();
        }
    }

    public override void OnExit()
    {
        role.perfectTurnTimer=GameRoot.instance.testData.perfectTurnIntervalTime;
        role.lastMoveDirection = InputDirection.right;
    }

    public override void OnReturn()
    {
    }

    public override void OnUpdate()
    {
        if (role.isDead)
        {
            role.curState.OnSwitch(RoleStatus.Dead);
            return;
        }

        // The two ray origins sit ConstValue.positionDeltaDistanceBetween above and below height y
        // + positionDelta, so a wall hit at either the upper or the lower edge stops the role.
        Vector2 originPos = new Vector2(role.transform.position.x, role.transform.position.y + ConstValue.positionDelta + ConstValue.positionDeltaDistanceBetween);
        Vector2 originPos1 = new Vector2(role.transform.position.x, role.transform.position.y + ConstValue.positionDelta - ConstValue.positionDeltaDistanceBetween);

        RaycastHit2D horizontalHit = new RaycastHit2D();
        RaycastHit2D horizontalHit1 = new RaycastHit2D();


        // With zero horizontal speed no ray is cast, and the default hits have a null collider.
        // Layer mask 512 limits the rays to layer 9.
        if (role.curSpeedX > 0)
        {
            horizontalHit = Physics2D.Raycast(originPos, Vector2.right,
                                              ConstValue.rayGreenLength - ConstValue.rayGreenAmend, 512);
            horizontalHit1 = Physics2D.Raycast(originPos1, Vector2.right,
                                               ConstValue.rayGreenLength - ConstValue.rayGreenAmend, 512);
        }
        else if (role.curSpeedX < 0)
        {
            horizontalHit = Physics2D.Raycast(originPos, Vector2.left,
                                              ConstValue.rayGreenLength - ConstValue.rayGreenAmend, 512);
            horizontalHit1 = Physics2D.Raycast(originPos1, Vector2.left,
                                               ConstValue.rayGreenLength - ConstValue.rayGreenAmend, 512);
        }
        if (horizontalHit.collider != null)
        {
            // A trigger-collider wall whose Animator layer 1 is still in CubeAnimEmerge does not
            // stop the role. The early return also skips the second ray and the vertical check for
            // this frame.
            if (horizontalHit.collider.tag == "Wall" && horizontalHit.collider.isTrigger)
            {
                Animator wallAnimator = horizontalHit.collider.GetComponent<Animator>();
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
        if (horizontalHit1.collider != null)
        {
            if (horizontalHit1.collider.tag == "Wall" && horizontalHit1.collider.isTrigger)
            {
                Animator wallAnimator = horizontalHit1.collider.GetComponent<Animator>();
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

        if (role.curSpeedY != 0f && role.curSpeedX == 0)
        {
            role.curState.OnSwitch(RoleStatus.VerticalMove);
        }
    }
}
