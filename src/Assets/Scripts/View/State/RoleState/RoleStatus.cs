public enum RoleStatus
{
    Idle,
    VerticalMove,
    HorizontalMove,
    Dead
}
