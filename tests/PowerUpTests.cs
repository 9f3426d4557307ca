/*
 * Checks each power-up through the player process. A seed chosen per test decides which green map
 * lies above the initial one, and the moves in ToMapOne and in each script lead the roles onto the
 * power-up. Show blocks then record positions and the sounds just heard. Positions are compared as
 * the whole numbers printed in `show`, so an exact place means a role was stopped there.
 */
using Xunit;

// Each seed puts the green map holding one kind right above the initial map; the moves lead the roles to it.
public class PowerUpTests
{
    /// <summary>
    /// Starts a run, then goes up, right and up, each move given time to finish. This leaves the
    /// roles on the map above the initial one, where each test goes on.
    /// </summary>
    private const string ToMapOne = Player.StartRun + "key W;wait 1;key D;wait 0.7;key W;wait 1;";

    [Fact]
    public void ClosedDoorStopsTheWhiteRoleUntilTheKeyIsTaken()
    {
        // The closed door holds white at (-505, 249) while black goes on up. The right move takes
        // the key and opens the door, with both sounds; after that white climbs above 500 and no
        // role carries the key.
        string[] shows = Player.Shows(Player.Run(ToMapOne + "key A;wait 0.7;key W;wait 1;show;key D;wait 0.7;show;key W;wait 1;key A;wait 0.7;key W;wait 1;show", "--seed 1"));

        Assert.Equal((-505, 249), Player.Role(shows[0], "white"));
        Assert.True(Player.Role(shows[0], "black").y > 249);
        Assert.Contains("RoleIdle key", shows[1]);
        Assert.Contains("heard: audioPowerKeySFX audioPowerDoorSFX", shows[1]);
        Assert.True(Player.Role(shows[2], "white").y > 500);
        Assert.DoesNotContain(" key", shows[2]);
    }

    [Fact]
    public void InstantBlockOpensWhenItsTriggerIsTouched()
    {
        // White first stands at x -89. Stepping left touches the trigger, and once white is back
        // the instant block has opened, so the up move reaches 505.
        string[] shows = Player.Shows(Player.Run(ToMapOne + "show;key A;wait 0.7;show;key D;wait 0.7;key W;wait 1;show", "--seed 5"));

        Assert.Equal((-89, 249), Player.Role(shows[0], "white"));
        Assert.True(Player.Role(shows[0], "black").y > 249);
        Assert.Contains("heard: audioPowerTriggerSFX audioPowerInstantSFX", shows[1]);
        Assert.Equal((-89, 505), Player.Role(shows[2], "white"));
    }

    [Fact]
    public void ContinuousBlockLetsTheRolePassWhileItEmergesThenBlocks()
    {
        // While the block emerges, white is held at 249 and can still pass it going right to -89.
        // Two seconds later the block has emerged, so the left move stops white at -105 instead of
        // carrying it back to -505.
        string[] shows = Player.Shows(Player.Run(ToMapOne + "key A;wait 0.7;key W;wait 1;show;key D;wait 0.7;show;wait 2;key A;wait 0.7;show", "--seed 2"));

        Assert.Contains("audioPowerContinuEmergeSFX", shows[0]);
        Assert.Equal((-505, 249), Player.Role(shows[0], "white"));
        Assert.Equal((-89, 249), Player.Role(shows[1], "white"));
        Assert.Equal((-105, 249), Player.Role(shows[2], "white"));
        Assert.Equal((505, 249), Player.Role(shows[2], "black"));
    }

    [Fact]
    public void VortexTakesTheRoleToTheOtherAndNoSwapWhileInIt()
    {
        // The vortex sets white at y 518 while black stays at (505, 249). While white is in the
        // vortex, O neither moves it nor plays the swap sound.
        string[] shows = Player.Shows(Player.Run(ToMapOne + "key A;wait 0.7;show;key O;show", "--seed 3"));

        Assert.Contains("audioPowerVortexSFX", shows[0]);
        Assert.Equal(518, Player.Role(shows[0], "white").y);
        Assert.Equal((505, 249), Player.Role(shows[0], "black"));
        Assert.Equal(Player.Role(shows[0], "white"), Player.Role(shows[1], "white"));
        Assert.DoesNotContain("audioSwapSFX", shows[1]);
    }

    [Fact]
    public void FlowerLightMakesTheFlowerWallsShrinkAway()
    {
        // The flower walls hold both roles at 249 until the flower light is taken. The two wall
        // sounds are the walls going, and then a single up move takes both roles to 505.
        string[] shows = Player.Shows(Player.Run(ToMapOne + "key A;wait 0.7;key W;wait 1;show;key D;wait 0.7;key W;wait 1;key A;wait 0.7;show;key W;wait 1;show", "--seed 4"));

        Assert.Equal(249, Player.Role(shows[0], "white").y);
        Assert.Equal(249, Player.Role(shows[0], "black").y);
        Assert.Contains("audioPowerFlowerSFX", shows[1]);
        Assert.Contains("audioPowerFlowerWallSFX audioPowerFlowerWallSFX", shows[1]);
        Assert.Equal(505, Player.Role(shows[2], "white").y);
        Assert.Equal(505, Player.Role(shows[2], "black").y);
    }

    [Fact]
    public void NoSwapWhileARoleStandsInALaser()
    {
        // After the climb the roles stand in the two lasers, which play two laser sounds, and O
        // leaves white where it was. After a move right out of them, O swaps again with its sound.
        string[] shows = Player.Shows(Player.Run(ToMapOne + "key A;wait 0.7;key W;wait 1;key D;wait 0.7;key W;wait 1;key A;wait 0.7;key W;wait 1;show;key O;show;key D;wait 0.7;key O;show", "--seed 4"));

        Assert.Contains("audioPowerLaserSFX audioPowerLaserSFX", shows[0]);
        Assert.Equal(Player.Role(shows[0], "white"), Player.Role(shows[1], "white"));
        Assert.Contains("heard: audioSwapSFX", shows[2]);
    }

    [Fact]
    public void ColourPickupChangesTheModeAndTheMapsAhead()
    {
        // The maps line gives each map as name@height, 1024 apart. Taking the purple pickup
        // replaces the map two above the initial one with a purple map. The change count goes from
        // 1, which a run starts with, to 2.
        string[] shows = Player.Shows(Player.Run(ToMapOne + "key A;wait 0.7;show;key W;wait 1;show", "--seed 3"));

        Assert.Contains("maps: t0-initial@-512 green4@512 green3@1536", shows[0]);
        Assert.StartsWith("RunningState  mode: Purple", shows[1]);
        Assert.Contains("maps: t0-initial@-512 green4@512 purple2@1536", shows[1]);
        Assert.Contains("text Label: ChangeMode", shows[1]);
        Assert.Contains("text Num: +300", shows[1]);
        Assert.Contains("music: audioPurple", shows[1]);
        Assert.Equal(2, Player.Number(shows[1], "changes: "));
    }
}
