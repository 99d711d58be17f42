using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, an unpaid store with no price, and the example's scenes.</summary>
public abstract class GameTest
{
    protected readonly Host host;

    protected GameTest()
    {
        Engine.Reset();
        Engine.resources.Clear();
        AppStore.price = null;
        AppStore.MarkBought(false);
        StorePrice.Clear();
        Random.seed = 7;
        host = new Host();
    }

    protected static GameObject Find(string name)
    {
        return Host.Lookup(name);
    }

    protected static bool Shown(string name)
    {
        return Find(name) != null;
    }

    protected static T Get<T>(string name) where T : class
    {
        return Host.Named(name).GetComponent<T>();
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(System.Math.Abs(expected.x - actual.x) < 0.01f && System.Math.Abs(expected.y - actual.y) < 0.01f
            && System.Math.Abs(expected.z - actual.z) < 0.01f, "expected " + expected + " but was " + actual);
    }

    protected void Commands(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
    }

    /// <summary>The store layer keeps the last price for the process; tests start without one.</summary>
    class StorePrice : InAppPurchasBase
    {
        public static void Clear() { setPrice(string.Empty); }
    }
}
