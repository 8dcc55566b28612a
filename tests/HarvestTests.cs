/*
 * Checks harvesting and what follows it: the result window, points by food and premium up to the
 * 999999 cap, seeds added by flower count, the 20-record history, an achievement given once, the
 * cat tiring after a run of harvests and how that ends, and the history and book views. Bloom
 * plants with the first-run picks and sets the flower counter to 1, so the next second brings the
 * harvest. Harvest sets the private planting record and calls onClick_syuuKaku directly, bypassing
 * the UI.
 */
using System;
using System.Linq;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class HarvestTests
{
    const string Bot = "Saibai/p_mid/p_midbot/";
    const string Result = "Saibai/window/p_syuukaku/";
    const string HarvestButton = Bot + "button_midbot_syuukakusuru.png";

    static SaibaiZahyou02 Z { get { return SaibaiZahyou02.Instance; } }

    /// <summary>Plants the first-run picks and lets the flower bloom.</summary>
    static void Bloom(Game game)
    {
        game.Run("tap " + Bot + "button_midbot_saibaisuru.png\nwait 0.3\ntap Saibai/window/p_saibaiset/button_midbot_saibaisuru.png\nwait 0.3");
        // Leaves one second of growth, so the wait below ends it without waiting out the full
        // time.
        Water.Instance.flower_counter = 1;
        game.Run("wait 1.1");
    }


    [Fact]
    public void HarvestShowsTheFlowerItsPointsAndSeedsAndRecordsIt()
    {
        Game game = Game.Started();
        Bloom(game);
        int f = SaveData.Instance.flowerIndex;
        FlowerData flower = CSVData.flowerDataList[f];
        int seed = flower.flower_tane - 1, seeds = CSVData.taneDataList[seed].num;
        game.Run("tap " + HarvestButton + "\nwait 0.3");
        Assert.True(game.Shown("Harvest"));
        Assert.False(game.Shown("Saibai/window/p_syuukaku"));
        game.Run("wait 2");
        Assert.False(game.Shown("Harvest"));
        // The Harvest animation shows first; after two more seconds the result window has replaced
        // it.
        Assert.True(game.Shown("Saibai/window/p_syuukaku"));
        Assert.Equal((flower.flower_txt01, flower.flower_txt02, flower.flower_point.ToString()),
            (game.Text(Result + "text_center_30_2_setumei01"), game.Text(Result + "text_center_30_2_setumei02"), game.Text(Result + "text_right_25_2_np")));
        Assert.Equal(string.Format("PNG/kyoutuuflower{0:D2}", f + 1), game.Obj(Result + "syuukakuflower01.png").GetComponent<Image>().sprite.name);
        // Food 1 gives two seeds; the third picture is blank.
        Assert.Equal(new[] { 1f, 1f, 0f }, new[] { 1, 2, 3 }.Select(i => game.Obj(Result + "syuukakutane0" + i + ".png").GetComponent<Image>().color.a));
        // The game starts with 500 points; food 1 without premium adds flower_point unchanged.
        Assert.Equal((500 + flower.flower_point, 1, seeds + 2), (SaveData.Instance.neko_point, flower.num, CSVData.taneDataList[seed].num));
        // The achievement id uses the 1-based flower index padded to two digits.
        Assert.Contains(string.Format("achievement achievement_id=flower{0:D2}", f + 1), AppLovin.TrackedEvents);
        Assert.Single(CSVData.rirekiDataList);
        // The book keeps five flowers per cell in fields num1 to num5: flower f is in cell f/5,
        // field f%5+1, so for example f = 12 is cell 2, num3.
        Assert.Equal(1, CSVData.zukanCellDataList[f / 5].GetType().GetField("num" + (f % 5 + 1)).GetValue(CSVData.zukanCellDataList[f / 5]));
        // loadFlowerData reads the saved file, so the owned count was written to disk as well.
        Assert.Equal(1, CSVData.loadFlowerData()[f].num);

        game.Run("tap " + Result + "button_midbot_back.png");
        Assert.Equal(SaibaiZahyou02.State.s_idle, SaveData.Instance.state);
        Assert.Equal(1, Z.button_midbot_syuukakusuru_button_ct.interactableFlag);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Points the private record at flower 0 and the given food (stored 0-based), sets the flower
    /// count, premium and points, then harvests and returns the record it filled.
    /// </summary>
    static RirekiData Harvest(int esa, int count, int premium, int points = 0)
    {
        var record = Priv.Get<RirekiData>(Z, "rirekiData");
        record.flower = Z.flowerIndex = 0;
        record.esa = esa - 1;
        Priv.Set(Z, "flower_count", count);
        SaveData.Instance.premiumFlag = premium;
        SaveData.Instance.neko_point = points;
        Z.onClick_syuuKaku();
        return record;
    }

    [Fact]
    public void PointsFollowFoodAndPremiumUpToTheCapAndSeedsFollowTheCount()
    {
        Game.Started();
        int p = CSVData.flowerDataList[0].flower_point;
        // Food 5 multiplies by 1.2, food 6 by 1.5 and premium by 2, and they combine by
        // multiplying, cast to int: for p = 100 the results would be 100, 120, 150, 200, 240 and
        // 300.
        Assert.Equal(new[] { p, (int)(p * 1.2f), (int)(p * 1.5f), p * 2, (int)(p * 1.2f * 2), p * 3 },
            new[] { (1, 0), (5, 0), (6, 0), (1, 1), (5, 1), (6, 1) }.Select(c => Harvest(c.Item1, 1, c.Item2).np));
        // Starting from 999990, the gain is cut so the total stops at 999999.
        Harvest(6, 1, 1, 999990);
        Assert.Equal(999999, SaveData.Instance.neko_point);

        int seed = CSVData.flowerDataList[0].flower_tane - 1;
        // atane holds a seed index for each of the three pictures, with -1 for blank: counts 1 to
        // 3 fill that many, a count of 7 gives one, and the held count grows by the filled
        // entries.
        foreach (var (count, pictures) in new[] { (1, new[] { seed, -1, -1 }), (2, new[] { seed, seed, -1 }), (3, new[] { seed, seed, seed }), (7, new[] { seed, -1, -1 }) })
        {
            int before = CSVData.taneDataList[seed].num;
            Assert.Equal(pictures, Harvest(1, count, 0).atane);
            Assert.Equal(before + pictures.Count(a => a >= 0), CSVData.taneDataList[seed].num);
        }
    }

    [Fact]
    public void HistoryKeepsTheLast20AndTheAchievementComesOnce()
    {
        Game.Started();
        for (int i = 0; i < 21; i++)
        {
            // Pot i % 8 tags each harvest; of the 21, the first is dropped, so the oldest kept
            // record is harvest 1, with pot 1.
            Priv.Get<RirekiData>(Z, "rirekiData").hachi = i % 8;
            Harvest(1, 1, 0);
        }
        Assert.Equal(20, CSVData.rirekiDataList.Count);
        Assert.Equal(1, CSVData.rirekiDataList[0].hachi);
        Assert.Equal(20, CSVData.loadRirekiData().Count);
        // Only the first harvest of flower 0 tracks the achievement, even though the flower is
        // owned 21 times.
        Assert.Single(AppLovin.TrackedEvents, e => e.StartsWith("achievement"));
        Assert.Equal(21, CSVData.flowerDataList[0].num);
        // The planting record keeps the last harvest's points and seeds through a save and a load.
        RirekiData record = Priv.Get<RirekiData>(Z, "rirekiData"), loaded = new RirekiData();
        record.Save();
        loaded.Load();
        Assert.Equal(record.np, loaded.np);
        Assert.Equal(record.atane, loaded.atane);
    }

    [Fact]
    public void FourthHarvestInARowTiresTheCatUnlessAFlagStopsIt()
    {
        Game.Started();
        // Three harvests in a row, each followed by setTukare, leave the cat idle.
        for (int i = 0; i < 3; i++) { Harvest(1, 1, 0); Z.setTukare(); }
        Assert.Equal(SaibaiZahyou02.State.s_idle, SaveData.Instance.state);
        Harvest(1, 1, 0);
        Z.setTukare();
        Assert.Equal(SaibaiZahyou02.State.s_tukare, SaveData.Instance.state);

        Z.saibaiCounter = 3;
        SaveData.Instance.tukareFlag = 1;
        Harvest(1, 1, 0);
        Z.setTukare();
        // With tukareFlag set, the fourth harvest resets saibaiCounter to 0 instead of tiring the
        // cat.
        Assert.Equal((0, SaibaiZahyou02.State.s_idle), (Z.saibaiCounter, SaveData.Instance.state));
        SaveData.Instance.tukareFlag = 0;
        Z.saibaiCounter = 3;
        Harvest(1, 1, 1);
        // A premium harvest resets the counter on its own, before any setTukare call.
        Assert.Equal(0, Z.saibaiCounter);
    }

    /// <summary>Harvests and goes back four times, so the cat tires.</summary>
    static void Tire(Game game)
    {
        for (int i = 0; i < 4; i++)
        {
            Bloom(game);
            // 2.5 s covers the 2 s harvest animation before the back button is tapped.
            game.Run("tap " + HarvestButton + "\nwait 2.5\ntap " + Result + "button_midbot_back.png");
        }
    }

    [Fact]
    public void TiredCatCountsDownTenMinutesAndAVideoEndsIt()
    {
        Game game = Game.Started();
        Tire(game);
        Assert.Equal(SaibaiZahyou02.State.s_tukare, SaveData.Instance.state);
        Assert.True(game.Shown("Saibai/p_tukare"));
        Assert.False(game.Shown(Bot + "button_midbot_saibaisuru.png"));
        game.Run("wait 1.05");
        // Ten minutes less one or two seconds, so either value is accepted.
        Assert.Matches("^(09:59|09:58)$", game.Text("Saibai/p_tukare/text_left_48_3_time"));

        // The video: tiredness ends when the ad finishes, and the sponsor level rises.
        game.Run("tap Saibai/p_tukare/button_kaijo\nwait 1");
        // One second into the video the cat is still tired; the state changes only once the ad
        // ends.
        Assert.Equal(SaibaiZahyou02.State.s_tukare, SaveData.Instance.state);
        game.Run("wait 3.5");
        Assert.Equal((SaibaiZahyou02.State.s_idle, 2), (SaveData.Instance.state, SaveData.Instance.sponsor_lv));
        Assert.True(game.Shown("RewardZahyou"));
        Assert.True(game.Shown(Bot + "button_midbot_saibaisuru.png"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TiredPanelOpensPremiumAndShopAndTirednessEndsAfterARestart()
    {
        Game game = Game.Started();
        Tire(game);
        game.Run("tap Saibai/p_tukare/button_goshop\nwait 0.2");
        Assert.True(game.Shown("Menu/p_premium"));
        game.Run("tap tabs/tab_saibai\ntap Saibai/p_tukare/button_gopremium\nwait 0.2");
        Assert.True(game.Shown("Shop/p_kakin"));
        // Opening the shop and premium screens from the panel leaves tukareFlag at 0.
        Assert.Equal(0, SaveData.Instance.tukareFlag);

        // The tired time ends one second from now and is saved, so the restarted game comes up
        // tired and is idle within 2.5 s.
        SaveData.Instance.tukare_dt_Ticks = DateTime.Now.Ticks + TimeSpan.FromSeconds(1).Ticks;
        SaveData.Instance.Save();
        game = game.Restart();
        Assert.Equal(SaibaiZahyou02.State.s_tukare, SaveData.Instance.state);
        game.Run("wait 2.5");
        Assert.Equal(SaibaiZahyou02.State.s_idle, SaveData.Instance.state);
    }

    /// <summary>
    /// The three history cells, listed top to bottom, in either view.
    /// </summary>
    static readonly string[] Cells = { "p_saibaiset01", "p_saibaiset02", "p_saibaiset03" };

    [Fact]
    public void BothHistoryViewsShowTheThreeLatestOldestFirst()
    {
        Game game = Game.Started();
        // Taps the opener, waits for it, and returns the printed listing of the view.
        string Screen(string opener, string view) =>
            game.Run("tap " + opener + "\nwait 0.2\nshow " + view);
        // With first = max(0, records - 3), five records show records 2, 3 and 4 in the three
        // cells, and two records leave the third cell hidden.
        foreach (int records in new[] { 0, 1, 2, 5 })
        {
            CSVData.rirekiDataList.Clear();
            for (int i = 0; i < records; i++)
                CSVData.rirekiDataList.Add(new RirekiData { flower = i, tane01 = i, tane02 = 1, hachi = 0, esa = 0, np = 100 + i, atane = new[] { i, -1, -1 } });
            game.Run("tap tabs/tab_saibai");
            Screen("Saibai/p_mid/p_midtop/button_midtop_saibairireki.png", "Saibai/window/p_saibairireki");
            game.Run("tap Saibai/window/p_saibairireki/button_close.png\ntap tabs/tab_zukan\ntap Zukan/button_rireki");
            foreach (string view in new[] { "Saibai/window/p_saibairireki/", "Zukan/p_rireki/" })
            {
                int first = Math.Max(0, records - 3);
                for (int c = 0; c < 3; c++)
                {
                    bool filled = first + c < records;
                    Assert.Equal(filled, game.Obj(view + Cells[c]).activeSelf);
                    if (!filled) continue;
                    Assert.Equal(string.Format("PNG/kyoutuuflower{0:D2}", first + c + 1), game.Obj(view + Cells[c] + "/mid_saibaiflower01").GetComponent<Image>().sprite.name);
                    Assert.Equal((CSVData.taneDataList[first + c].tane_name, (100 + first + c).ToString()),
                        (game.Text(view + Cells[c] + "/text_left_25_2_tane01"), game.Text(view + Cells[c] + "/text_center_25_2_np")));
                    // Only the first atane entry is set, so the second seed picture is
                    // transparent.
                    Assert.Equal(0f, game.Obj(view + Cells[c] + "/mid_syuukakutane02").GetComponent<Image>().color.a);
                }
            }
        }
    }

    [Fact]
    public void BookShowsOwnedFlowersAndOpensTheirDetail()
    {
        Game game = Game.Started();
        Bloom(game);
        int f = SaveData.Instance.flowerIndex;
        string[] slots = { "button_flower41", "button_flower2", "button_flower3", "button_flower4", "button_flower5" };
        // Flower f sits in cell f/5 at slot f%5; other is the same slot in the next cell, with
        // cell 7 wrapping to 0.
        string owned = "Zukan/p_zukan/table/content/cell" + f / 5 + "/" + slots[f % 5];
        string other = "Zukan/p_zukan/table/content/cell" + (f / 5 + 1) % 8 + "/" + slots[f % 5];
        game.Run("tap tabs/tab_zukan\nwait 0.2");
        // Exactly eight cells exist, one for each zukanCellDataList row.
        Assert.Equal(8, Enumerable.Range(0, 10).Count(i => game.Player.Canvas.Find("Zukan/p_zukan/table/content/cell" + i) != null));
        // The flower is not owned until it is harvested, so its slot still shows flower41.
        Assert.Equal("PNG/button_flower41", game.Obj(owned).GetComponent<Image>().sprite.name);

        game.Run("tap tabs/tab_saibai\ntap " + HarvestButton + "\nwait 2.5\ntap " + Result + "button_midbot_back.png\ntap tabs/tab_zukan\nwait 0.2");
        Assert.Equal(string.Format("PNG/button_flower{0:D2}", f + 1), game.Obj(owned).GetComponent<Image>().sprite.name);
        Assert.Equal("PNG/button_flower41", game.Obj(other).GetComponent<Image>().sprite.name);

        game.Run("tap " + other);
        // A slot that is not owned opens no detail.
        Assert.False(game.Shown("Zukan/ZSyousai"));
        game.Run("tap " + owned);
        FlowerData flower = CSVData.flowerDataList[f];
        Assert.Equal((flower.flower_name, flower.flower_txt01, flower.flower_point.ToString(), flower.flower_time.ToString()),
            (game.Text("Zukan/ZSyousai/fname"), game.Text("Zukan/ZSyousai/txt01"), game.Text("Zukan/ZSyousai/fnp"), game.Text("Zukan/ZSyousai/ftime")));
        // The detail shows the seed picture for flower_tane, padded to two digits.
        Assert.Equal(string.Format("PNG/kyoutuutane{0:D2}", flower.flower_tane), game.Obj("Zukan/ZSyousai/tane").GetComponent<Image>().sprite.name);
        game.Run("tap Zukan/ZSyousai/button_close");
        Assert.False(game.Shown("Zukan/ZSyousai"));

        game.Run("tap Zukan/button_rireki");
        // The history and book buttons switch which of the two panels is shown.
        Assert.Equal((false, true), (game.Shown("Zukan/p_zukan"), game.Shown("Zukan/p_rireki")));
        game.Run("tap Zukan/button_hanazukan");
        Assert.Equal((true, false), (game.Shown("Zukan/p_zukan"), game.Shown("Zukan/p_rireki")));
    }
}
