/*
 * Drives the player's menu, pause and over panels from outside. Each test sends one command script
 * through Player.Run, which starts a new process on a new, empty data folder with seed 7, then
 * reads the `show` blocks or the whole printed output. No state passes between runs, so every
 * script begins at the logo and waits 4 s to reach the menu before it clicks anything. Platform
 * options such as --platform Android turn on the back-key and store paths that the default run
 * does not take.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class PanelTests
{
    [Fact]
    public void SoundButtonsSwitchTheSoundOffAndOn()
    {
        // The button list names the button now on show. After btnSoundOn is clicked the sound is
        // off, and btnSoundOff is offered in its place to turn it back on.
        string[] shows = Player.Shows(Player.Run("wait 4;click btnSoundOn;show;click btnSoundOff;show"));

        Assert.Contains("buttons: btnStart btnNoAds btnSoundOff btnRate", shows[0]);
        Assert.Contains("music: none", shows[0]);
        Assert.Contains("buttons: btnStart btnNoAds btnSoundOn btnRate", shows[1]);
        Assert.Contains("music: audioMenu", shows[1]);

        // Sound is turned off before a run and back on only after returning home through the pause
        // panel (Escape, then btnHome), so menu music has to come back after a full trip into a
        // run and out again.
        string[] back = Player.Shows(Player.Run("wait 4;click btnSoundOn;click btnStart;wait 1;key Escape;click btnHome;wait 1;click btnSoundOff;show"));
        Assert.Contains("music: audioMenu", back[0]);
    }

    [Fact]
    public void RateButtonOpensTheStoreOfThePlatformAndRocks()
    {
        string editor = Player.Run("wait 4;click btnRate");
        Assert.Contains("OpenURL: http://test.example", editor);
        // The rocking is checked only by this order of printed lines: Left, any one line, then
        // Right.
        Assert.Matches(new Regex("Left\n.*\nRight\n"), editor);
        // Each platform option leads to another store address; only the start of the iPhone one is
        // checked.
        Assert.Contains("OpenURL: market://details?id=com.example.nevermeet", Player.Run("wait 4;click btnRate", "--platform Android"));
        Assert.Contains("OpenURL: itms-apps://itunes.apple.com/", Player.Run("wait 4;click btnRate", "--platform IPhonePlayer"));
    }

    [Fact]
    public void NoAdsAndRestoreAreAnsweredUnpaidSoTheButtonBuysAgain()
    {
        string output = Player.Run("wait 4;click btnNoAds;click btnNoAds;click btnIAP;show");

        // Store answers unpaid unless AnswerPaid has been called in that same process, and this
        // player process never sets it. So both buys and the restore through btnIAP fail, and no
        // purchased tip appears.
        Assert.Equal(3, Regex.Matches(output, "No Ads not bought").Count);
        Assert.DoesNotContain("adsPurchasedTip", output);
    }

    [Fact]
    public void BackKeyQuitsFromTheMenuOnAndroid()
    {
        // Escape on the menu quits on Android, so the later show is never answered and Shows finds
        // no block.
        Assert.Empty(Player.Shows(Player.Run("wait 4;key Escape;show", "--platform Android")));
    }

    [Fact]
    public void PauseStopsTimeAndResumeReturnsToTheSameRun()
    {
        // The O pressed right after Escape leaves the roles in place (shows[2]). The O pressed 0.3
        // s after btnResume swaps them, which puts white where black stood in shows[0].
        string output = Player.Run(Player.StartRun + "key D;wait 1;key Escape;show;wait 2;show;key Escape;key O;show;click btnPause;click btnResume;wait 0.3;key O;show;key Escape;key Escape;wait 30");
        string[] shows = Player.Shows(output);

        Assert.StartsWith("PauseState", shows[0]);
        Assert.Contains("panels: PausePanel", shows[0]);
        // Two seconds pass between these blocks while paused, and neither white nor the camera
        // moves: time itself stops, not only input.
        Assert.Equal(Player.Role(shows[0], "white"), Player.Role(shows[1], "white"));
        Assert.Equal(Player.Number(shows[0], "camera: "), Player.Number(shows[1], "camera: "));
        Assert.StartsWith("RunningState", shows[2]);
        Assert.Equal(Player.Role(shows[0], "white"), Player.Role(shows[2], "white"));
        Assert.Equal(Player.Role(shows[0], "black"), Player.Role(shows[3], "white"));
        // The time lived leaves out the pauses: the camera climbs 13.2 s before it leaves a role behind.
        Assert.InRange(float.Parse(Regex.Match(output, @"Death: meters=7, time=([\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture), 13f, 13.5f);
    }

    [Fact]
    public void PauseRestartAndHome()
    {
        // btnRestart begins again at once from white's starting place. btnHome from the pause
        // panel clears the roles, which is why no white line appears.
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "key D;wait 1;key Escape;click btnRestart;show;click btnPause;click btnHome;show"));

        Assert.StartsWith("RunningState", shows[0]);
        Assert.Equal((-505, -359), Player.Role(shows[0], "white"));
        Assert.Equal(1, Player.Number(shows[0], "camera: "));
        Assert.StartsWith("MenuState", shows[1]);
        Assert.DoesNotContain("white", shows[1]);
    }

    [Fact]
    public void OverPanelRestartsGoesHomeAndShowsTheStarForANewBest()
    {
        // With no moves, a role is left behind within 20 s. The first death on the new folder
        // shows the thumb with starSpecial; the second, after btnReturn in the same process, shows
        // the plain star.
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "wait 20;show;click btnReturn;show;wait 20;show;click btnHome;show"));

        Assert.Contains("panels: OverPanel (thumb starSpecial)", shows[0]);
        Assert.StartsWith("RunningState", shows[1]);
        Assert.Equal((-505, -359), Player.Role(shows[1], "white"));
        Assert.Contains("panels: OverPanel (star)", shows[2]);
        Assert.StartsWith("MenuState", shows[3]);
    }

    [Fact]
    public void BackKeyGoesHomeFromTheOverPanelOnAndroid()
    {
        // On Android the back key on the over panel goes to the menu, whereas on the menu it
        // quits.
        string[] shows = Player.Shows(Player.Run(Player.StartRun + "wait 20;key Escape;show", "--platform Android"));

        Assert.StartsWith("MenuState", shows[0]);
    }

    [Fact]
    public void EveryFifthDeathShowsAnAdWhenAdsAreOn()
    {
        // Each death string lets a run end within 20 s, then starts the next run with btnReturn.
        // Four of them plus the final wait give five deaths.
        string death = "wait 20;click btnReturn;";
        string output = Player.Run(Player.StartRun + death + death + death + death + "wait 20", "--ads");
        string noAds = Player.Run(Player.StartRun + death + death + death + death + "wait 20");

        MatchCollection deaths = Regex.Matches(output, "Analytics Death");
        Assert.Equal(5, deaths.Count);
        Assert.Single(Regex.Matches(output, "Ad shown"));
        // The single ad comes after the fifth death is logged, and only when --ads is given.
        Assert.True(output.IndexOf("Ad shown") > deaths[4].Index);
        Assert.DoesNotContain("Ad shown", noAds);
    }
}
