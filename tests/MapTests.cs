/*
 * Loads the small isometric test map with TiledSharp and checks three things: tile-to-world
 * conversions round-trip, the CSV and zlib layers decode to the same tiles with their flip flags,
 * and a horizontally flipped tile gets a mirrored quad. Each test reloads the map file, so no test
 * sees another's changes.
 */
using System.IO;
using System.Linq;
using TiledSharp;
using TiledSharp.Extensions;
using UnityEngine;
using Xunit;

public class MapTests
{
    static TmxMap LoadSmallMap()
    {
        // The path starts at AppContext.BaseDirectory, so the map file must be copied to a Data
        // folder beside the test build output.
        return new TmxMap(Path.Combine(System.AppContext.BaseDirectory, "Data", "SmallMap.tmx"));
    }

    [Fact]
    public void IsometricTilesMapToWorldPointsAndBack()
    {
        TmxMap map = LoadSmallMap();
        Assert.Equal(OrientationType.Isometric, map.Orientation);
        // This fixed anchor pins the projection itself; a pair of conversions that were wrong but
        // inverse to each other would still pass the loop below.
        Assert.Equal(new Vector2(2f, -1f), map.TiledPositionToWorldPoint(2, 2));
        // Each tile's centre goes to a world point and back to a tile index, and must return the
        // same index. Centres lie inside their tile, away from the borders between tiles.
        for (int x = 0; x < map.Width; x++)
            for (int y = 0; y < map.Height; y++)
                Assert.Equal(new Vector2(x, y), map.WorldPointToTileIndex(map.TiledCenterPositionToWorldPoint(new Vector2(x, y))));
    }

    [Fact]
    public void CsvAndZlibLayersDecodeToTheSameTilesWithFlipFlags()
    {
        TmxMap map = LoadSmallMap();
        var csv = map.Layers[0].Tiles;
        var zlib = map.Layers[1].Tiles;
        Assert.Equal(16, csv.Count);
        // Only the Gid sequences are compared, so this proves both encodings give the same ids in
        // the same order; flip flags are checked on chosen tiles below.
        Assert.Equal(csv.Select(t => t.Gid), zlib.Select(t => t.Gid));
        // Tiles are stored row by row, so index x + y * Width is the tile at column 2 of row 1.
        TmxLayerTile flipped = csv[2 + 1 * map.Width];
        Assert.Equal(2, flipped.Gid);
        Assert.True(flipped.HorizontalFlip && !flipped.VerticalFlip && !flipped.DiagonalFlip);
        Assert.True(zlib[15].VerticalFlip);
        Assert.Equal(3, zlib[15].Gid);
        Assert.Equal(0, csv[8].Gid);
        // Gid 4 is the tileset image's bottom-right tile; texture rects count y from the bottom.
        Rect rect = map.TileRects[4];
        Assert.Equal(new[] { 64f, 0f, 64f, 32f }, new[] { rect.x, rect.y, rect.width, rect.height });
    }

    [Fact]
    public void HorizontallyFlippedTileGetsAMirroredQuad()
    {
        TmxMap map = LoadSmallMap();
        Vector3[] plain, flipped;
        int[] triangles;
        // Both quads are built for the same cell (2, 1), so the tile's flip flag is the only
        // difference between them.
        map.GetVerticesForTile(map.Layers[0].Tiles[0], 2, 1, 0, out plain, out triangles);
        map.GetVerticesForTile(map.Layers[0].Tiles[2 + 1 * map.Width], 2, 1, 0, out flipped, out triangles);
        Assert.Equal(map.GetTileWorldPosition(2, 1), plain[0]);
        // Mirroring swaps the first and third vertices of the plain quad.
        Assert.Equal(plain[2], flipped[0]);
        Assert.Equal(plain[0], flipped[2]);
    }
}
