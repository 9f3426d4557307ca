/// <summary>
/// The targets GameRoot hands to GameState.OnSwitch.
/// </summary>
public enum GameStatus
{
    Logo,
    Menu,
    Running,
    Pause,
    Over,
    ToturialOne,
    ToturialTwo,
    ToturialThree,
    ToturialFour,
    ToturialFive,
    ToturialSix
}
