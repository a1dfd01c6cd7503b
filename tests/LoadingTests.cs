/*
 * Drives the Loading scene with the same GameTest harness. The consent panel comes up on the first
 * launch only, and later launches open the promo panel. The tests then check the promo buttons and
 * icon scaling, the one-time interstitial of the loading pass, and how AdsManager shows banners
 * and interstitials, all through the lines the game prints.
 */
using UnityEngine;
using Xunit;

/// <summary>The Loading scene: consent, the promo panel and the ads.</summary>
public class LoadingTests : GameTest
{
    [Fact]
    public void ConsentIsAskedOnceThenLoadingShowsChartboostAndOpensTheMenu()
    {
        Launch();
        Assert.True(Active("GdprPanel"));
        // Argument 1 only opens the privacy page. Argument 0 accepts, stores GDPR as 1 and moves
        // on to the loading panel.
        Type("send Loading AgreeOrPrivacyButtonClick 1");
        Assert.Contains("OpenURL https://studio.example/privacy", Printed);
        Type("send Loading AgreeOrPrivacyButtonClick 0");
        Assert.Equal(1, PlayerPrefs.GetInt("GDPR"));
        Assert.False(Active("GdprPanel"));
        Assert.True(Active("LoadingPanel"));
        // The interstitial appears two seconds into loading, and the main menu two seconds after
        // that.
        Type("wait 2");
        Assert.Contains("Chartboost interstitial shown", Printed);
        Assert.True(Active("Loading"));
        Type("wait 2");
        Assert.True(Active("MainMenuPanel"));

        // A second launch on the same prefs finds GDPR stored, so it skips consent and shows the
        // promo panel.
        Launch();
        Assert.False(Active("GdprPanel"));
        Assert.True(Active("AdsPanel"));
    }

    [Fact]
    public void PromoPanelOpensStorePagesScalesIconsInTheCentreAndSkips()
    {
        Launch();
        PlayerPrefs.SetInt("GDPR", 1);
        Launch();
        Assert.True(Active("AdsPanel"));
        Type("send Loading OnBusAdClick");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.hillclimbbus", Printed);

        // While an icon is inside the centre trigger it grows to between 1.05 and 1.1 within a
        // second. After it leaves, it shrinks back to no more than 1.01 within two seconds.
        Type("send GameAds OnTriggerEnter2D Bus", "wait 1");
        Assert.InRange(Find("Bus").transform.localScale.x, 1.05f, 1.1f);
        Type("send GameAds OnTriggerExit2D Bus", "wait 2");
        Assert.InRange(Find("Bus").transform.localScale.x, 1f, 1.01f);

        Type("send Loading Skip");
        Assert.False(Active("AdsPanel"));
        Assert.True(Active("LoadingPanel"));
        Type("wait 4");
        Assert.True(Active("MainMenuPanel"));
        // Only the first pass of a run shows the promo panel, and the Chartboost interstitial.
        Load("Loading");
        Assert.False(Active("AdsPanel"));
        Assert.True(Active("LoadingPanel"));
        Type("wait 4");
        Load("Loading");
        Type("wait 4");
        Assert.Equal(1, Count("Chartboost interstitial shown"));
    }

    [Fact]
    public void AdsManagerShowsOneBannerOfTheSetSizeAndPlaceAndHidesIt()
    {
        Launch();
        Load("Loading");
        // Launching and then loading Loading again still shows one banner, so the second pass adds
        // none.
        Assert.Equal(1, Count("Banner banner-ad-unit SmartBanner shown at Bottom"));
        Assert.Equal(1, Count("Banner shown at"));
        Type("send AdsManager HideBanner");
        Assert.Contains("Banner banner-ad-unit hidden", Printed);
    }

    [Fact]
    public void InterstitialsShowWhenReadyAndAreRequestedOrCachedWhenNot()
    {
        Launch();
        // The first call shows an interstitial. The second, right after it, shows nothing. The
        // third shows one again, so shows alternate with calls that only prepare the next ad.
        Type("send AdsManager ShowInterstitial");
        Assert.Equal(1, Count("Interstitial interstitial-ad-unit shown"));
        Type("send AdsManager ShowInterstitial");
        Assert.Equal(1, Count("Interstitial interstitial-ad-unit shown"));
        Type("send AdsManager ShowInterstitial");
        Assert.Equal(2, Count("Interstitial interstitial-ad-unit shown"));

        // The interstitial shown at the other service follows the same pattern: two calls in a row
        // show once, and the next call shows again.
        Type("send AdsManager ShowChartBoostInterstitial", "send AdsManager ShowChartBoostInterstitial");
        Assert.Equal(1, Count("Chartboost interstitial shown"));
        Type("send AdsManager ShowChartBoostInterstitial");
        Assert.Equal(2, Count("Chartboost interstitial shown"));
    }
}
