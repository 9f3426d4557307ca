/// <summary>
/// 黑色激光：与白色激光相同
/// </summary>
public class PowerDownBlockLaserGroupBlack : PowerDownBlockLaserGroupWhite
{
}
