using UnityEngine;

public class Purchaser : MonoBehaviour
{
    public void BuyNonConsumable()
    {
    }

    public void RestorePurchases()
    {
    }
}
