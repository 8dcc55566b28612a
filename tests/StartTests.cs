/*
 * Covers the first screens: leaving the start screen, the tab bar, canvas scaling by screen shape,
 * the delayed press button, and what a restart keeps. Each test creates its own Game through
 * Game.New, some at a given screen size. The restart test also checks the PlayerPrefs uuid and the
 * events tracked through AppLovin.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class StartTests
{
    const string PlantButton = "Saibai/p_mid/p_midbot/button_midbot_saibaisuru.png";

    [Fact]
    public void StartScreenLeadsToTheCultivationScreenWith500Points()
    {
        Game game = Game.New();
        string screen = game.Run("show Start");
        Assert.Contains("Start/button_start [button]", screen);
        Assert.True(game.Shown("Start"));

        game.Run("tap Start/button_start\nwait 0.5\nshow");
        Assert.False(game.Shown("Start"));
        Assert.True(game.Shown(PlantButton));
        Assert.Equal("500", game.Text("header/text_right_25_0_np"));
        Assert.Equal(CSVData.tipsDataList[0].tips_txt, game.Text("Saibai/p_mid/p_midbot/text_midbot_hukidasi_comment"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EachTabOpensItsScreenAloneAndLocksItsToggle()
    {
        Game game = Game.New();
        game.Run("tap Start/button_start");
        string[] tabs = { "saibai", "zukan", "shop", "cm", "menu", "matome" };
        string[] screens = { "Saibai", "Zukan", "Shop", "CM", "Menu", "Matome" };
        // Tabs are visited from index 1 and end on 0. The first tap therefore changes screens, and
        // the Saibai tab is also tested as a switch back.
        foreach (int i in new[] { 1, 2, 3, 4, 5, 0 })
        {
            game.Run("tap tabs/tab_" + tabs[i] + "\nwait 0.2");
            // Exactly one of the six screens may be shown, and it must be the expected one.
            Assert.Equal(new[] { screens[i] }, screens.Where(game.Shown));
            Assert.False(game.Obj("tabs/tab_" + tabs[i]).GetComponent<Toggle>().interactable);
            Assert.All(tabs.Where((t, k) => k != i), t => Assert.True(game.Obj("tabs/tab_" + t).GetComponent<Toggle>().interactable));
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TallScreensMatchWidthAndWideScreensMatchHeight()
    {
        // 1080x1920 gives 0 and 1536x2048 gives 1. Both are taller than wide, so the choice
        // follows the aspect ratio, not only the orientation.
        Assert.Equal(0f, Game.New(1080, 1920).Player.Canvas.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Assert.Equal(1f, Game.New(1536, 2048).Player.Canvas.GetComponent<CanvasScaler>().matchWidthOrHeight);
    }

    [Fact]
    public void PressButtonActsOnlyAfterItsPressClips()
    {
        Game game = Game.New();
        game.Run("tap Start/button_start\ntap " + PlantButton);
        // Right after the tap the set window is still closed. 0.3 seconds later it is open.
        Assert.False(game.Shown("Saibai/window/p_saibaiset"));
        game.Run("wait 0.3");
        Assert.True(game.Shown("Saibai/window/p_saibaiset"));
    }

    [Fact]
    public void RestartKeepsPointsAndStateAndRegistersOnce()
    {
        Game game = Game.New();
        string uuid = PlayerPrefs.GetString("uuid");
        // A new install stores a 32-character uuid and tracks a registration and then a login
        // under it.
        Assert.Equal(32, uuid.Length);
        Assert.Equal(new[] { "registration username=" + uuid, "login username=" + uuid }, AppLovin.TrackedEvents);
        SaveData.Instance.neko_point = 777;
        // Planting through the set window moves the state to s_saibai, which the restart keeps
        // along with the 777 points.
        game.Run("tap Start/button_start\ntap Saibai/p_mid/p_midbot/midbot_nekoasi.png\n" +
                 "tap " + PlantButton + "\nwait 0.3\ntap Saibai/window/p_saibaiset/button_midbot_saibaisuru.png\nwait 0.3");

        game = game.Restart();
        Assert.Equal(uuid, PlayerPrefs.GetString("uuid"));
        // After the restart the same uuid is used and only a login is tracked, with no second
        // registration.
        Assert.Equal(new[] { "login username=" + uuid }, AppLovin.TrackedEvents);
        Assert.Equal((777, SaibaiZahyou02.State.s_saibai), (SaveData.Instance.neko_point, SaveData.Instance.state));
        Assert.True(game.Shown("Saibai/p_mid/p_midbot/button_midbot_water.png"));
        Assert.Equal("777", game.Text("header/text_right_25_0_np"));
        // Two tips were shown before the restart, so this start shows the third.
        Assert.Equal(CSVData.tipsDataList[2].tips_txt, game.Text("Saibai/p_mid/p_midbot/text_midbot_hukidasi_comment"));
    }
}
