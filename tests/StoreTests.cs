/*
 * Checks the store wrapper's request rules: a key must be set, only one request may run at a time,
 * and callbacks fire after AppStore.AnswerFrames steps. The shared result field records which
 * callback ran last.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    string result;

    void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Step();
    }

    [Fact]
    public void RequestsAreRefusedWithoutKeyAndWhileOneIsInProgress()
    {
        // With an empty key, all three requests are refused and no callback is queued.
        RegisterGame.setBase64Char(string.Empty);
        Assert.False(RegisterGame.RegisterService(() => result = "ok", () => result = "error"));
        Assert.False(RegisterGame.QuerySKUPrice(() => result = "ok", () => result = "error"));
        Assert.False(RegisterGame.BuyPayGame(() => result = "ok", () => result = "error"));

        RegisterGame.setBase64Char("key");
        Assert.True(RegisterGame.BuyPayGame(() => result = "ok", () => result = "error"));
        // Refused because the purchase is still pending. Its "second" callbacks must never run.
        Assert.False(RegisterGame.RegisterService(() => result = "second", () => result = "second"));
        // One frame past AppStore.AnswerFrames is enough for the pending answer; with nothing
        // bought it reports failure.
        Frames(AppStore.AnswerFrames + 1);
        Assert.Equal("error", result);
        // Once the previous request has answered, a new one is accepted. Its own failure callback
        // is the one that runs.
        Assert.True(RegisterGame.RegisterService(() => result = "ok", () => result = "user error"));
        Frames(AppStore.AnswerFrames + 1);
        Assert.Equal("user error", result);
    }

    [Fact]
    public void PriceQuerySetsThePriceOnlyWhenTheStoreHasOne()
    {
        RegisterGame.setBase64Char("key");
        Assert.True(RegisterGame.QuerySKUPrice(() => result = "ok", () => result = "error"));
        Frames(AppStore.AnswerFrames + 1);
        Assert.Equal("error", result);
        // A failed query leaves the price empty; only a store price of 2.99 makes getPrice return
        // it.
        Assert.Equal(string.Empty, RegisterGame.getPrice());

        AppStore.price = "2.99";
        Assert.True(RegisterGame.QuerySKUPrice(() => result = "ok", () => result = "error"));
        Frames(AppStore.AnswerFrames + 1);
        Assert.Equal("ok", result);
        Assert.Equal("2.99", RegisterGame.getPrice());
    }
}
