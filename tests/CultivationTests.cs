/*
 * Drives the planting screen through the text player and checks the growing rules: which held
 * seeds and foods the pickers cycle through, when the plant button works, how bloom and water time
 * count down, how refills, robots and matatabi change them, how a resume or restart recomputes
 * from the saved start, and how rank, type and grow time come out. Each test starts a new game on
 * a new data folder, then mixes tap, wait and show commands with direct reads and writes of the
 * SaveData, CSVData, Water and SaibaiZahyou02 singletons, some through Priv reflection. OnlySeed,
 * Plant and Elapse set the stock, run the two-step planting and age the saved start.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class CultivationTests
{
    /// <summary>
    /// Canvas paths as Game.Obj and the tap and show commands take them; Bot, Set, Hosui and Mata
    /// end in a slash so a child name can be appended.
    /// </summary>
    const string Bot = "Saibai/p_mid/p_midbot/";
    const string PlantButton = Bot + "button_midbot_saibaisuru.png";
    const string Set = "Saibai/window/p_saibaiset/";
    const string Hosui = "Saibai/window/p_hosuiwindow/p_button/";
    const string Mata = "Saibai/window/p_matatabiwindow/";

    /// <summary>
    /// Read on each access, so it follows whatever instance the current game holds.
    /// </summary>
    static SaibaiZahyou02 Z { get { return SaibaiZahyou02.Instance; } }


    /// <summary>
    /// Zeroes every seed's held count, then gives count to seed number, which is 1-based:
    /// OnlySeed(13, 2) sets index 12 to 2 and leaves all others at 0.
    /// </summary>
    static void OnlySeed(int number, int count)
    {
        foreach (TaneData t in CSVData.taneDataList) t.num = 0;
        CSVData.taneDataList[number - 1].num = count;
    }

    static void Plant(Game game)
    {
        // Opens the planting window, waits for it to come up, then presses the window's own plant
        // button with whatever the pickers hold at that point.
        game.Run("tap " + PlantButton + "\nwait 0.3\ntap " + Set + "button_midbot_saibaisuru.png\nwait 0.3");
    }

    /// <summary>Moves the planting's start back, as time passing with the app away does.</summary>
    static void Elapse(int seconds)
    {
        // Subtracting ticks makes the planting look that many seconds older; the save is needed so
        // that a Restart, which loads the saved data, sees the same start.
        SaveData.Instance.flower_dt_Ticks -= TimeSpan.FromSeconds(seconds).Ticks;
        SaveData.Instance.Save();
    }

    [Fact]
    public void PlantingCyclesHeldItemsAndUsesTheSeedsAndFood()
    {
        Game game = Game.Started();
        game.Run("tap " + PlantButton + "\nwait 0.3");
        // First-run stock is two each of seeds 1 and 2 and of food 1, so each counter reads x2.
        Assert.Equal(("x2", "x2", "x2"), (game.Text(Set + "p_tane01/text_left_30_0_tane01"), game.Text(Set + "p_tane02/text_left_30_0_tane02"), game.Text(Set + "p_esa/text_left_30_0_tane02")));
        // With no flower owned yet, the preview shows the flower41 picture.
        Assert.Equal("PNG/kyoutuu_flower41", game.Obj(Set + "i_flower41_01").GetComponent<Image>().sprite.name);

        // Seeds 1 to 3 are held, two each: slot 1 goes 2, 3, then wraps past 13 to 1.
        game.Run("tap " + Set + "p_tane01/settane01.png");
        Assert.Equal("PNG/settane02", game.Obj(Set + "p_tane01/settane01.png").GetComponent<Image>().sprite.name);
        game.Run("tap " + Set + "p_tane01/settane01.png\ntap " + Set + "p_tane01/settane01.png");
        Assert.Equal("PNG/settane01", game.Obj(Set + "p_tane01/settane01.png").GetComponent<Image>().sprite.name);
        // Food 1 and the basic food 10 are held: food goes 10, then wraps to 1.
        game.Run("tap " + Set + "p_esa/setesa01.png");
        // Food 10 shows x∞ rather than its held count.
        Assert.Equal(("PNG/setesa10", "x∞"), (game.Obj(Set + "p_esa/setesa01.png").GetComponent<Image>().sprite.name, game.Text(Set + "p_esa/text_left_30_0_tane02")));
        // One more tap wraps back to food 1, which the counts checked after planting depend on.
        game.Run("tap " + Set + "p_esa/setesa01.png");

        // An owned flower shows its own picture in the preview.
        CSVData.flowerDataList[Z.flowerIndex1].num = 1;
        // flowerIndex1 is 0-based, so the expected picture name uses flowerIndex1 + 1 padded to
        // two digits.
        game.Run("tap " + Set + "p_hachi/sethachi01.png");
        Assert.Equal(string.Format("PNG/kyoutuu_flower{0:D2}", Z.flowerIndex1 + 1), game.Obj(Set + "i_flower41_01").GetComponent<Image>().sprite.name);

        game.Run("tap " + Set + "button_midbot_saibaisuru.png\nwait 0.3");
        Assert.Equal(SaibaiZahyou02.State.s_saibai, SaveData.Instance.state);
        // Seed 1 sits in both slots, so its count drops from 2 to 0; food 1 drops from 2 to 1; pot
        // 1 keeps its 1.
        Assert.Equal((0, 1, 1), (CSVData.taneDataList[0].num, CSVData.esaDataList[0].num, CSVData.hachiDataList[0].num));
        // The picks are stored 1-based.
        Assert.Equal((1, 1, 1, 1), (SaveData.Instance.set_tane1, SaveData.Instance.set_tane2, SaveData.Instance.set_esa, SaveData.Instance.set_hachi));
        Assert.Equal(("Sun seed", "Clay pot", "Seed food"), (game.Text("Saibai/p_mid/p_midtop/p_saibaiset/text_center_25_2_tane01"),
            game.Text("Saibai/p_mid/p_midtop/p_saibaiset/text_center_25_2_hachi"), game.Text("Saibai/p_mid/p_midtop/p_saibaiset/text_center_25_2_esa")));
        Assert.False(game.Shown("Saibai/window/p_saibaiset"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PlantButtonIsOffWhileASlotIsEmpty()
    {
        Game game = Game.Started();
        // One seed 1 is held and the first slot takes it, so the second slot shows 0.
        OnlySeed(1, 1);
        game.Run("tap " + PlantButton + "\nwait 0.3");
        Assert.Equal(("x1", "0"), (game.Text(Set + "p_tane01/text_left_30_0_tane01"), game.Text(Set + "p_tane02/text_left_30_0_tane02")));
        // The off state shows three ways: interactableFlag 0, a grey look, and a tap that leaves
        // the state idle.
        Assert.Equal(0, game.Obj(Set + "button_midbot_saibaisuru.png").GetComponent<ButtonController>().interactableFlag);
        Assert.Contains("grey", game.Run("show " + Set + "button_midbot_saibaisuru.png"));
        game.Run("tap " + Set + "button_midbot_saibaisuru.png\nwait 0.5");
        Assert.Equal(SaibaiZahyou02.State.s_idle, SaveData.Instance.state);

        // The same seed in both slots needs two held.
        CSVData.taneDataList[0].num = 2;
        // With two held, one tap on slot 2 is enough for planting to go through.
        game.Run("tap " + Set + "p_tane02/settane02.png\ntap " + Set + "button_midbot_saibaisuru.png\nwait 0.5");
        Assert.Equal(SaibaiZahyou02.State.s_saibai, SaveData.Instance.state);
    }

    [Fact]
    public void GrowingCountsDownAndBloomsWhenTheTimeEndsFirst()
    {
        Game game = Game.Started();
        Plant(game);
        // Flower_Time is the bloom time in seconds for the default picks; the range only bounds it
        // loosely.
        int time = (int)SaveData.Instance.Flower_Time;
        Assert.InRange(time, 30, 100);
        game.Run("wait 2");
        // For example, a time of 60 reads 00:00:58 after two seconds.
        Assert.Equal(TimeSpan.FromSeconds(time - 2).ToString(@"hh\:mm\:ss"), game.Text(Bot + "p_syuukaku/text_center_24_1_syuukakutaime"));
        // Water starts at 120 of 180 seconds, so after 2 s it reads 00:01:58 and the bar is
        // 118/180, about 0.656.
        Assert.Equal("00:01:58", game.Text(Bot + "p_hosui/text_center_24_1_hosuitime"));
        Assert.Equal(118f / 180f, game.Obj(Bot + "p_hosui/hosuibar.png").GetComponent<Image>().fillAmount, 3);

        // Time is at most 100 s, so the bloom arrives before the 118 s of water left runs out.
        game.Run("wait " + time);
        Assert.Equal(SaibaiZahyou02.State.s_syuukakku, SaveData.Instance.state);
        Assert.True(game.Shown(Bot + "button_midbot_syuukakusuru.png"));
        Assert.False(game.Shown(Bot + "button_midbot_water.png"));
        // The grown flower's picture uses the 1-based flowerIndex padded to three digits.
        Assert.Equal(string.Format("PNG/flower{0:D3}_01", SaveData.Instance.flowerIndex + 1), game.Obj("Saibai/p_mid/neko/flower001_01").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void FlowerWithersWhenTheWaterEndsFirst()
    {
        Game game = Game.Started();
        // Seed 13 alone gives a grow time longer than the 120 s of starting water, so the water
        // runs out first.
        OnlySeed(13, 2);
        Plant(game);
        Assert.True(SaveData.Instance.Flower_Time > 120);
        game.Run("wait 121");
        Assert.Equal(SaibaiZahyou02.State.s_kareta, SaveData.Instance.state);
        Assert.True(game.Shown("Saibai/p_kareru"));
        Assert.Equal("Sound/s_kare", AudioSource.lastPlayed.name);
        // The back button on the withered panel returns to idle, and the plant button shows again.
        game.Run("tap Saibai/p_kareru/button_back");
        Assert.Equal(SaibaiZahyou02.State.s_idle, SaveData.Instance.state);
        Assert.True(game.Shown(PlantButton));
    }

    [Fact]
    public void WaterWindowRefillsForItsPriceAndRobotsAddTheirMinutes()
    {
        Game game = Game.Started();
        OnlySeed(13, 2);
        Plant(game);
        // A new pot starts with 120 s of water out of its 180.
        game.Run("tap " + Bot + "button_midbot_water.png\nwait 0.1");
        // The refill costs 1 point; from the starting 500 points it leaves 499 and fills the water
        // to its maximum of 180.
        Assert.Equal("1", game.Text(Hosui + "button_water.png/np_text"));
        game.Run("tap " + Hosui + "button_water.png\nwait 0.1");
        Assert.Equal((180, 499), (Water.Instance.water_counter, SaveData.Instance.neko_point));

        // With pot 1 the 60-minute robot adds 3600 s; one second of the wait has already been
        // spent from it, leaving 3599, and 100 points are taken.
        game.Run("tap " + Bot + "button_midbot_water.png\ntap " + Hosui + "button_joro60.png\nwait 1");
        Assert.Equal((399, 3599), (SaveData.Instance.neko_point, Water.Instance.machine_counter));
        // Robot time is spent before water, so the water is still 180 and the timer shows 180 +
        // 3599 = 3779 s, which reads 01:02:59.
        Assert.Equal(TimeSpan.FromSeconds(180 + 3599).ToString(@"hh\:mm\:ss"), game.Text(Bot + "p_hosui/text_center_24_1_hosuitime"));

        // With too few points the refill and the dearer robots are off.
        SaveData.Instance.neko_point = 150;
        game.Run("tap " + Bot + "button_midbot_water.png");
        Assert.Equal(new[] { true, true, false, false, false }, new[] { "button_water.png", "button_joro60.png", "button_joro120.png", "button_joro240.png", "button_joro480.png" }
            .Select(b => game.Obj(Hosui + b).GetComponent<Button>().interactable));
        // With no points and the water below full, the refill is off; closing and reopening the
        // window makes it reflect the new values.
        SaveData.Instance.neko_point = 0;
        Water.Instance.water_counter = 60;
        game.Run("tap Saibai/window/p_hosuiwindow/button_close.png\ntap " + Bot + "button_midbot_water.png");
        Assert.Contains("button_water.png [button off]", game.Run("show " + Hosui));
    }

    [Fact]
    public void RobotTimeGrowsWithPots2And4()
    {
        Game.Started();
        // Pots 2 and 4 stretch robot time: 3600 s becomes 4500 (×1.25) and 5400 (×1.5), while pots
        // 1 and 3 add it unchanged.
        foreach (var (pot, added) in new[] { (1, 3600), (2, 4500), (3, 3600), (4, 5400) })
        {
            SaveData.Instance.Khachi = pot;
            // Reset before each add, so every pass measures a single addMachine.
            Water.Instance.machine_counter = 0;
            Water.Instance.addMachine(3600);
            Assert.Equal(added, Water.Instance.machine_counter);
        }
    }

    [Fact]
    public void MatatabiHalvesTheTimeOrBloomsAtOnceAndIsOffWhenNoneIsHeld()
    {
        Game game = Game.Started();
        Plant(game);
        // One matatabi of the first kind is held, and none of the second.
        SaveData.Instance.num_n_mata = 1;
        game.Run("tap " + Bot + "button_midbot_matatabi.png");
        Assert.Equal(("x1", "x0"), (game.Text(Mata + "p_use01/text_left_30_0_matatabi01"), game.Text(Mata + "p_use02/text_left_30_0_matatabi02")));
        int left = Water.Instance.flower_counter;
        game.Run("tap " + Mata + "p_use01/use01back.png");
        // The cut rounds down: for 75 s left, 37 is stored in k_matatabi_counter and 38 s remain.
        Assert.Equal((left - left / 2, left / 2, 0), (Water.Instance.flower_counter, PlayerPrefs.GetInt("k_matatabi_counter"), SaveData.Instance.num_n_mata));
        game.Run("tap " + Bot + "button_midbot_matatabi.png");
        // With none left, the use button turns grey and off.
        Assert.Contains("p_use01/use01back.png grey [button off]", game.Run("show " + Mata));

        // The buy buttons go to the store, which answers unpaid.
        game.Run("tap " + Mata + "p_buy01/buy01back.png\ntap " + Bot + "button_midbot_matatabi.png\ntap " + Mata + "p_buy02/buy02back.png");
        // Unpaid answers add nothing of either kind.
        Assert.Equal((0, 0), (SaveData.Instance.num_n_mata, SaveData.Instance.num_t_mata));
        // Reset right after the one tap, so every other purchase in the run stays unpaid.
        UnityPurchasing.ApprovePurchasesForTest = true;
        game.Run("tap " + Bot + "button_midbot_matatabi.png\ntap " + Mata + "p_buy02/buy02back.png");
        UnityPurchasing.ApprovePurchasesForTest = false;

        // The completion dialog is closed first; using the second kind brings the flower to
        // harvest within the second waited, and one of that kind is left afterwards.
        game.Run("tap Window02Zahyou/p_kanryou/button_ok\ntap " + Bot + "button_midbot_matatabi.png\ntap " + Mata + "p_use02/use02back.png\nwait 1.1");
        Assert.Equal((SaibaiZahyou02.State.s_syuukakku, 1), (SaveData.Instance.state, SaveData.Instance.num_t_mata));
    }

    [Fact]
    public void ResumeRecomputesFromTheClockAndARestartResumesGrowth()
    {
        Game game = Game.Started();
        OnlySeed(13, 2);
        Plant(game);
        int time = (int)SaveData.Instance.Flower_Time;
        game.Run("pause");
        Elapse(30);
        game.Run("resume\nwait 0.05");
        // Resume recomputes from the moved start: 30 s off the flower time, and water down from
        // 120 to 90.
        Assert.Equal((time - 30, 90), (Water.Instance.flower_counter, Water.Instance.water_counter));

        game.Run("pause");
        Elapse(100);
        game.Run("resume\nwait 1.05");
        // In all, 130 s have now passed, beyond the 120 s of water, so the flower withers.
        Assert.Equal(SaibaiZahyou02.State.s_kareta, SaveData.Instance.state);

        game.Run("tap Saibai/p_kareru/button_back");
        // Seed 1 in both slots blooms within 100 s, as the growing test bounds it.
        OnlySeed(1, 2);
        Plant(game);
        time = (int)SaveData.Instance.Flower_Time;
        Elapse(10);
        game = game.Restart();
        Assert.Equal(SaibaiZahyou02.State.s_saibai, SaveData.Instance.state);
        // The restarted game reads the saved start and comes up 10 s in, with water 120 - 10 =
        // 110.
        Assert.Equal((time - 10, 110), (Water.Instance.flower_counter, Water.Instance.water_counter));
        Elapse(200);
        game.Run("pause\nresume\nwait 1.05");
        // 210 s have now passed in total, but the bloom (at most 100 s) came before the 120 s of
        // water ran out, so the result is harvest.
        Assert.Equal(SaibaiZahyou02.State.s_syuukakku, SaveData.Instance.state);
    }

    [Fact]
    public void CheckKaretaPicksWhatRanOutFirst()
    {
        Game.Started();
        Water w = Water.Instance;
        // Sets up a saved planting with a 300 s bloom, 600 s of water capacity, a start elapsed
        // seconds ago and the given water and robot counters, then lets checkKareta decide. The
        // water counter is preset to 77 so that a case leaving it untouched can be seen.
        void Check(int elapsed, int waterInit, int robotInit, int mizu)
        {
            SaveData.Instance.Flower_Time = 300;
            SaveData.Instance.water_Max = 600;
            SaveData.Instance.mizuFlag = mizu;
            SaveData.Instance.flower_dt_Ticks = DateTime.Now.Ticks - TimeSpan.FromSeconds(elapsed).Ticks;
            PlayerPrefs.SetInt("k_water_counter_init", waterInit);
            PlayerPrefs.SetInt("k_machine_counter_init", robotInit);
            PlayerPrefs.SetInt("k_water_counter", 77);
            PlayerPrefs.SetInt("k_matatabi_counter", 0);
            w.checkKareta();
        }
        Check(400, 200, 0, 0);      // the water (200 s) ran out before the bloom (300 s)
        Assert.Equal((2, 0), (w.flower_counter, w.water_counter));
        Check(400, 350, 0, 0);      // water lasted past the bloom
        Assert.Equal((1, 2), (w.flower_counter, w.water_counter));
        // 100 s come out of the 500 s of robot time, leaving 400; the flower has 200 s to go and
        // the water keeps its 77.
        Check(100, 120, 500, 0);    // the robot still covers: water untouched
        Assert.Equal((200, 400, 77), (w.flower_counter, w.machine_counter, w.water_counter));
        // 150 s use up all 100 s of robot time, then 50 of the 120 s of water, leaving 70.
        Check(150, 120, 100, 0);    // robot time is spent before water
        Assert.Equal((0, 70), (w.machine_counter, w.water_counter));
        Check(400, 10, 0, 1);       // no-watering item: always full, bloom
        Assert.Equal((1, 600), (w.flower_counter, w.water_counter));
    }

    /// <summary>
    /// Runs the planting calculation on the given picks and reads back the private rank and flower
    /// count it sets.
    /// </summary>
    static (int rank, int count) Rank(int tane1, int tane2, int esa, int hachi)
    {
        Z.saibai(tane1, tane2, esa, hachi);
        return (Priv.Get<int>(Z, "saibai_flowerrank"), Priv.Get<int>(Z, "flower_count"));
    }

    [Fact]
    public void FlowerRankFollowsGradesFoodsAndPots()
    {
        Game.Started();
        // Seeds 1 and 2 with food 10 and pot 1 give rank 9, which the other cases below are
        // measured against.
        Assert.Equal((9, 1), Rank(1, 2, 10, 1));
        Assert.Equal(new[] { 24, 24, 36, 48, 72 }, new[] { 8, 10, 11, 12, 13 }.Select(t => Rank(1, t, 10, 1).rank));
        // Food 3 doubles 9 to 18 and food 4 triples it to 27; pot 8 doubles each again, to 36 and
        // 54.
        Assert.Equal(new[] { 18, 36, 27, 54 }, new[] { (3, 1), (3, 8), (4, 1), (4, 8) }.Select(p => Rank(1, 2, p.Item1, p.Item2).rank));
        Assert.Equal(13, Rank(1, 2, 10, 3).rank);
        Assert.Equal(24, Rank(8, 8, 3, 3).rank);
        // The count depends on the food: food 1 gives 2, food 2 gives 3 and food 5 gives 1.
        // Harvest adds that many seeds.
        Assert.Equal(new[] { 2, 3, 1 }, new[] { 1, 2, 5 }.Select(e => Rank(1, 1, e, 1).count));
    }

    [Fact]
    public void FlowerTypeFollowsTheRatesAndFallsBackWhenThereAreNone()
    {
        Game.Started();
        // Row 0 belongs to the pair seed 1 and seed 1, by the index rule (1-1) + (1-1)*13.
        var row = CSVData.saibai_flowertypeDataList[0];
        row.saibai_flowerlist01 = 6;
        row.saibai_flowerlistrate01 = 1.0f;
        row.saibai_flowerlistrate02 = row.saibai_flowerlistrate03 = 0f;
        // A rate of 1 on entry 01 and 0 on the other two makes each of 20 draws give type 6.
        Assert.All(Enumerable.Range(0, 20), _ => { Z.saibai(1, 1, 10, 1); Assert.Equal(6, Z.saibaiflowertype); });

        row.saibai_flowerlistrate01 = 0f;
        // With every rate at 0 the type falls back to a spread over 1 to 7, so 200 draws give more
        // than one value.
        var seen = Enumerable.Range(0, 200).Select(_ => { Z.saibai(1, 1, 10, 1); return Z.saibaiflowertype; }).Distinct().ToList();
        Assert.All(seen, t => Assert.InRange(t, 1, 7));
        Assert.True(seen.Count > 1);
    }

    [Fact]
    public void RankBandsAndGrowTimes()
    {
        Game.Started();
        Z.saibaiflowertype = 1;
        // With type 1, flowerIndex is band × 8: rank 12 or below is band 0, 13–24 is band 1, 25–36
        // band 2, 37–48 band 3, and 49 or more band 4.
        foreach (var (rank, band) in new[] { (12, 0), (13, 1), (24, 1), (25, 2), (36, 2), (37, 3), (48, 3), (49, 4), (72, 4), (73, 4) })
        {
            Priv.Set(Z, "saibai_flowerrank", rank);
            Z.Ikuseiflower();
            Assert.Equal(band * 8, Z.flowerIndex);
        }
        // Sets the private base time to 100 s with the given pot and food, runs CalcFlower_Time
        // and reads back the result.
        float Time(int hachi, int esa, int premium)
        {
            Priv.Set(Z, "Flower_Time", 100f);
            Priv.Set(Z, "Khachi", hachi);
            Priv.Set(Z, "Kesa", esa);
            SaveData.Instance.premiumFlag = premium;
            Priv.Call(Z, "CalcFlower_Time");
            return Priv.Get<float>(Z, "Flower_Time");
        }
        Assert.Equal(new[] { 80f, 70f, 50f, 100f }, new[] { 5, 6, 7, 8 }.Select(h => Time(h, 10, 0)));
        Assert.Equal(new[] { 80f, 70f, 50f }, new[] { 7, 8, 9 }.Select(e => Time(1, e, 0)));
        // 17.5 is 100 × 0.5 (pot 7) × 0.7 (food 8) × 0.5, so the cuts multiply and premium halves
        // the result.
        Assert.Equal(17.5f, Time(7, 8, 1), 3);
    }

    [Fact]
    public void HarvestAfterARestartGivesTheFoodsSeedCount()
    {
        Game game = Game.Started();
        OnlySeed(1, 2);
        // With one of food 2 held, a single tap on the food picker moves it to food 2.
        CSVData.esaDataList[1].num = 1;
        game.Run("tap " + PlantButton + "\nwait 0.3\ntap " + Set + "p_esa/setesa01.png");
        Assert.Equal("PNG/setesa02", game.Obj(Set + "p_esa/setesa01.png").GetComponent<Image>().sprite.name);
        game.Run("tap " + Set + "button_midbot_saibaisuru.png\nwait 0.3");
        // The 0-based index of the seed that the grown flower gives.
        int seed = CSVData.flowerDataList[SaveData.Instance.flowerIndex].flower_tane - 1;
        int before = CSVData.taneDataList[seed].num;
        // 200 s is well past seed 1's bloom time, so after the restart the flower can be
        // harvested.
        Elapse(200);
        game = game.Restart();
        Assert.Equal("PNG/hachi_011", game.Obj("Saibai/p_mid/neko/hachi_011").GetComponent<Image>().sprite.name);
        // The restart brings back the start screen, which must be tapped before the harvest button
        // can be reached.
        game.Run("wait 1.1\ntap Start/button_start\ntap " + Bot + "button_midbot_syuukakusuru.png\nwait 3");
        Assert.True(game.Shown("Saibai/window/p_syuukaku"));
        // Food 2 with seed 1 in both slots and pot 1 gives a count of 3, as in Rank(1, 1, 2, 1),
        // so three seeds are added.
        Assert.Equal(before + 3, CSVData.taneDataList[seed].num);
        Assert.Empty(Engine.Errors);
    }
}
