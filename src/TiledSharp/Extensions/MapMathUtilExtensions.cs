/*
 依据坐标点计算出同排列的瓦片坐标
 */
using UnityEngine;

namespace TiledSharp.Extensions
{
    /// <summary>
    /// Converts between Unity world points and Tiled coordinates for orthogonal, isometric and
    /// staggered maps; one world unit spans one tile width horizontally, and world y grows upward
    /// while Tiled y grows downward. Any other Orientation leaves the result at (0, 0).
    /// </summary>
    public static class MapMathUtilExtensions
    {
        /// <summary>
        /// Returns a fractional position for orthogonal and isometric maps and whole numbers for
        /// staggered ones; orthogonal only negates y, so world (3.5, -2.25) gives (3.5, 2.25).
        /// </summary>
        public static Vector2 WorldPointToTiledPosition(this TmxMap tmxMap, Vector2 worldPoint)
        {
            Vector2 tiledPosition = new Vector2();

            if (tmxMap.Orientation == OrientationType.Orthogonal)
            {
                tiledPosition.x = worldPoint.x;
                tiledPosition.y = -worldPoint.y;
            }
            else if (tmxMap.Orientation == OrientationType.Isometric)
            {
                // Both components are scaled to TileWidth pixels, then x is shifted by half the
                // map height because tile (0, 0) lies at world x = Height / 2, as
                // TiledPositionToWorldPoint also gives. With 64x32 tiles, Height 10 and world (5,
                // -1): ipos becomes (320, 64), then (0, 64), so ipos_x is 0, ipos_y is 2 and the
                // tile is (2, 2).
                float tileRatio = (float)tmxMap.TileHeight / tmxMap.TileWidth;
                Vector2 ipos = new Vector2(worldPoint.x * tmxMap.TileWidth, -worldPoint.y / tileRatio * tmxMap.TileHeight);
                ipos.x -= tmxMap.Height * tmxMap.TileWidth / 2f;
                float ipos_x = ipos.x / tmxMap.TileWidth;
                float ipos_y = ipos.y / tmxMap.TileHeight;
                tiledPosition.x = ipos_y + ipos_x;
                tiledPosition.y = ipos_y - ipos_x;
            }
            else if (tmxMap.Orientation == OrientationType.Staggered)
            {
                float tileRatio = (float)tmxMap.TileHeight / tmxMap.TileWidth;
                Vector2 ipos = new Vector2(worldPoint.x * tmxMap.TileWidth, -worldPoint.y / tileRatio * tmxMap.TileHeight);
                // Staggered rows are half a tile high, so each TileWidth by TileHeight cell holds
                // one even-row diamond in its middle and corners of the neighbouring odd rows;
                // ipos_y counts rows in steps of two.
                float tileDeviation = tmxMap.TileHeight / 2f;

                float ipos_x = Mathf.FloorToInt(ipos.x / tmxMap.TileWidth);
                float ipos_y = Mathf.FloorToInt(ipos.y / tmxMap.TileHeight) * 2;
                float ipos_dx = ipos.x - ipos_x * tmxMap.TileWidth;
                // ipos_dx and ipos_dy are the offset inside the cell; the tests below compare it
                // with the diamond's edges, whose slope is tileRatio, checking the top-left,
                // top-right, bottom-left and bottom-right corners in that order.
                float ipos_dy = ipos.y - ipos_y / 2 * tmxMap.TileHeight;

                /*
                 *  {( 0, 0)}{( 1, 0)}
                 *  {(-1, 0)}{( 0, 0)}{( 1, 0)}
                 *  {(-1, 1)}{( 0, 1)} 
                 *  {(-1, 1)}{( 0, 1)}{( 1, 1)}
                 *  {(-1, 2)}{( 0, 2)}
                 *  {(-1, 2)}{( 0, 2)}{( 1, 2)}
                 *  {(-1, 3)}{( 0, 3)}
                 *  {(-1, 3)}{( 0, 3)}{( 1, 3)}
                 *  {(-1, 4)}{( 0, 4)}
                 *  {(-1, 4)}{( 0, 4)}{( 1, 4)}
                 *  {(-1, 5)}{( 0, 5)}
                 *  {(-1, 5)}{( 0, 5)}{( 1, 5)}
                 *                {( 1, 6)}
                 */
                if ((tileDeviation - ipos_dx * tileRatio) > ipos_dy)
                {
                    // Top-left corner: the odd row above; for an even ipos_y it is column ipos_x -
                    // 1.
                    tiledPosition.y = ipos_y - 1;                       
                    if (ipos_y % 2 > 0)
                    {
                        tiledPosition.x = ipos_x;
                    }
                    else
                    {
                        tiledPosition.x = ipos_x - 1;
                    }
                }
                else if ((-tileDeviation + ipos_dx * tileRatio) > ipos_dy)
                {
                    tiledPosition.y = ipos_y - 1;
                    if (ipos_y % 2 > 0) {
                        tiledPosition.x = ipos_x + 1;
                    }
                    else
                    {
                        tiledPosition.x = ipos_x;
                    }
                }
                else if ((tileDeviation + ipos_dx * tileRatio) < ipos_dy)
                {
                    tiledPosition.y = ipos_y + 1;
                    if (ipos_y % 2 > 0)
                    {
                        tiledPosition.x = ipos_x;
                    }
                    else
                    {
                        tiledPosition.x = ipos_x - 1;
                    }
                }
                else if ((tileDeviation * 3 - ipos_dx * tileRatio) < ipos_dy)
                {
                    tiledPosition.y = ipos_y + 1;
                    if (ipos_y % 2 > 0)
                    {
                        tiledPosition.x = ipos_x + 1;
                    }
                    else
                    {
                        tiledPosition.x = ipos_x;
                    }
                }
                else
                {
                    // With 64x32 tiles, world (0.5, -0.25) gives offset (32, 16), fails every edge
                    // test and lands here as (0, 0); world (0.1, -0.1) has offset (6.4, 6.4),
                    // meets 16 - 3.2 > 6.4 and gives (-1, -1).
                    tiledPosition.x = ipos_x;
                    tiledPosition.y = ipos_y;
                }
            }

            return tiledPosition;
        }

