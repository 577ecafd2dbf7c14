// Stand-in for the billing SDK's pay plugin (PayPlugin): a payment through it answers unpaid like Payment.Pay.
using UnityEngine;

public class PayPlugin
{
    public void Pay(int buyId)
    {
        Payment.Pay(buyId, OnPayResult);
    }

    private void OnPayResult(bool isPaySuccess, int payCode)
    {
        Debug.Log("PayPlugin: " + isPaySuccess + " " + payCode);
    }
}
