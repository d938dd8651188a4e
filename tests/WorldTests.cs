using SoltaTo.Map;
using TiledSharp;
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void WorldMapReadsItsTmxAndTilesRoundTripThroughWorldPoints()
    {
        TmxMap map = Singleton<MapScenceDataCenter>.Instance.MainMap;
        Assert.Equal(OrientationType.Isometric, map.Orientation);
        Assert.Equal(1200 * 1200, map.Layers[0].Tiles.Count);
        Assert.Equal(1, map.Layers[0].Tiles[1200 * 600 + 37].Gid);

        foreach (Vector2 tile in new[] { new Vector2(0, 0), new Vector2(600, 37), new Vector2(1199, 1199) })
        {
            Vector2 world = CONTransUtil.MapToWorldPosition(tile);
            Assert.Equal(tile, CONTransUtil.WorldToMapPosition(world));
        }
        // The top corner of a tile lies half a tile above its centre.
        Vector2 centre = CONTransUtil.MapToWorldPosition(new Vector2(10, 10));
        Vector2 top = CONTransUtil.MapToWorldTopPosition3(new Vector2(10, 10));
        Assert.Equal(centre.x, top.x, 3);
        Assert.True(top.y > centre.y);
    }
}