        /// <summary>
        /// Same conversion as WorldPointToTiledPosition, but the staggered cell indices are ints
        /// and every result is floored, so it returns whole tile indices for all three
        /// orientations.
        /// </summary>
        public static Vector2 WorldPointToTileIndex(this TmxMap tmxMap, Vector2 worldPoint)
        {
            Vector2 tiledPosition = new Vector2();

            if (tmxMap.Orientation == OrientationType.Orthogonal)
            {
                tiledPosition.x = worldPoint.x;
                tiledPosition.y = -worldPoint.y;
            }
            else if (tmxMap.Orientation == OrientationType.Isometric)
            {
                float tileRatio = (float)tmxMap.TileHeight / tmxMap.TileWidth;
                Vector2 ipos = new Vector2(worldPoint.x * tmxMap.TileWidth, -worldPoint.y / tileRatio * tmxMap.TileHeight);
                ipos.x -= tmxMap.Height * tmxMap.TileWidth / 2f;
                float ipos_x = ipos.x / tmxMap.TileWidth;
                float ipos_y = ipos.y / tmxMap.TileHeight;
                tiledPosition.x = ipos_y + ipos_x;
                tiledPosition.y = ipos_y - ipos_x;
            }
            else if (tmxMap.Orientation == OrientationType.Staggered)
            {
                float tileRatio = (float)tmxMap.TileHeight / tmxMap.TileWidth;
                Vector2 ipos = new Vector2(worldPoint.x * tmxMap.TileWidth, -worldPoint.y / tileRatio * tmxMap.TileHeight);
                float tileDeviation = tmxMap.TileHeight / 2f;

                int ipos_x = Mathf.FloorToInt(ipos.x / tmxMap.TileWidth);
                int ipos_y = Mathf.FloorToInt(ipos.y / tmxMap.TileHeight) * 2;
                float ipos_dx = ipos.x - ipos_x * tmxMap.TileWidth;
                float ipos_dy = ipos.y - ipos_y / 2f * tmxMap.TileHeight;
                
                if ((tileDeviation - ipos_dx * tileRatio) > ipos_dy)
                {
                    tiledPosition.y = ipos_y - 1;
                    if ((ipos_y % 2) > 0)
                    {
                        tiledPosition.x = ipos_x;
                    }
                    else
                    {
                        tiledPosition.x = ipos_x - 1;
                    }
                }
                else if ((-tileDeviation + ipos_dx * tileRatio) > ipos_dy)
                {
                    tiledPosition.y = ipos_y - 1;
                    if ((ipos_y % 2) > 0)
                    {
                        tiledPosition.x = ipos_x + 1;
                    }
                    else
                    {
                        tiledPosition.x = ipos_x;
                    }
                }
                else if ((tileDeviation + ipos_dx * tileRatio) < ipos_dy)
                {
                    tiledPosition.y = ipos_y + 1;
                    if ((ipos_y % 2) > 0)
                    {
                        tiledPosition.x = ipos_x;
                    }
                    else
                    {
                        tiledPosition.x = ipos_x - 1;
                    }
                }
                else if ((tileDeviation * 3 - ipos_dx * tileRatio) < ipos_dy)
                {
                    tiledPosition.y = ipos_y + 1;
                    if ((ipos_y % 2) > 0)
                    {
                        tiledPosition.x = ipos_x + 1;
                    }
                    else
                    {
                        tiledPosition.x = ipos_x;
                    }
                }
                else
                {
                    tiledPosition.x = ipos_x;
                    tiledPosition.y = ipos_y;
                }
            }

            // FloorToInt rounds toward negative infinity, so an isometric position of (2.6, -0.2)
            // becomes (2, -1), and points past the top or left edge give negative indices.
            tiledPosition.x = Mathf.FloorToInt(tiledPosition.x);
            tiledPosition.y = Mathf.FloorToInt(tiledPosition.y);
            return tiledPosition;
        }
        
