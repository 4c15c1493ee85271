/*
 * Opens the car selection screen through Program.OpenScene and checks three things: the text
 * Program.Screen returns, the saved PlayerPrefs, and what the ad and scene stubs print. Every test
 * first writes all three saved values and then opens the screen, so it starts from prefs it chose
 * itself.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share PlayerPrefs and the console, run one at a time.
public class CarSelectionTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this writer holds only the console lines
    /// written since that test began.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    public CarSelectionTests()
    {
        Console.SetOut(output);
    }

    /// <summary>
    /// All three keys are written every time because SetInt persists to a file, and otherwise
    /// values from an earlier test would carry over.
    /// </summary>
    private static CarSelection Open(int totalCash, int unlockedCars, int carId)
    {
        PlayerPrefs.SetInt("TotalCash", totalCash);
        PlayerPrefs.SetInt("UnlockedCars", unlockedCars);
        PlayerPrefs.SetInt("CarId", carId);
        return Program.OpenScene();
    }

    [Fact]
    public void OpeningShowsTheSavedCarOrTheFirst()
    {
        // With no unlocked cars and car id 0, the screen is expected to own and select car 1, as
        // the two pref checks below confirm.
        Assert.Equal("Coins 0, car 1, bars 0.6 0.8 0.6 0.7, [Select]", Program.Screen(Open(0, 0, 0)));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedCars", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("CarId", 0));
        Assert.Contains("Banner ad shows at the top", output.ToString());

        // With one car unlocked, saved car 3 opens locked, showing its price of 9500 and Buy
        // instead of Select.
        Assert.Equal("Coins 4000, car 3, bars 0.9 0.9 0.9 0.9, price 9500, locked, [Buy]", Program.Screen(Open(4000, 1, 3)));
    }

    [Fact]
    public void ArrowsStepThroughTheCarsAndCloseDialogs()
    {
        CarSelection screen = Open(0, 1, 1);
        screen.OnRightArrow();
        Assert.Equal("Coins 0, car 2, bars 0.8 0.9 0.8 0.8, price 4500, locked, [Buy]", Program.Screen(screen));
        Assert.Equal(2, PlayerPrefs.GetInt("CarId", 0));

        // Buy with 0 coins opens a dialog, yet the next check shows none. So an arrow closes it,
        // and the second right arrow stays on car 3, the last car.
        screen.OnBuy();
        screen.OnRightArrow();
        screen.OnRightArrow();
        Assert.Equal("Coins 0, car 3, bars 0.9 0.9 0.9 0.9, price 9500, locked, [Buy]", Program.Screen(screen));

        screen.OnLeftArrow();
        screen.OnLeftArrow();
        screen.OnLeftArrow();
        // Three left arrows from car 3 stop on car 1, so the arrows do not wrap around.
        Assert.StartsWith("Coins 0, car 1,", Program.Screen(screen));
    }

    [Fact]
    public void BuyingTakesThePriceWhenTheCoinsReachIt()
    {
        // 4499 is one coin short of car 2's price of 4500, and the second case shows that exactly
        // 4500 is enough.
        CarSelection screen = Open(4499, 1, 2);
        screen.OnBuy();
        Assert.EndsWith("[Buy]\n  Not enough coins [Ok]", Program.Screen(screen));
        screen.OnOk();
        Assert.EndsWith("[Buy]", Program.Screen(screen));

        screen = Open(4500, 1, 2);
        screen.OnBuy();
        Assert.EndsWith("[Buy]\n  Unlock this car? [Yes] [No]", Program.Screen(screen));
        screen.OnNo();
        Assert.EndsWith("[Buy]", Program.Screen(screen));
        screen.OnBuy();
        screen.OnYes();
        // Yes takes 4500 from 4500, which leaves 0 coins, and the button turns to Select.
        Assert.Equal("Coins 0, car 2, bars 0.8 0.9 0.8 0.8, [Select]", Program.Screen(screen));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash", -1));
        // Reopening from the saved prefs still shows Select, so the purchase was stored.
        Assert.EndsWith("[Select]", Program.Screen(Program.OpenScene()));

        // Car 3 bought straight from car 1 stays owned.
        screen = Open(9500, 1, 1);
        screen.OnRightArrow();
        screen.OnRightArrow();
        screen.OnBuy();
        screen.OnYes();
        screen.OnLeftArrow();
        screen.OnRightArrow();
        Assert.Equal("Coins 0, car 3, bars 0.9 0.9 0.9 0.9, [Select]", Program.Screen(screen));
    }

    [Fact]
    public void SelectShowsALoadedInterstitialAndLoadsTheRace()
    {
        CarSelection screen = Open(0, 1, 1);
        // The ad loaded at opening is kept so the test can check that Select replaces it with a
        // newly loaded one.
        InterstitialAd shown = AdmobAds.interstitialAd;
        screen.OnSelect();
        Assert.EndsWith("Interstitial ad shows\nLoading scene 2\n", output.ToString());
        Assert.True(AdmobAds.interstitialAd != shown && AdmobAds.interstitialAd.IsLoaded());

        // An ad that was never loaded is expected to be skipped, so Select only loads scene 2.
        AdmobAds.interstitialAd = new InterstitialAd("not loaded");
        output.GetStringBuilder().Clear();
        screen.OnSelect();
        Assert.Equal("Loading scene 2\n", output.ToString());
    }

    [Fact]
    public void BackLoadsTheMenu()
    {
        Open(0, 1, 1).OnBack();
        Assert.EndsWith("Loading scene 0\n", output.ToString());
    }
}
