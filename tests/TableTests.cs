/*
 * Writes a two-row UnionShopData protobuf file to the table's own TablePath, then loads it through
 * InitTable. Its callback comes in a later frame, and rows are then looked up both by item id and
 * by key.
 */
using System.IO;
using ProtoBuf;
using SoltaTo.PB.Table;
using UnityEngine;
using Xunit;

// A table reads its protobuf data file from StreamingAssets/Data through ResourceMgr.
public class TableTests
{
    [Fact]
    public void TableLoadsItsDataFileAndFindsRowsByItsOwnKey()
    {
        EngineLoop.Reset();
        var data = new UnionShopData();
        data.unionShopPB.Add(new UnionShopPB { Id = 1, Itemid = 3001, ContributionPrice = 50 });
        data.unionShopPB.Add(new UnionShopPB { Id = 2, Itemid = 3002, ContributionPrice = 80 });
        var table = new UnionShopTable();
        // The data folder may not exist yet, and File.Create would fail without it.
        Directory.CreateDirectory(Path.GetDirectoryName(table.TablePath));
        using (FileStream file = File.Create(table.TablePath))
            Serializer.Serialize(file, data);

        bool? loaded = null;
        table.InitTable(ok => loaded = ok);
        // After 100 frames without an answer, loaded stays null and Assert.True fails.
        for (int i = 0; i < 100 && loaded == null; i++)
            EngineLoop.RunFrame();

        Assert.True(loaded);
        Assert.Equal(80, table.GetDataByItemId(3002).ContributionPrice);
        // UnionShopTable keys its rows by Id rather than ID.
        Assert.Equal(3001, table.GetData(1).Itemid);
    }
}
