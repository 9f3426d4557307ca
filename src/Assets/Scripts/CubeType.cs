/// <summary>
/// 方块类型，关卡文件按编号保存，编号不可更改
/// </summary>
public enum CubeType
{
    /// <summary>
    /// Wall is 1 and each later member counts up by one, so PowerDownBlockLaserBlack is 14;
    /// appending new members keeps these numbers.
    /// </summary>
    None = 0,
    Wall,
    PowerColor,
    PowerDownDoor,
    PowerDownDoorKey,
    PowerDownBlockInstant,
    PowerDownBlockInstantTrigger,
    PowerDownBlockContinuely,
    PowerDownBlockContinuelyTriger,
    PowerVortex,
    PowerVortexAnticolckwise,
    PowerUpFlowerWall,
    PowerUpFlowerLight,
    PowerDownBlockLaserWhite,
    PowerDownBlockLaserBlack
}
