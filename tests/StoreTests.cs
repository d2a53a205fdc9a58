using System;
using UnityEngine;
using Xunit;

public class StoreTests : Play
{
    [Fact]
    public void OpenStore_FirstRunSeedsCashAndLifeAndShowsPlaneZero()
    {
        Load("Menu");

        Assert.Equal(10000, PlayerPrefs.GetInt("p_Cash"));
        Assert.Equal(30000, PlayerPrefs.GetInt("health_Index"));
        foreach (var label in new[] { "cash_Menu0", "cash_Menu1", "cash_Menu2" }) Assert.Equal("10000", TextOf(label));
        foreach (var label in new[] { "life_cash_menu", "life_cash_Store", "life_cash_Levels" }) Assert.Equal("30000", TextOf(label));
        Assert.True(Shown("players0") && Shown("plane_specifications0") && Shown("owned"));
        Assert.False(Shown("previous") || Shown("ad_life_dialogue") || Shown("players1"));
    }
}
