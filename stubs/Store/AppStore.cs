// Stand-in for the app store and its plug-in (billing is not rebuilt here). It answers each request a
// few frames later by SendMessage to the requesting object, as a store plug-in answers a game, and it
// answers unpaid: the user query and a purchase fail unless a test's own call to MarkBought has set the
// product bought. A price query succeeds only with a catalogue price the host has set.
using System;
using UnityEngine;

public class AppStore : MonoBehaviour
{
    public const int AnswerFrames = 3;

    /// <summary>The catalogue price; null or empty when the store has none.</summary>
    public static string price;

    static bool bought;

    string method, answer;
    int frames;

    /// <summary>For tests only: marks the product bought.</summary>
    public static void MarkBought(bool value) { bought = value; }

    public static void QueryUser(GameObject receiver)
    {
        Request(receiver, "QueryUser", bought ? "OnQueryUserSuccess" : "OnQueryUserError", bought ? "purchased" : "not purchased");
    }

    public static void QueryPrice(GameObject receiver)
    {
        bool known = !string.IsNullOrEmpty(price);
        Request(receiver, "QueryPrice", known ? "OnQueryPriceSuccess" : "OnQueryPriceError", known ? price : "no price");
    }

    public static void Buy(GameObject receiver)
    {
        Request(receiver, "Buy", bought ? "OnBuySuccess" : "OnBuyError", bought ? "purchased" : "payment failed");
    }

    static void Request(GameObject receiver, string request, string method, string answer)
    {
        Console.WriteLine("[store] request " + request);
        AppStore pending = receiver.AddComponent<AppStore>();
        pending.method = method;
        pending.answer = answer;
    }

    void Update()
    {
        if (++frames < AnswerFrames) return;
        Console.WriteLine("[store] answer " + method + " " + answer);
        Destroy(this);
        SendMessage(method, answer);
    }
}
