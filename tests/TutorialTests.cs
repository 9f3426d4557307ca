/*
 * Checks the first run in Release mode, which passes through six tutorial states before the run
 * proper, and the map order in Test mode. Each step waits or sends the key the tutorial asks for,
 * and the camera stays at 0 until the tutorial is over. Both runs share one data folder, so the
 * second start skips the tutorial.
 */
using System.IO;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void FirstReleaseRunTeachesSixStepsThenGoesOnAndIsNotShownAgain()
    {
        string data = Player.NewDataFolder();
        // Each show comes in the next tutorial state. Waits move on from steps one, two and six;
        // W, then D, then W and O lead through steps three to five.
        string output = Player.Run(Player.StartRun + "wait 1;show;wait 4.5;show;key W;wait 1;show;key D;wait 1;show;wait 1;key W;wait 1.5;show;key O;wait 1.2;show;wait 5;show", "--mode Release", data);
        string[] shows = Player.Shows(output);

        Assert.Contains("ToturialOneState", shows[0]);
        Assert.Contains("text IntroTextThree: The goal in this game is to go as far as you can.", shows[0]);
        Assert.Contains("ToturialTwoState", shows[1]);
        Assert.DoesNotContain("as far as you can", shows[1]);
        Assert.Contains("ToturialThreeState", shows[2]);
        Assert.Contains("ToturialFourState", shows[3]);
        Assert.Contains("ToturialFiveState", shows[4]);
        Assert.True(Player.Role(shows[4], "black").y > 695);
        Assert.Contains("ToturialSixState", shows[5]);
        Assert.Contains("text IntroTextThree: That’s it.\\n Good luck.", shows[5]);
        Assert.Equal(0, Player.Number(shows[5], "camera: "));
        Assert.StartsWith("RunningState", shows[6]);
        Assert.Contains("panels: RunningPanel", shows[6]);
        Assert.True(Player.Number(shows[6], "camera: ") > 0);
        foreach (string step in new[] { "FirstLaunch", "PrepareToMove", "SwipeUp", "SwipeRight", "KeyAndDoor", "SwitchCharacter" })
        {
            Assert.Contains("Analytics " + step, output);
        }
        // Finishing the tutorial saves 031, the same content SaveLearningData writes for a played
        // count of 1.
        Assert.Equal("031", File.ReadAllText(Path.Combine(data, "GameData.txt")).Trim());

        string again = Player.Run(Player.StartRun + "wait 1;show", "--mode Release", data);
        Assert.StartsWith("RunningState", Player.Shows(again)[0]);
        Assert.DoesNotContain("Analytics FirstLaunch", again);
    }

    [Fact]
    public void TestModeStartsOnTheTestMapAboveTheInitialOne()
    {
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "show", "--mode Test"));

        // In Test mode the map above the initial one is test1, with a green map after it.
        Assert.Contains("maps: t0-initial@-512 test1@512 green", shows[0]);
    }
}
