/*
 * Runs DataProcess and Purchaser inside the test process against one data folder, made once for
 * the whole class, by pointing Application.persistentDataPath at it. xUnit builds a new instance
 * for each test, so each test gets a new Canvas with a GameRoot, and GameData.txt is deleted
 * before it runs. Two tests then start the player process on the same folder to see what it reads
 * back.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// DataProcess and Purchaser in this process, on a data folder of their own; then the player on that folder.
[Collection("Game objects in this process")]
public class SavedDataTests
{
    private static readonly string data = Player.NewDataFolder();
    private static readonly string file = Path.Combine(data, "GameData.txt");
    private readonly GameObject canvas = new GameObject("Canvas");
    private readonly GameDataBase saved;

    public SavedDataTests()
    {
        Application.persistentDataPath = data;
        saved = canvas.AddComponent<GameRoot>().testData;
        File.Delete(file);
    }

    [Fact]
    public void SaveKeepsTheBestAndLoadReadsItBack()
    {
        saved.meters = 30;
        saved.totalScore = 430;
        saved.goldLeafNum = 2;
        saved.playedNum = 4;
        // The second save has lower meters and score, yet the load gives 430 and 30: the file
        // keeps the best values, not the latest.
        DataProcess.SaveData();
        saved.meters = 10;
        saved.totalScore = 10;
        DataProcess.SaveData();

        GameDataBase loaded = new GameObject("Canvas").AddComponent<GameRoot>().testData;
        DataProcess.LoadData();
        Assert.Equal(430, loaded.topScore);
        Assert.Equal(30, loaded.topMeter);
        Assert.Equal(2, loaded.goldLeafNum);
        Assert.Equal(4, loaded.playedNum);
        Assert.False(loaded.purchaseAD);
    }

    [Fact]
    public void LearningDataKeepsThePlayedCountOnly()
    {
        saved.playedNum = 1;
        DataProcess.SaveLearningData();

        Assert.Equal("031\n", File.ReadAllText(file).Replace("\r", ""));
    }

    [Fact]
    public void PaidPurchaseIsSavedAndTheMenuThenShowsTheTipInstead()
    {
        Purchaser purchaser = canvas.AddComponent<Purchaser>();
        purchaser.BuyNonConsumable();
        // Store answers unpaid until AnswerPaid is called. Its flag is static and is never reset,
        // so it stays paid for the rest of this process.
        Assert.False(saved.purchaseAD);

        Store.AnswerPaid();
        purchaser.BuyNonConsumable();
        Assert.True(saved.purchaseAD);
        Assert.Contains("04True", File.ReadAllText(file));

        // The player reads the saved purchase from the shared folder, so btnNoAds shows the tip
        // instead of buying, and the tip is gone 2 s later.
        string[] shows = Player.Shows(Player.Run("wait 4;click btnNoAds;show;wait 2;show", "", data));
        Assert.Contains("text adsPurchasedTip: No Ads already bought", shows[0]);
        Assert.DoesNotContain("adsPurchasedTip", shows[1]);
    }

    [Fact]
    public void SecondStartKnowsTheFirstOnesBest()
    {
        // One idle run on the shared folder dies at 7 meters, and the next start shows that as the
        // top.
        Player.Run(Player.StartRun + "wait 20", "", data);

        Assert.Equal(7, Player.Number(Player.Shows(Player.Run("wait 4;show", "", data))[0], "top: "));
    }
}