        public static Vector2 TiledPositionToWorldPoint(this TmxMap tmxMap, float posX, float posY)
        {
            Vector2 worldPosition = Vector2.zero;
            float tmpTileWidth = tmxMap.TileWidth;
            float tmpTileHeight = tmxMap.TileHeight;
            
            // The first tileset's tile size, when that entry is non-null, replaces the map's tile
            // size in the orthogonal and staggered scales; the isometric branch uses only the
            // map's sizes.
            TmxTileset tmpTileSet = tmxMap.Tilesets[0];
            if (tmpTileSet != null)
            {
                tmpTileWidth = tmpTileSet.TileWidth;
                tmpTileHeight = tmpTileSet.TileHeight;
            }
                        
            if (tmxMap.Orientation == OrientationType.Orthogonal)
            {
                // Orthogonal y is scaled by the tileset's TileHeight / TileWidth; with 64x32 tiles
                // in both map and tileset, tile (3, 4) gives world (3, -2).
                worldPosition.x = posX * (tmxMap.TileWidth / tmpTileWidth);
                worldPosition.y = -posY * (tmxMap.TileHeight / tmpTileHeight) * (tmpTileHeight / tmpTileWidth);
            }
            else if (tmxMap.Orientation == OrientationType.Isometric)
            {
                // Reduces to (Height - posY + posX) / 2. For example, Height 10 and tile (2, 2) give
                // x = 5.
                worldPosition.x = (tmxMap.TileWidth / 2f) * (tmxMap.Height - posY + posX) / tmxMap.TileWidth;
                // Reduces to -(posX + posY) * TileHeight / (2 * TileWidth); with 64x32 tiles, tile
                // (2, 2) gives y = -1, matching world (5, -1) from the isometric example above.
                worldPosition.y = -tmxMap.Height + (tmxMap.TileHeight * (tmxMap.Height - (posX + posY) / ((float)tmxMap.TileWidth / (float)tmxMap.TileHeight) / 2)) / tmxMap.TileHeight;
            }
            else if (tmxMap.Orientation == OrientationType.Staggered)
            {                
                // 根据左图来看，当左图为绿色的时候，世界坐标(x,y)应该不用进行调整直接转换到瓦片坐标(x,y)，
                // 但是，当左图为红色的时候，世界坐标(x,y)则等同于瓦片坐标(x - 0.5f, y)

                worldPosition.x = posX * (tmxMap.TileWidth / tmpTileWidth);
                // Abs matters because in C# -3 % 2 is -1, so without it negative odd rows would
                // not get the half-tile shift.
                if (Mathf.FloorToInt(Mathf.Abs(posY)) % 2 > 0)
                {
                    worldPosition.x += 0.5f;
                }
                // Each row is half a tile high, so y = -posY * TileHeight / (2 * tileset
                // TileWidth); with 64x32 tiles, row 5 sits at y = -1.25.
                worldPosition.y = -posY * (tmxMap.TileHeight / 2f / tmpTileHeight) * (tmpTileHeight / tmpTileWidth);                
            }
            
            return worldPosition;
        }
        
        public static Vector2 TiledPositionToWorldPoint(this TmxMap tmxMap, Vector2 position)
        {
            return TiledPositionToWorldPoint(tmxMap, position.x, position.y);
        }
        
        public static Vector2 TiledCenterPositionToWorldPoint(this TmxMap tmxMap, Vector2 position)
        {
            // Adds half a tile on both axes before converting. With 64x32 staggered tiles, (3, 5)
            // becomes (3.5, 5.5) and world (4, -1.375), which WorldPointToTileIndex maps back to
            // (3, 5).
            return tmxMap.TiledPositionToWorldPoint(position.x + 0.5f, position.y + 0.5f);
        }
    }
}
