/*
 * Runs the player from its start: at 1 s the logo state shows with no panel, and by 4 s the menu
 * has replaced it.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void LogoForThreeSecondsThenTheMenu()
    {
        string[] shows = Player.Shows(Player.Run("wait 1;show;wait 3;show"));

        Assert.StartsWith("LogoState", shows[0]);
        Assert.Contains("panels: \n", shows[0]);
        Assert.StartsWith("MenuState", shows[1]);
        Assert.Contains("panels: MenuPanel", shows[1]);
        Assert.Contains("text txtVersin: 1.0", shows[1]);
        Assert.Contains("music: audioMenu", shows[1]);
    }
}
