/*
 * Drives the garage scene through the start's text commands: touch commands such as enter and
 * exit, wait, and object-method pairs. Each test sets saved values, opens BusSelection, and
 * asserts on saved values, texts, shown objects and the scene name. Several tests move on to
 * MainMenu or Level0 as well.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GarageTests : Play
{
    /// <summary>
    /// The trailing space makes Garage + "RightButtonDown" into the object-and-method command that
    /// Program.Run sends to the garage script.
    /// </summary>
    const string Garage = "BusSelectionScriptNew ";

    [Fact]
    public void OpeningRestoresCashQualityAndTimeAndHonoursThePurchaseFlag()
    {
        Save("UsersCash", 900);
        Save("GraphicsControls", 2);
        Save("InAppDone", 1);
        // Time is frozen before opening, and the assertion further down expects it back at 1.
        Time.timeScale = 0;
        Open("BusSelection");
        Assert.Equal("900", TextOf("cashText"));
        Assert.Equal(2, Quality);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("VideoButton"));
        // With the purchase flag set, opening marks buses 1 to 4 as owned.
        Assert.All(new[] { 1, 2, 3, 4 }, bus => Assert.Equal(1, Saved("Bus" + bus + "Status")));
        // Opened on its own, the garage hides the video button. After MainMenu has been opened,
        // the same scene shows it.
        Open("MainMenu");
        Open("BusSelection");
        Assert.True(Shown("VideoButton"));
    }

    [Fact]
    public void WalkingIntoADoorShowsThatBus()
    {
        Save("Bus3Status", 1);
        // Only bus 3 is owned, so door 2 shows bus 2 locked at 2000 and saves it as the selection.
        Open("BusSelection", "enter Door2 thirdPerson");
        Assert.True(Shown("Locked"));
        Assert.True(Shown("BuyButton"));
        Assert.Equal("2000", TextOf("busPrice"));
        Assert.False(Shown("selectBtn"));
        Assert.Equal(2, Saved("SelectedBus"));
        Do("exit Door2 thirdPerson");
        Assert.False(Shown("Locked"));
        Assert.False(Shown("BuyButton"));
        Do("enter Door3 thirdPerson");
        Assert.True(Shown("ownedImage"));
        Assert.True(Shown("selectBtn"));
        Assert.False(Shown("Locked"));
    }

    [Fact]
    public void ArrowsBrowseTheBusesInARing()
    {
        Save("Bus1Status", 1);
        Open("BusSelection");
        // Prices are indexed by bus. Buses 0 and 1 show ownedImage instead of a price, since bus 1
        // is saved as owned.
        int[] prices = { 0, 0, 2000, 3000, 5000 };
        // Right steps from bus 0 through 1 to 4 and wraps back to 0. Left steps from 0 to 4 and
        // back down to 0.
        foreach (int bus in new[] { 1, 2, 3, 4, 0 })
        {
            Do(Garage + "RightButtonDown");
            Assert.Equal(bus, Saved("SelectedBus"));
            Assert.Equal(bus < 2, Shown("ownedImage"));
            if (bus > 1)
                Assert.Equal(prices[bus].ToString(), TextOf("busPrice"));
        }
        foreach (int bus in new[] { 4, 3, 2, 1, 0 })
        {
            Do(Garage + "LeftButtonDown");
            Assert.Equal(bus, Saved("SelectedBus"));
            Assert.Equal(bus > 1, Shown("Locked"));
        }
    }

    [Fact]
    public void BuyingChecksTheBalanceAndNeverBuysBusZero()
    {
        Save("UsersCash", 3000);
        // Three right steps reach bus 3, whose 3000 price equals the saved cash.
        Open("BusSelection", Garage + "RightButtonDown", Garage + "RightButtonDown", Garage + "RightButtonDown", Garage + "BuyButtonClicked");
        Assert.True(Shown("BuyDialog"));
        Assert.False(Shown("Locked"));
        Do(Garage + "NoButtonClickedBuyDialog");
        Assert.False(Shown("BuyDialog"));
        Assert.True(Shown("Locked"));
        Do(Garage + "BuyButtonClicked", Garage + "YesButtonClickedBuyDialog");
        Assert.Equal(1, Saved("Bus3Status"));
        // Buying bus 3 spends all 3000, leaving 0.
        Assert.Equal(0, Saved("UsersCash"));
        Assert.Equal("0", TextOf("cashText"));
        // Bus 4 costs 5000, more than the 0 left, so the not-enough-cash dialog shows instead of
        // the buy dialog.
        Do(Garage + "RightButtonDown", Garage + "BuyButtonClicked");
        Assert.True(Shown("NotEnoughCashDialog"));
        Assert.False(Shown("BuyDialog"));
        Do(Garage + "OkButtonNotEnoughCash");
        Assert.False(Shown("NotEnoughCashDialog"));
        // One more step wraps to bus 0. Buying it opens neither dialog and prints no exception.
        Assert.DoesNotContain("Exception", Do(Garage + "RightButtonDown", Garage + "BuyButtonClicked"));
        Assert.False(Shown("BuyDialog"));
        Assert.False(Shown("NotEnoughCashDialog"));
    }

    [Fact]
    public void SelectingAnOwnedBusDrivesItInLevelZeroAndALockedOneStartsTheBuy()
    {
        Save("Bus2Status", 1);
        // Selecting owned bus 2 loads Level0, where only Bus2 is active.
        Open("BusSelection", "enter Door2 thirdPerson", Garage + "SelectButtonClicked");
        Assert.Equal("Level0", Scene);
        Assert.True(Shown("Bus2"));
        Assert.False(Shown("Bus0"));
        // Selecting locked bus 3 with no cash stays in the garage and shows the not-enough-cash
        // dialog.
        Open("BusSelection", "enter Door3 thirdPerson", Garage + "SelectButtonClicked");
        Assert.Equal("BusSelection", Scene);
        Assert.True(Shown("NotEnoughCashDialog"));
    }

    [Fact]
    public void RewardedVideoPaysOnlyWhenFinished()
    {
        Open("MainMenu");
        Open("BusSelection", Garage + "VideoButtonClicked");
        // A finished video pays 500.
        Assert.Equal(500, Saved("UsersCash"));
        Assert.Equal("500", TextOf("cashText"));
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            // A skipped or failed video leaves the cash at 500.
            Advertisement.showResult = result;
            Do(Garage + "VideoButtonClicked");
            Assert.Equal(500, Saved("UsersCash"));
        }
    }

    [Fact]
    public void CameraGlidesTurntableSpinsAndDoorOpensForABus()
    {
        // One second is 50 frames.
        Open("BusSelection", "wait 1");
        Assert.True((GameObject.Find("VehicleSelection").transform.position - GameObject.Find("Mount").transform.position).magnitude < 0.1f);
        Assert.NotEqual(0, GameObject.Find("RotationScript").transform.rotation.y);
        // Base entering the outer door collider sets carReach on the door, and after three more
        // seconds it is false again.
        Do("enter doorAnimScript0 Base");
        Assert.True(Get<Animator>("GarageDoor").bools["carReach"]);
        Do("wait 3");
        Assert.False(Get<Animator>("GarageDoor").bools["carReach"]);
    }
}
