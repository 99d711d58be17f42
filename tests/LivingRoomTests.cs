/*
 * Drives the living room's locked-content purchase flow from a fresh start and checks which panels
 * and lock states follow each store answer. Every test first runs StartToLivingRoom, which
 * requires the loading screen, then UIRoot with the lock shown and a non-paying user. Later steps
 * assume that start. Store outcomes are set before the tap through the "price" and "net off"
 * commands and AppStore.MarkBought.
 */
using UnityEngine;
using Xunit;

public class LivingRoomTests : GameTest
{
    void StartToLivingRoom()
    {
        host.Start();
        Assert.True(Shown("Loading"));
        // Loading must still be shown at start and must have given way to UIRoot within 3.2
        // seconds.
        Commands("wait 3.2");
        Assert.True(Shown("UIRoot"));
        Assert.True(Shown("lock"));
        Assert.False(Shown("unlocked"));
        Assert.False(LR_IAP.IsPayUser());
    }

    [Fact]
    public void UnpaidUserSeesPriceThenPaymentAndRestoreFail()
    {
        StartToLivingRoom();
        Commands("price 1.99", "tap lock", "wait 0.2");
        Assert.True(Shown("PanelPay"));
        Assert.Equal("1.99", Get<UILabel>("Price").text);

        Commands("send UIRoot Pay", "wait 0.2");
        Assert.True(Shown("PanelPayFailed"));
        Assert.False(Shown("PanelPay"));
        Commands("send UIRoot Restore", "wait 0.2");
        Assert.True(Shown("PanelGetFailed"));
        Assert.True(Shown("locked"));
        Assert.False(LR_IAP.IsPayUser());
    }

    [Fact]
    public void BoughtProductUnlocksAndStaysUnlocked()
    {
        StartToLivingRoom();
        AppStore.MarkBought(true);
        Commands("price 1.99", "tap lock", "wait 0.2", "send UIRoot Pay", "wait 0.2");
        Assert.True(LR_IAP.IsPayUser());
        Assert.False(Shown("SpriteMask"));
        Assert.True(Shown("unlocked"));
        Assert.False(Shown("locked"));

        // Reloading LivingRoom must bring the unlocked state back, not only keep it in the scene's
        // current objects.
        Commands("scene LivingRoom", "wait 0.1");
        Assert.True(Shown("unlocked"));
        Assert.False(Shown("locked"));
    }

    [Fact]
    public void FailedPriceQueryAndNoNetworkShowTheirPanelsAndBlockTheLock()
    {
        StartToLivingRoom();
        // No price has been set yet, so the tap shows SpriteMask at once and PanelGetFailed after
        // 0.2 s. While that panel stays up, a later tap with a price still does not reach
        // PanelPay.
        Commands("tap lock");
        Assert.True(Shown("SpriteMask"));
        Commands("wait 0.2");
        Assert.True(Shown("PanelGetFailed"));
        Commands("price 1.99", "tap lock", "wait 0.2");
        Assert.True(Shown("PanelGetFailed"));
        Assert.False(Shown("PanelPay"));

        Commands("send UIRoot QuitPanel");
        Assert.False(Shown("SpriteMask"));
        // Only after QuitPanel clears the mask does a tap with the network off reach PanelNet.
        Commands("net off", "tap lock");
        Assert.True(Shown("PanelNet"));
        Assert.False(Shown("PanelPay"));
    }
}
