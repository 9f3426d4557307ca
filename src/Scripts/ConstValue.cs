/// <summary>
/// 角色射线检测的数值（世界坐标），角色约0.4宽、0.58高，轴心在脚下
/// </summary>
public class ConstValue
{
    //DetectSurroundWall射线起点，随模式改变（RoleCpnt.ChangeMode）
    public static float rayDeltaXLeft = 0.205f;
    /// <summary>
    /// Starts equal to the left offset, 0.205, just over half the 0.4 body width.
    /// </summary>
    public static float rayDeltaXRight = 0.205f;
    /// <summary>
    /// 0.51 above the pivot, just under the 0.58 body height.
    /// </summary>
    public static float rayDeltaYUp = 0.51f;
    public static float rayDeltaYDown = 0.07f;

    //角色中心高度
    public static float positionDelta = 0.24f;
    //两条平行射线与中心线的距离
    public static float positionDeltaDistanceBetween = 0.19f;
    //DetectSurroundWall射线长度
    public static float rayRedLength = 0.5f;
    //移动时的射线长度及上下修正，比角色边缘长出约0.1
    public static float rayGreenLength = 0.37f;
    /// <summary>
    /// The same 0.07 as rayDeltaYDown's starting value.
    /// </summary>
    public static float rayGreenAmend = 0.07f;
}
