/*
 * Runs the no-ads purchase or restore through Store with one shared callback. On success the
 * callback sets testData.purchaseAD and saves the game data; on failure it only logs.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// 内购：购买去广告、恢复购买，成功后记录并保存
/// </summary>
public class Purchaser : MonoBehaviour
{
    private string noAdsProductId = "com.example.nevermeet.noads";

    public void BuyNonConsumable()
    {
        Store.Purchase(noAdsProductId, OnPurchased);
    }

    public void RestorePurchases()
    {
        Store.Restore(noAdsProductId, OnPurchased);
    }

    private void OnPurchased(bool success)
    {
        if (!success)
        {
            Debug.Log("No Ads not bought");
            return;
        }
        GameRoot.instance.testData.purchaseAD = true;
        DataProcess.SaveData();
    }
}
