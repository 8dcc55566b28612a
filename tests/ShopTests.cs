/*
 * Exercises the point shop, the in-app purchase list, the premium panel, the menu and the
 * inventory tabs by tapping through a fresh Game and reading SaveData and CSVData afterwards.
 * Started opens the given tab. Rows reads the names of the active cells numbered 0 to 29 under a
 * list path, so a row's tap name and its index in Rows agree only while no lower cell is inactive.
 * UnityPurchasing.ApprovePurchasesForTest is static and some tests switch it on. xUnit calls
 * Dispose after each test, which turns it off so store approval does not carry into the next test.
 */
using System;
using System.Linq;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class ShopTests : IDisposable
{
    const string NpList = "Shop/p_npshop/table/content/cell";
    const string KakinList = "Shop/p_kakin/table/content/cell";

    public void Dispose() { UnityPurchasing.ApprovePurchasesForTest = false; }

    static Game Started(string tab)
    {
        Game game = Game.New();
        game.Run("tap Start/button_start\ntap tabs/" + tab + "\nwait 0.2");
        return game;
    }

    static string[] Rows(Game game, string list)
    {
        // Cells are looked up by name, cell0 to cell29. Missing or inactive cells are dropped, so
        // a list longer than 30 cells would be cut short here.
        return Enumerable.Range(0, 30).Select(i => game.Player.Canvas.Find(list + i))
            .Where(t => t != null && t.gameObject.activeSelf).Select(t => t.Find("text_name").GetComponent<Text>().text).ToArray();
    }

    [Fact]
    public void NpShopSellsTheLevelsStockAndLevelsUp()
    {
        Game game = Started("tab_shop");
        Assert.Equal(new[] { "ショップLVアップ", "Sun seed", "Moon seed", "Star seed", "Quick food", "Tin pot" }, Rows(game, NpList));
        // Row 1 costs 50 here: the 500 start points drop to 450 and the first seed count ends at
        // 3.
        game.Run("tap " + NpList + "1");
        Assert.Equal((450, 3), (SaveData.Instance.neko_point, CSVData.loadTaneData()[0].num));
        // Row 5 costs 1000, more than the 450 left, so the points stay at 450 and hachiDataList[1]
        // stays at 0.
        game.Run("tap " + NpList + "5");
        Assert.Equal((450, 0), (SaveData.Instance.neko_point, CSVData.hachiDataList[1].num));

        SaveData.Instance.neko_point = 11000;
        // With 11000 points the same row sells, leaving 10000. Once the pot is held it no longer
        // appears in the list.
        game.Run("tap " + NpList + "5\nwait 0.1");
        Assert.Equal((10000, 1), (SaveData.Instance.neko_point, CSVData.hachiDataList[1].num));
        Assert.DoesNotContain("Tin pot", Rows(game, NpList));
        // Row 0 is the level-up row. It costs 3000 here (10000 to 7000), raises shop_lv to 2,
        // shows the level-up window and widens the stock. The next level-up is priced at 7500.
        game.Run("tap " + NpList + "0\nwait 0.1");
        Assert.Equal((2, 7000), (SaveData.Instance.shop_lv, SaveData.Instance.neko_point));
        Assert.True(game.Shown("Window02Zahyou/p_shoplvup"));
        Assert.Equal(new[] { "ショップLVアップ", "Sun seed", "Moon seed", "Star seed", "Cloud seed", "Rain seed", "Wind seed", "Seed food", "Grow food", "Quick food", "Drip pot" }, Rows(game, NpList));
        Assert.Equal("7500", game.Text(NpList + "0/text_cost"));
        Assert.Equal("7000", game.Text("header/text_right_25_0_np"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TopLevelSellsTheLastStockWithoutALevelUp()
    {
        Game game = Started("tab_shop");
        // At shop_lv 5 the level-up row raises the level to 6. After that the stock holds 13, 9
        // and 7 entries of the three types, and the level-up row is gone.
        SaveData.Instance.shop_lv = 5;
        SaveData.Instance.neko_point = 300000;
        game.Run("tap " + NpList + "0\nwait 0.1");
        var stock = CSVData.sNpShopDataDataList;
        Assert.Equal((6, 13, 9, 7), (SaveData.Instance.shop_lv, stock.Count(d => d.type == NpShop.NpShopType.t_tane),
            stock.Count(d => d.type == NpShop.NpShopType.t_esa), stock.Count(d => d.type == NpShop.NpShopType.t_hachi)));
        Assert.DoesNotContain("ショップLVアップ", Rows(game, NpList));
    }

    [Fact]
    public void InAppListShowsThePricesAndTheStoreAnswersUnpaid()
    {
        Game game = Started("tab_shop");
        game.Run("tap Shop/button_kakin\nwait 0.2");
        Assert.Equal(CSVData.sKakinDataList.Select(k => k.kakin_name), Rows(game, KakinList));
        Assert.Equal("360", game.Text(KakinList + "2/text_cost"));
        // Nine in-app rows are tapped with store approval off. None changes points, counts or
        // flags, and the completion window stays hidden.
        for (int i = 0; i < 9; i++) game.Run("tap " + KakinList + i);
        Assert.Equal((500, 0, 0, 0, 0, 0), (SaveData.Instance.neko_point, SaveData.Instance.num_n_mata, SaveData.Instance.num_t_mata,
            SaveData.Instance.tukareFlag, SaveData.Instance.mizuFlag, SaveData.Instance.premiumFlag));
        Assert.False(game.Shown("Window02Zahyou/p_kanryou"));

        // tukareFlag is saved before the restart, so the list built on the next start marks row 2
        // as bought and leaves row 3 unmarked.
        SaveData.Instance.tukareFlag = 1;
        SaveData.Instance.Save();
        game = game.Restart();
        game.Run("tap Start/button_start\ntap tabs/tab_shop\ntap Shop/button_kakin\nwait 0.2");
        Assert.Equal((true, false), (game.Shown(KakinList + "2/bought"), game.Shown(KakinList + "3/bought")));
    }

    [Fact]
    public void EachProductGrantsWhenTheStoreApproves()
    {
        Game game = Started("tab_shop");
        game.Run("tap Shop/button_kakin\nwait 0.2");
        UnityPurchasing.ApprovePurchasesForTest = true;
        SaveData.Instance.neko_point = 900000;
        // With approval on, the first eight rows are bought. The counts end at 5 and 2, both flags
        // are set, the points stop at 999999 from 900000, and eight iap events are tracked.
        for (int i = 0; i < 8; i++) game.Run("tap " + KakinList + i);
        Assert.Equal((5, 2, 1, 1, 999999), (SaveData.Instance.num_n_mata, SaveData.Instance.num_t_mata, SaveData.Instance.tukareFlag, SaveData.Instance.mizuFlag, SaveData.Instance.neko_point));
        Assert.Equal((true, true), (game.Shown(KakinList + "2/bought"), game.Shown(KakinList + "3/bought")));
        Assert.True(game.Shown("Window02Zahyou/p_kanryou"));
        Assert.Equal(8, AppLovin.TrackedEvents.Count(e => e.StartsWith("iap")));
        // From zero, buying row 4 alone gives 10000 points.
        SaveData.Instance.neko_point = 0;
        game.Run("tap " + KakinList + "4");
        Assert.Equal(10000, SaveData.Instance.neko_point);
    }

    [Fact]
    public void PremiumIsBoughtFromTheMenuShowsItsBadgeAndEndsAfterSevenDays()
    {
        Game game = Started("tab_menu");
        // This first buy tap comes before approval is on, so premiumFlag stays 0.
        game.Run("tap Menu/button_premium\ntap Menu/p_premium/button_buy");
        Assert.Equal(0, SaveData.Instance.premiumFlag);
        UnityPurchasing.ApprovePurchasesForTest = true;
        game.Run("tap Menu/p_premium/button_buy\ntap tabs/tab_saibai\nwait 0.1");
        Assert.Equal((1, true), (SaveData.Instance.premiumFlag, game.Shown("Saibai/g_kunsyou")));
        Assert.Contains("Menu/p_premium/button_buy [button off]", game.Run("tap tabs/tab_menu\nshow Menu/p_premium"));

        // Putting kunsyou_dt_Ticks two seconds in the past ends the premium on the next visit to
        // the Saibai tab. That clears the flag, hides the badge and makes the buy button
        // interactable again.
        SaveData.Instance.kunsyou_dt_Ticks = DateTime.Now.Ticks - TimeSpan.FromSeconds(2).Ticks;
        game.Run("tap tabs/tab_saibai\nwait 0.1");
        Assert.Equal((0, false), (SaveData.Instance.premiumFlag, game.Shown("Saibai/g_kunsyou")));
        game.Run("tap tabs/tab_menu");
        Assert.True(game.Obj("Menu/p_premium/button_buy").GetComponent<Button>().interactable);
    }

    [Fact]
    public void MenuListsItsEntriesAndOpensTheirAddresses()
    {
        Game game = Started("tab_menu");
        Assert.Equal(CSVData.menuDataList.Select(m => m.menu_name), Rows(game, "Menu/p_menu/table/content/cell"));
        // A tapped menu row reports its url through the "opened:" output that Run returns.
        string said = game.Run("tap Menu/p_menu/table/content/cell2");
        Assert.Contains("opened: " + CSVData.menuDataList[2].url, said);
        game.Run("tap Menu/button_premium");
        Assert.Equal((false, true), (game.Shown("Menu/p_menu"), game.Shown("Menu/p_premium")));
        game.Run("tap Menu/button_menu");
        Assert.Equal((true, false), (game.Shown("Menu/p_menu"), game.Shown("Menu/p_premium")));
    }

    [Fact]
    public void InventoryListsWhatIsHeldEachTimeItOpens()
    {
        Game game = Started("tab_matome");
        // Collects "name num" pairs for active cells 0 to 14 of the given Matome panel, joined by
        // commas.
        string Counts(string tab) => string.Join(",", Enumerable.Range(0, 15).Select(i => game.Player.Canvas.Find("Matome/" + tab + "/table/content/cell" + i))
            .Where(t => t != null && t.gameObject.activeSelf).Select(t => t.Find("text_name").GetComponent<Text>().text + " " + t.Find("text_num").GetComponent<Text>().text));
        Assert.Equal("Sun seed x2,Moon seed x2,Star seed x2", Counts("p_tane"));
        game.Run("tap Matome/button_esa");
        Assert.Equal("Seed food x2,Basic food x99", Counts("p_esa"));
        game.Run("tap Matome/button_hachi");
        Assert.Equal("Clay pot x1", Counts("p_hachi"));

        // Buying shop row 2 raises that seed's inventory count from x2 to x3 the next time the
        // panel opens.
        game.Run("tap tabs/tab_shop\nwait 0.2\ntap " + NpList + "2\ntap tabs/tab_matome\ntap Matome/button_tane");
        Assert.Equal("Sun seed x2,Moon seed x3,Star seed x2", Counts("p_tane"));
    }
}
