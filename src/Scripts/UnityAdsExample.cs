using UnityEngine;

public class UnityAdsExample : MonoBehaviour
{
    public void ShowAd()
    {
    }
}
