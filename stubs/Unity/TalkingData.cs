// Stand-in for the outside analytics SDK TalkingData (its TDGAVirtualCurrency class), which is not
// available here: the two charge reports the game's scripts make are only logged.
using UnityEngine;

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType,
        double virtualCurrencyAmount, string paymentType)
    {
        Debug.Log("TalkingData stand-in: charge request " + orderId + " " + iapId + " " + currencyAmount + " " +
            currencyType + " -> " + virtualCurrencyAmount + " via " + paymentType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        Debug.Log("TalkingData stand-in: charge success " + orderId);
    }
}
