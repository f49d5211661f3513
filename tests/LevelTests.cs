/*
 * Checks the level lists. A numbered button such as 3.Bas loads scene 4 with the zero-based index
 * 2, and Escape returns to the menu and sets the index to -1. Saved counts under p_ keys unlock
 * buttons and choose the star sprite for each entry.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelListTakesTheChosenLevelAndEscapeGoesBack()
    {
        Do("Menu.Checkpoint", "3.Bas");
        Assert.Equal(4, Scene);
        Assert.Equal(2, Level_Cp.selectedLeveL_cp);
        Assert.True(Shown("checkpoint_2(Clone)"));
        Do("car.Ana_Menu", "Menu.Career", "key Escape");
        Assert.Equal(0, Scene);
        Assert.Equal(-1, Level_Career.selectedLeveL_career);
        Random.InitState(3);
        int ads = 0;
        // With seed 3, twenty Escape exits produce between 6 and 14 interstitials, so ads come on
        // only a share of the exits.
        for (int i = 0; i < 20; i++)
            ads += Regex.Matches(Do("Menu.Parking", "key Escape"), "interstitial").Count;
        Assert.InRange(ads, 6, 14);
    }

    [Fact]
    public void ParkListUnlocksAfterAParkedLevelAndShowsItsStars()
    {
        PlayerPrefs.SetInt("p_0", 3);
        PlayerPrefs.SetInt("p_1", 1);
        Do("Menu.Parking");
        Assert.True(Get<Button>("2").interactable && Get<Button>("3").interactable);
        Assert.False(Get<Button>("4").interactable);
        Assert.DoesNotContain("lock", Do("show 3"));
        Assert.Contains("lock", Do("show 4"));
        Assert.Contains("sprite stars_3", Do("show 1"));
        Assert.Contains("sprite stars_1", Do("show 2"));
        Assert.Contains("sprite stars_0", Do("show 3"));
        Assert.Contains("4 is not interactable", Do("4.Bas"));
        Assert.Equal(2, Scene);
    }
}
