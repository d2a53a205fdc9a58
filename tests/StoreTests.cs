/*
 * Drives the menu scene's store through the Play base class, starting from empty prefs, and checks
 * labels, panels and the saved values p_Cash, health_Index, plane_N and lastTime. The tests cover
 * first-run seeding, browsing and buying planes, leaving the store, cash and life rewards, and the
 * elapsed-time life bonus. They also check which button message level selection sends to
 * Main_Menu.
 */
using System;
using UnityEngine;
using Xunit;

public class StoreTests : Play
{
    [Fact]
    public void OpenStore_FirstRunSeedsCashAndLifeAndShowsPlaneZero()
    {
        Load("Menu");

        // A first run seeds 10000 cash and 30000 life. Every cash and life label shows them, and
        // plane 0 is shown as owned.
        Assert.Equal(10000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(30000, PlayerPrefs.GetInt("health_Index"));
        foreach (var label in new[] { "cash_Menu0", "cash_Menu1", "cash_Menu2" }) Assert.Equal("10000", TextOf(label));
        foreach (var label in new[] { "life_cash_menu", "life_cash_Store", "life_cash_Levels" }) Assert.Equal("30000", TextOf(label));
        Assert.True(Shown("players0") && Shown("plane_specifications0") && Shown("owned"));
        Assert.False(Shown("previous") || Shown("ad_life_dialogue") || Shown("players1"));
    }

    [Fact]
    public void OpenStore_LifeUnder10000ShowsZeroAndOpensDialogue()
    {
        // Below 10000, the store's life label reads "0" and the ad dialogue opens, while the saved
        // value stays 9999.
        PlayerPrefs.SetInt("health_Index", 9999);
        Load("Menu");

        Assert.Equal("0", TextOf("life_cash_Store"));
        Assert.True(Shown("ad_life_dialogue"));
        Assert.Equal(9999, PlayerPrefs.GetInt("health_Index"));
    }

    [Fact]
    public void BrowsePlanes_ShowsOnePlaneWithItsPanelAndPrice_HidesArrowsAtTheEnds()
    {
        Load("Menu");
        // Plane 1 costs 5000 and plane 2 costs 20000. The previous arrow hides at plane 0 and the
        // next arrow hides at plane 3.
        Store.Next_player();
        Assert.True(Shown("players1") && Shown("plane_specifications1") && Shown("price_container") && Shown("previous"));
        Assert.False(Shown("players0") || Shown("plane_specifications0") || Shown("owned"));
        Assert.Equal("5000", TextOf("plane_Price"));

        Store.Next_player();
        Store.Next_player();
        Assert.True(Shown("players3"));
        Assert.False(Shown("next") || Shown("players2"));

        Store.Previous_player();
        Assert.True(Shown("players2") && Shown("next"));
        Assert.Equal("20000", TextOf("plane_Price"));

        Store.plane3_click();
        Assert.True(Shown("players3") && Shown("plane_specifications3"));
        Store.plane0_click();
        Host.Frame(0.02f);
        Assert.True(Shown("players0") && Shown("owned"));
        Assert.False(Shown("players3") || Shown("price_container") || Shown("previous"));
    }

    [Fact]
    public void BuyPlane_PaysItsPriceAndSavesIt()
    {
        // isPlay is set before the menu loads, so select_to_level shows once the bought plane is
        // owned. The purchase takes cash from 10000 to 5000 and saves plane_1 as 1.
        Menu_Manager.isPlay = true;
        Load("Menu");
        Store.plane1_click();
        Store.buy_plane();
        Host.Frame(0.02f);

        Assert.Equal(5000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("plane_1"));
        Assert.Equal("5000", TextOf("cash_Menu0"));
        Assert.True(Shown("owned") && Shown("select_to_level"));
        Assert.False(Shown("price_container"));
    }

    [Fact]
    public void BuyPlane_ShortOfCashPaysNothingAndAlertHidesAfterHalfASecond()
    {
        Load("Menu");
        Store.plane3_click();
        Store.buy_plane();

        Assert.True(Shown("alert_cash"));
        Assert.Equal("Not Enough Cash !", TextOf("cash_not_enough"));
        Assert.Equal(10000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("plane_3"));
        // 0.46 s is 23 frames, when the alert still shows; 3 more frames hide it, so it closes
        // between 0.46 and 0.52 s.
        Wait(0.46f);
        Assert.True(Shown("alert_cash"));
        Wait(0.06f);
        Assert.False(Shown("alert_cash"));
    }

    [Fact]
    public void LeaveStore_KeepsAnOwnedPlane()
    {
        Load("Menu");
        Store.plane1_click();
        Store.buy_plane();
        // Leaving the store keeps the shown plane only if it is owned. An unowned one falls back
        // to plane 0.
        Store.enable_plane_OnBack();

        Assert.Equal(1, Store_Manager.plane_number);
        Assert.True(Shown("players1"));
    }

    [Fact]
    public void LeaveStore_UnownedPlaneFallsBackToPlaneZero()
    {
        Load("Menu");
        Store.plane2_click();
        Store.enable_plane_OnBack();

        Assert.Equal(0, Store_Manager.plane_number);
        Assert.True(Shown("players0"));
        Assert.False(Shown("players2"));
    }

    [Fact]
    public void RewardedVideo_Adds10000CashAndClosesTheCashDialogue()
    {
        Load("Menu");
        Store.inapp_cash();
        Assert.True(Shown("inapp_cash_dialogue"));
        Store.close_inapp_dialogue();
        Assert.False(Shown("inapp_cash_dialogue"));

        Store.inapp_cash();
        // The rewarded video adds 10000 cash, from 10000 to 20000, and closes the cash dialogue.
        Store.buy_Coins_From_View_add();
        Host.Frame(0.02f);

        Assert.Equal(20000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal("20000", TextOf("cash_Menu2"));
        Assert.False(Shown("inapp_cash_dialogue"));
    }

    [Fact]
    public void LifeRewards_AddToAllLabelsAndTheSavedLife_DialogueOpensAndCloses()
    {
        Load("Menu");
        // The rewards add 10000, then 50000, then 100000: 30000 becomes 40000, 90000 and then
        // 190000, on every life label and in health_Index.
        Store.buy_life_From_View_add();
        Assert.Equal("40000", TextOf("life_cash_menu"));
        Store.reward_life_Bundle1();
        Assert.Equal("90000", TextOf("life_cash_Store"));
        Store.reward_life_Bundle2();
        Assert.Equal("190000", TextOf("life_cash_Levels"));
        Assert.Equal(190000, PlayerPrefs.GetInt("health_Index"));

        // Each of the four handlers closes the life dialogue.
        foreach (Action close in new Action[] { Store.close_ad_life_dialogue, Store.close_Purchase_life_dialogue, Store.reward_life_bundle1_inapp, Store.reward_life_bundle2_inapp })
        {
            Store.Show_ad_life_dialogue();
            Assert.True(Shown("ad_life_dialogue"));
            close();
            Assert.False(Shown("ad_life_dialogue"));
        }
    }

    [Fact]
    public void LifeBroughtToZeroOrBelowShowsZeroAndOpensDialogue()
    {
        // 20 minutes hold three full 6-minute spans, so 30000 is added: -50000 becomes -20000. At
        // or below zero, the label shows "0" and the dialogue opens.
        PlayerPrefs.SetInt("health_Index", -50000);
        PlayerPrefs.SetString("lastTime", DateTime.Now.AddMinutes(-20).ToString());
        Load("Menu");

        Assert.Equal(-20000, PlayerPrefs.GetInt("health_Index"));
        Assert.Equal("0", TextOf("life_cash_menu"));
        Assert.True(Shown("ad_life_dialogue"));
    }

    [Theory]
    [InlineData(13, 50000)]
    [InlineData(5, 30000)]
    [InlineData(600, 60000)]
    public void TimeBonus_10000PerFull6MinutesAtMost30000_RestartsClockOnlyWhenGranted(int minutesAgo, int life)
    {
        string before = DateTime.Now.AddMinutes(-minutesAgo).ToString();
        PlayerPrefs.SetString("lastTime", before);
        Load("Menu");

        Assert.Equal(life, PlayerPrefs.GetInt("health_Index"));
        Assert.Equal(life.ToString(), TextOf("life_cash_Store"));
        Assert.Equal(life == 30000, PlayerPrefs.GetString("lastTime") == before);
    }

    [Fact]
    public void SelectLevel_HidesStoreShowsLevelsAndSendsLevelOneForANewGame()
    {
        Load("Menu");
        // The Recorder on Main_Menu collects the button messages the store sends when the level
        // panel opens.
        var main = GameObject.Find("Main_Menu").AddComponent<Recorder>();
        Store.select_level_dialogue();

        Assert.False(Shown("store_dialogue"));
        Assert.True(Shown("level"));
        Assert.Equal(new[] { "level1_Button" }, main.calls);
    }

    [Fact]
    public void SelectLevel_WhenContinuingSendsTheUnlockedLevelsButton()
    {
        Load("Menu");
        var main = GameObject.Find("Main_Menu").AddComponent<Recorder>();
        // When continuing, the button matching current_Level_unlocked is sent instead of level 1.
        Game_Manager.isLevel_Continue = true;
        Game_Manager.current_Level_unlocked = 3;
        Store.select_level_dialogue();

        Assert.Equal(new[] { "level3_Button" }, main.calls);
    }

    [Fact]
    public void BundleButtons_PlayTheClickOnly()
    {
        Load("Menu");
        // These buttons only play the click sound and leave saved cash and life at their seeded
        // values.
        foreach (Action button in new Action[] { Store.buy_CoinBundle1, Store.buy_CoinBundle2, Store.buy_CoinBundle3, Store.buy_CoinBundletest, Store.buy_life_bundle1_inapp, Store.buy_life_bundle2_inapp, Store.Test_Cash })
        {
            button();
        }

        Assert.True(Playing("buttonSound"));
        Assert.Equal(10000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(30000, PlayerPrefs.GetInt("health_Index"));
    }
}
