/*
 * Final role state. On entry it plays the non-looping dead animation at the role's animation speed
 * and sets isDead. Its update does nothing, so nothing here moves the role to another state.
 */
using UnityEngine;

public class RoleDead:RoleState {

    public RoleDead(RoleCpnt role,RoleState state)
    {
        this.role = role;
        this.lastState = state;
        OnEnter();
    }

    public override void OnEnter()
    {
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("RoleDead");
        }
        role.skAnim.state.SetAnimation(0, "dead", false);
        role.skAnim.timeScale = role.animSpeed;
        role.isDead = true;
    }

    public override void OnExit()
    {}

    public override void OnReturn()
    {
    }

    public override void OnUpdate()
    {
    }
}
