/*
 * Calls the game's own classes inside the test process, without the player: ray answers, level
 * parsing and the score formula. The collection attribute puts these tests in one xUnit collection
 * with SavedDataTests, so the two classes never run in parallel while both create GameObjects and
 * GameRoot components.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The rules the run rests on, through the game's own classes in this process (no game is started).
[Collection("Game objects in this process")]
public class RuleTests
{
    /// <summary>
    /// The four flags sit in slots 4 to 7 of the 16 rays. The first flag alone gives 1, the last
    /// alone 2, both together 3, and the second alone also 3. Up and Left read other slots, all
    /// false here, and give 0.
    /// </summary>
    [Theory]
    [InlineData(false, false, false, false, 0)]
    [InlineData(true, false, false, false, 1)]
    [InlineData(false, false, false, true, 2)]
    [InlineData(true, false, false, true, 3)]
    [InlineData(false, true, false, false, 3)]
    public void DeterminAnswersFromTheFourRaysOfOneSide(bool first, bool second, bool third, bool last, int answer)
    {
        RayDeterminOnRole rays = new GameObject("rayDetect").AddComponent<RayDeterminOnRole>();
        rays.RayResult = new bool[16];
        rays.RayResult[4] = first;
        rays.RayResult[5] = second;
        rays.RayResult[6] = third;
        rays.RayResult[7] = last;

        Assert.Equal(answer, rays.DeterminRight());
        Assert.Equal(0, rays.DeterminUp());
        Assert.Equal(0, rays.DeterminLeft());
    }

    [Fact]
    public void LevelFileGivesEachCubeItsPlaceGroupAndType()
    {
        // ParseMap is private, so it is found by reflection and called with a resource path under
        // Level/.
        MethodInfo parse = typeof(ResLoad).GetMethod("ParseMap", BindingFlags.NonPublic | BindingFlags.Static);
        List<CubeInfo> cubes = (List<CubeInfo>)parse.Invoke(null, new object[] { "Level/t0-initial" });

        Assert.Equal(new Vector2(-584, -480), cubes[0].localPosition);
        Assert.Equal(0, cubes[0].group);
        Assert.All(cubes, c => Assert.Equal(CubeType.Wall, c.type));
        List<CubeInfo> flower = (List<CubeInfo>)parse.Invoke(null, new object[] { "Level/Green/green5" });
        // The green5 map must hold a black laser block at (480, 64) among its cubes.
        Assert.Contains(flower, c => c.type == CubeType.PowerDownBlockLaserBlack && c.localPosition == new Vector2(480, 64));
    }

    [Fact]
    public void ScoreIsMetersPlusFourHundredAPerfectMove()
    {
        // With 12 meters and 3 perfect moves at 400 each, the score is 12 + 1200 = 1212.
        // AccountScore both returns it and stores it in totalScore.
        GameRoot root = new GameObject("Root").AddComponent<GameRoot>();
        root.testData.meters = 12;
        root.testData.totalComboHit = 3;

        Assert.Equal(1212, root.AccountScore());
        Assert.Equal(1212, root.testData.totalScore);
    }
}
