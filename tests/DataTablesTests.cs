/*
 * Checks the CSV tables after a first start: each list's row count, the layout of the flower-type
 * table, the first-run stock, and that stock saved with saveTaneData is read back by a restarted
 * game on the same data folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTablesTests
{
    [Fact]
    public void EveryTableLoadsWithItsRowCount()
    {
        Game.New();
        Assert.Equal(40, CSVData.flowerDataList.Count);
        Assert.Equal(8, CSVData.zukanCellDataList.Count);
        Assert.Equal(13, CSVData.taneDataList.Count);
        Assert.Equal(3, CSVData.waterDataList.Count);
        Assert.Equal(8, CSVData.hachiDataList.Count);
        Assert.True(CSVData.tipsDataList.Count >= 7);
        Assert.Equal(169, CSVData.saibai_flowertypeDataList.Count);
        Assert.Equal(10, CSVData.esaDataList.Count);
        Assert.Equal(9, CSVData.sKakinDataList.Count);
        Assert.Equal(300, CSVData.cmDataList.Count);
        Assert.Equal(4, CSVData.machineData.Count);
        Assert.Equal(3, CSVData.menuDataList.Count);
        // Row (tane1-1) + (tane2-1)*13 is the pair that SaibaiFlowerType reads.
        var row = CSVData.saibai_flowertypeDataList[4 + 2 * 13];
        // Index 4 + 2*13 = 30 holds seeds 5 and 3, matching tane1 = 5 and tane2 = 3 under that
        // rule.
        Assert.Equal((5, 3), (row.saibai_tane01, row.saibai_tane02));
    }

    [Fact]
    public void FirstRunStockIsSavedAndReadBackByTheNextStart()
    {
        Game game = Game.New();
        // The first run holds two each of seeds 1 to 3, one pot 1, two of food 1 and 99 of food
        // 10.
        Assert.Equal(new[] { 2, 2, 2, 0 }, new[] { 0, 1, 2, 3 }.Select(i => CSVData.taneDataList[i].num));
        Assert.Equal((1, 0), (CSVData.hachiDataList[0].num, CSVData.hachiDataList[1].num));
        Assert.Equal((2, 99, 0), (CSVData.esaDataList[0].num, CSVData.esaDataList[9].num, CSVData.esaDataList[1].num));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "save", "TaneData.dat")));

        CSVData.taneDataList[5].num = 4;
        CSVData.saveTaneData();
        game.Restart();
        // The restart loads the saved counts rather than the first-run ones, so seed 6 (index 5)
        // keeps its 4.
        Assert.Equal(new[] { 2, 2, 2, 4 }, new[] { 0, 1, 2, 5 }.Select(i => CSVData.taneDataList[i].num));
        Assert.Equal(99, CSVData.esaDataList[9].num);
        Assert.Equal(1, CSVData.hachiDataList[0].num);
    }
}
