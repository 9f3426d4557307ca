/*
 * Shows an ad through Unity Ads' Advertisement.Show when ShowAd is called.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// 广告
/// </summary>
public class UnityAdsExample : MonoBehaviour
{
    public void ShowAd()
    {
        Advertisement.Show();
    }
}
