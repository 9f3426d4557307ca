/*
 * Plays runs through the player process and reads positions, HUD texts and sounds from the `show`
 * blocks. White starts at (-505, -359) and black at x 505, mirrored, so D moves both toward the
 * middle and A moves them back out. Most tests use a new data folder. One writes GameData.txt
 * first, and one reads that file back after the run.
 */
using System.IO;
using Xunit;

public class RunTests
{
    [Fact]
    public void StartButtonBeginsARunWithTwoRolesAndTheHud()
    {
        // The first block is the menu; the second comes right after btnStart, before any wait.
        string[] shows = Player.Shows(Player.Run("wait 4;show;click btnStart;show"));

        Assert.Equal(0, Player.Number(shows[0], "camera: "));
        Assert.StartsWith("RunningState  mode: Green", shows[1]);
        Assert.Contains("panels: RunningPanel", shows[1]);
        Assert.Contains("text meter: 0", shows[1]);
        Assert.Contains("text gold: 0", shows[1]);
        Assert.Equal((-505, -359), Player.Role(shows[1], "white"));
        Assert.Equal((505, -359), Player.Role(shows[1], "black"));
        Assert.Contains("music: audioGreen", shows[1]);
    }

    [Fact]
    public void KeysSlideBothRolesMirroredUntilAWallStopsThem()
    {
        // The last A finds white already at the left wall, so its place stays the same and the
        // blocked sound plays. Black is checked only once, as the mirror of white in x.
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "key W;wait 0.6;show;key D;wait 0.6;show;key A;wait 0.6;show;key S;wait 0.6;show;key A;wait 0.3;show"));

        (float x, float y) up = Player.Role(shows[0], "white"), right = Player.Role(shows[1], "white"), left = Player.Role(shows[2], "white");
        Assert.Equal(-505, up.x);
        Assert.InRange(up.y, -300, -240);
        Assert.Equal(up.y, right.y);
        Assert.InRange(right.x, -110, -80);
        Assert.Equal((-right.x, right.y), Player.Role(shows[1], "black"));
        Assert.InRange(left.x, -530, -470);
        Assert.InRange(Player.Role(shows[3], "white").y, -390, -350);
        Assert.Equal(Player.Role(shows[3], "white"), Player.Role(shows[4], "white"));
        Assert.Contains("heard: audioRoleBlockedSFX", shows[4]);
    }

    [Fact]
    public void SwipesMoveTheRolesOnAndroid()
    {
        // On Android, swipes move the roles as W, D and A do. The second left swipe meets the
        // wall, like the last A key above, and plays the blocked sound.
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "swipe up;wait 0.5;swipe right;wait 0.6;show;swipe left;wait 0.6;swipe left;wait 0.1;show", "--platform Android"));

        Assert.InRange(Player.Role(shows[0], "white").x, -110, -80);
        Assert.InRange(Player.Role(shows[0], "black").x, 80, 110);
        Assert.InRange(Player.Role(shows[1], "white").x, -530, -470);
        Assert.Contains("audioRoleBlockedSFX", shows[1]);
    }

    [Fact]
    public void SwapExchangesTheRolesOnceACooldown()
    {
        // The first O exchanges the roles' places. A second O at once, and a tap 0.6 s later, both
        // leave the roles where the first swap put them.
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "key D;wait 0.6;show;key O;show;key O;show;wait 0.6;tap;show"));

        (float x, float y) white = Player.Role(shows[0], "white");
        Assert.Equal(white, Player.Role(shows[1], "black"));
        Assert.Equal(Player.Role(shows[0], "black"), Player.Role(shows[1], "white"));
        Assert.Contains("heard: audioSwapSFX", shows[1]);
        Assert.Equal(Player.Role(shows[1], "white"), Player.Role(shows[2], "white"));
        Assert.Equal(Player.Role(shows[1], "white"), Player.Role(shows[3], "white"));
    }

    [Fact]
    public void TapSwapsTheRolesOnAndroid()
    {
        // On Android a tap swaps, so white stands at black's start, (505, -359).
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "wait 0.6;tap;show", "--platform Android"));

        Assert.Equal((505, -359), Player.Role(shows[0], "white"));
    }

    [Fact]
    public void ChangeModeKeyAppliesTheModeAndCountsTheChange()
    {
        // A run starts with one change already counted; T applies a mode and counts one more.
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "show;key T;show"));

        Assert.Equal(1, Player.Number(shows[0], "changes: "));
        Assert.Equal(2, Player.Number(shows[1], "changes: "));
        Assert.Contains("colours: menu none  background #092215  walls #84FF6D", shows[1]);
        Assert.Contains("heard: audioGreen", shows[1]);
    }

    [Fact]
    public void QuickTurnIsAPerfectMoveOnceTheTutorialIsPlayed()
    {
        string data = Player.NewDataFolder();
        // A GameData.txt holding 031 counts as a finished tutorial. With it, a right key 0.1 s
        // after an up move is a perfect move: the HUD shows x 2 and a bonus of 800 = 2 × 400, and
        // the label is gone 3 s later.
        File.WriteAllText(Path.Combine(data, "GameData.txt"), "031\n");
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "key W;wait 0.1;key D;show;wait 3;show", "", data));

        Assert.Contains("text Label: Perfect Move", shows[0]);
        Assert.Contains("text Num:  x 2", shows[0]);
        Assert.Contains("text bonusTotal: 800", shows[0]);
        Assert.Contains("audioPowerPerfMoveSFX", shows[0]);
        Assert.DoesNotContain("Label", shows[1]);
        Assert.Equal(2, Player.Number(shows[1], "perfect: "));
    }

    [Fact]
    public void CameraClimbsPastThreeMapsWhileTheRolesKeepUp()
    {
        // Twenty climb cycles take the camera past three maps of 1024 each (3072). Meters equal
        // camera / 100 rounded down, and white stays above the camera.
        string[] shows = Player.Shows(Player.Run(Player.StartRun + Player.Climb(20) + "show"));

        Assert.StartsWith("RunningState", shows[0]);
        Assert.InRange(Player.Number(shows[0], "camera: "), 3072, 6000);
        Assert.Equal(Player.Number(shows[0], "camera: ") / 100, Player.Number(shows[0], "meters: "));
        Assert.True(Player.Role(shows[0], "white").y > Player.Number(shows[0], "camera: "));
    }

    [Fact]
    public void RoleLeftBehindEndsTheRunWithTheScoreSaved()
    {
        string data = Player.NewDataFolder();
        // Standing still, a role falls behind after 7 meters. The total is 7 although
        // modeChangeNum shows 300 x 1, because the score counts only meters plus 400 per perfect
        // move. The camera reads the same 2 s later, since the run has stopped.
        string output = Player.Run(Player.StartRun + "wait 20;show;wait 2;show", "", data);
        string[] shows = Player.Shows(output);

        Assert.StartsWith("OverState", shows[0]);
        Assert.Contains("panels: OverPanel", shows[0]);
        Assert.Contains("text distance: 7", shows[0]);
        Assert.Contains("text perfectMoveNum: 400 x 0", shows[0]);
        Assert.Contains("text modeChangeNum: 300 x 1", shows[0]);
        Assert.Contains("text totalScore: 7", shows[0]);
        Assert.Contains("music: auidoFailur", shows[0]);
        Assert.Equal(Player.Number(shows[0], "camera: "), Player.Number(shows[1], "camera: "));
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "Analytics Death: meters=7"));
        Assert.StartsWith("007", File.ReadAllText(Path.Combine(data, "GameData.txt")));
    }
}
