/*
 * Each request calls setOperating() and hands this gameObject to AppStore; the reply arrives as
 * one of the On... messages. Every reply goes through Answer, which calls setOperating(false),
 * stores the text in msg and passes the matching callback to sendMessage.
 */
using UnityEngine;

/// <summary>
/// Each request waits for the store's answer, which arrives by SendMessage on this object.
/// </summary>
public class InAppPurchasAndroid : InAppPurchas {

    protected override void IAPQueryUser()
    {
        setOperating();
        AppStore.QueryUser(gameObject);
    }

    protected override void IAPQueryPrice()
    {
        setOperating();
        AppStore.QueryPrice(gameObject);
    }

    protected override void IAPBuyGame()
    {
        setOperating();
        AppStore.Buy(gameObject);
    }

    void OnQueryUserSuccess(string m)
    {
        Answer(m, onUserListener);
    }

    void OnQueryUserError(string m)
    {
        Answer(m, onUserError);
    }

    void OnQueryPriceSuccess(string price)
    {
        setPrice(price);
        // The price has already gone to setPrice, so msg is left empty.
        Answer(string.Empty, onPriceListener);
    }

    void OnQueryPriceError(string m)
    {
        Answer(m, onPriceError);
    }

    void OnBuySuccess(string m)
    {
        Answer(m, onPurchasListener);
    }

    void OnBuyError(string m)
    {
        Answer(m, onPurchasError);
    }

    void Answer(string m, RegisterDelegate callback)
    {
        // msg is set before the callback, so the callback sees this reply's text.
        setOperating(false);
        msg = m;
        sendMessage(callback);
    }
}
