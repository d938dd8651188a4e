using System;
using System.Collections;
using System.Collections.Generic;
using CielaSpike;
using UnityEngine;
using X_UniTMX.Utils;

namespace TiledSharp.Extensions
{
    public static class MapMeshUtilExtensions
    {
        /// <summary>
        /// Returns true when both starts are zero or more and both ends are no greater than the
        /// map's Width and Height, which matches the exclusive end bound of the mesh loops; it does
        /// not check that a start is below its end.
        /// </summary>
        public static bool IsGridCoordinateValid(this TmxMap tmxMap, int startX, int endX, int startY, int endY)
        {
            // mapLength holds the column count (Width) and mapWidth holds the row count (Height);
            // the rest of the method uses these names.
            int mapLength = tmxMap.Width;
            int mapWidth = tmxMap.Height;
            if (startX >= 0 && startY >= 0 && endX <= mapLength && endY <= mapWidth)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Moves a 60 by 60 tile window so that it lies inside the map, rewriting all four bounds
        /// through ref; only the first branch whose test matches runs, and a window already inside
        /// the map is left unchanged.
        /// </summary>
        public static void FilterInvalidCoordinate(this TmxMap tmxMap, ref int startX, ref int endX, ref int startY, ref int endY)
        {
            int mapLength = tmxMap.Width;
            int mapWidth = tmxMap.Height;

            // Top-left corner case: a window starting at or before both edges snaps to tiles 0..60
            // on each axis.
            if (startX <= 0 && startY <= 0)
            {
                startX = 0;
                startY = 0;
                endX = 60;
                endY = 60;
            }
            else if (startX <= 0 && startY > 0)
            {
                startX = 0;
                // Pulls startY back to Height - 60 when needed so the window does not run past the
                // bottom rows.
                startY = startY > (mapWidth - 60) ? (mapWidth - 60) : startY;
                endX = 60;
                endY = startY + 60;
                // Clamps endY to the row count after adding 60.
                endY = endY > mapWidth ? mapWidth : endY;
            }
            else if (startY <= 0 && startX > 0)
            {
                startX = startX > (mapLength - 60) ? (mapLength - 60) : startX;
                startY = 0;
                endX = startX + 60;
                endY = 60;
                endX = endX > mapLength ? mapLength : endX;
            }
            else if (startY >= mapWidth && startX > 0)
            {
                startX = startX > (mapLength - 60) ? (mapLength - 60) : startX;
                startY = mapWidth - 60;
                endX = startX + 60;
                endY = mapWidth;
                endX = endX > mapLength ? mapLength : endX;
            }
            else if (endX >= mapLength && endY >= mapWidth)
            {
                endX = mapLength;
                endY = mapWidth;

                startX = mapLength - 60;
                startY = mapWidth - 60;
            }
            else if (endX >= mapLength && endY < mapWidth)
            {
                endX = mapLength;
                // With endY 45 this gives endY 60 and startY 0; with endY 75 it gives startY 15.
                endY = endY < 60 ? 60 : endY;
                startX = mapLength - 60;
                startY = endY - 60;
                startY = startY < 0 ? 0 : startY;
            }
            else if (endY >= mapWidth && endX < mapLength)
            {
                endX = endX < 60 ? 60 : endX;
                endY = mapWidth;
                startX = endX - 60;
                startY = mapWidth - 60;
                startX = startX < 0 ? 0 : startX;

            }
        }
        public static void ChangeBlockValid(this TmxMap tmxMap, ref MeshBlock meshBlock)
        {
        }
        /// <summary>
        /// 根据不同的block生成
        /// </summary>
        public static void CreateLayerMesh(this TmxMap tmxMap, MeshBlock block)
        {
            // Uses the block's StartPos as the start corner and EndPos as the exclusive end
            // corner.
            CreateLayerMesh(tmxMap, block.StartPos, block.EndPos);
        }
        /// <summary>
        /// 生成网格的两个坐标
        /// </summary>
        public static void CreateLayerMesh(this TmxMap tmxMap, Vector2 startPoint, Vector2 endPoint)
        {
            // The int casts drop the fractional part, so a start of (12.7, 3.2) begins at column
            // 12, row 3; the arguments are reordered into startX, endX, startY, endY.
            CreateLayerMesh(tmxMap, (int)startPoint.x, (int)endPoint.x, (int)startPoint.y, (int)endPoint.y);
        }
        /// <summary>
        /// 生成网格的四个坐标点
        /// </summary>
        public static void CreateLayerMesh(this TmxMap tmxMap, int startX, int endX, int startY, int endY)
        {
            // Steps of 1 on both axes walk the range left to right and top to bottom in tile
            // order.
            CreateLayerMesh(tmxMap, startX, endX, startY, endY, 1, 1);
        }
        /// <summary>
        /// Builds fresh mesh objects for every layer and tileset over the range, walking x by
        /// directionX and y by directionY, and records each object in tmxMap.LayerGameObjects in
        /// creation order.
        /// </summary>
        public static void CreateLayerMesh(this TmxMap tmxMap, int startX, int endX, int startY, int endY, int directionX, int directionY)
        {
            // An out-of-range request returns before any material or object is made, and
            // LayerGameObjects is left as it was.
            if (!tmxMap.IsGridCoordinateValid(startX, endX, startY, endY))
            {
                return;
            }

            // One material per tileset, copied from DefaultMaterial[i] with MapTexture[i] as its
            // texture; index i follows tileset order, which the renderer assignment below relies
            // on through IndexOf.
            List<Material> orginMaterials = new List<Material>();

            for (int i = 0; i < tmxMap.Tilesets.Count; i++)
            {
                Material createMat = new Material(tmxMap.DefaultMaterial[i]);
                createMat.mainTexture = tmxMap.MapTexture[i];
                orginMaterials.Add(createMat);
            }
            // Replaces the list, so objects from an earlier call drop out of it; this method does
            // not destroy them.
            tmxMap.LayerGameObjects = new List<GameObject>();
            for (int layerNum = 0; layerNum < tmxMap.Layers.Count; layerNum++)
            {
                TmxLayer l = tmxMap.Layers[layerNum];
                // Cap on vertices per object; at four vertices per tile a split happens after
                // 16250 tiles, and 65000 stays under 65535, the most a ushort counter or 16-bit
                // mesh indices can reach.
                uint maxVerticesNumber = 65000;
                // Suffix for object names, raised at each split; it is declared per layer, so
                // numbering continues across that layer's tilesets rather than restarting at 0.
                uint count = 0;
                // Each tileset gets its own object per layer; this loop does not filter tiles by
                // FirstGid, so each tileset's object receives every non-null tile in the range.
                foreach (TmxTileset tileSet in tmxMap.Tilesets)
                {
                    // Names take the form layer_tileset_count, for example Ground_Terrain_0.
                    GameObject tilemapObject = new GameObject(l.Name + "_" + tileSet.Name + "_" + count.ToString());
                    Mesh mesh = new Mesh();
                    // Marks the first mesh as one that will be updated often, since the
                    // ChangeMapObjMeshUV methods rewrite these meshes later.
                    mesh.MarkDynamic();
                    MeshFilter mf = tilemapObject.AddComponent<MeshFilter>();
                    MeshRenderer mr = tilemapObject.AddComponent<MeshRenderer>();
                    List<Vector3> vertices = new List<Vector3>();
                    List<int> triangles = new List<int>();
                    List<Vector2> uv = new List<Vector2>();
                    List<Vector3> normals = new List<Vector3>();

                    ushort vertexCount = 0;
                    // The test is chosen once from the sign of endX - startX, so a range with
                    // startX 10, endX 5 and directionX -1 visits columns 10 down to 6; the end
                    // bound is exclusive in both directions.
                    for (int x = startX; startX < endX ? x < endX : x > endX; x += directionX)
                    {
                        for (int y = startY; startY < endY ? y < endY : y > endY; y += directionY)
                        {
                            // Tiles are stored row by row, so on a 100 wide map the tile at column
                            // 3, row 2 is at index 203.
                            int index = x + y * tmxMap.Width;
                            // A bad index ends the whole method, leaving the current object
                            // without its mesh and skipping the remaining tilesets and layers.
                            if (index > l.Tiles.Count || index < 0)
                            {
                                return;
                            }
                            TmxLayerTile t = l.Tiles[x + y * tmxMap.Width];
                            // null tile, continue
                            if (t != null)
                            {
                                Vector3[] vertices_ = new Vector3[4];
                                int[] triangles_ = new int[6];
                                // vertexCount is passed as the base index, so the new triangle
                                // indices point at the four vertices about to be appended.
                                GetVerticesForTile(tmxMap, t, x, y, vertexCount, out vertices_, out triangles_);
                                vertices.AddRange(vertices_);
                                triangles.AddRange(triangles_);

                                // All normals face +z, one per vertex, so the normal list stays
                                // the same length as the vertex list.
                                normals.AddRange(new Vector3[]
                                    {
                                        Vector3.forward,
                                        Vector3.forward,
                                        Vector3.forward,
                                        Vector3.forward
                                    });
                                // Counts only the vertices in the current object; it goes back to
                                // 0 at each split.
                                vertexCount += 4;

                                int gidIndex = t.Gid;
                                // A gid with no rectangle is only logged here; the lookup below
                                // still runs for any non-zero gid.
                                if (!tmxMap.TileRects.ContainsKey(gidIndex))
                                {
                                    Debuger.Log("============>>>>>>>>>" + gidIndex);
                                }

                                // Gid 0 is Tiled's empty cell; it still gets a quad, but all four
                                // UVs are (0, 0), so the whole quad samples one corner texel of
                                // the texture.
                                if (gidIndex != 0)
                                {
                                    Rect rect = tmxMap.TileRects[gidIndex];
                                    // Half-texel inset keeps sampling away from neighbouring tiles
                                    // in the atlas; a rect from x 32 to 64 on a 256 wide image
                                    // gives u from 32.5/256 ≈ 0.127 to 63.5/256 ≈ 0.248. The four
                                    // UVs follow vertex order: bottom-left, top-left,
                                    // bottom-right, top-right.
                                    uv.AddRange(new Vector2[]
                                    {
                                        new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                    });
                                }
                                else
                                {
                                    uv.AddRange(new Vector2[]
                                    {
                                        new Vector2(0, 0),
                                        new Vector2(0, 0),
                                        new Vector2(0, 0),
                                        new Vector2(0, 0),
                                    });
                                }

                                // Once the cap is reached, the current object is finished and
                                // registered, and a new empty object with the next count suffix
                                // takes over for the remaining tiles.
                                if (vertexCount >= maxVerticesNumber)
                                {
                                    count++;

                                    mesh.vertices = vertices.ToArray();
                                    mesh.uv = uv.ToArray();
                                    mesh.triangles = triangles.ToArray();
                                    mesh.normals = normals.ToArray();
                                    mf.mesh = mesh;

                                    tilemapObject.transform.parent = tmxMap.Parent.transform;
                                    tilemapObject.isStatic = true;
                                    tmxMap.LayerGameObjects.Add(tilemapObject);
                                    // Gives the renderer the material whose index equals this
                                    // tileset's position in Tilesets.
                                    for (int j = 0; j < orginMaterials.Count; j++)
                                    {
                                        if (j == tmxMap.Tilesets.IndexOf(tileSet))
                                        {
                                            mr.sharedMaterial = orginMaterials[j];
                                        }
                                    }
                                    vertexCount = 0;

                                    // The replacement object and mesh start empty; vertexCount was
                                    // reset just above, so triangle indices in the new mesh start
                                    // again at 0.
                                    tilemapObject = new GameObject(l.Name + "_" + tileSet.Name + "_" + count.ToString());
                                    mesh = new Mesh();
                                    mf = tilemapObject.AddComponent<MeshFilter>();
                                    mr = tilemapObject.AddComponent<MeshRenderer>();
                                    vertices.Clear();
                                    triangles.Clear();
                                    uv.Clear();
                                    normals.Clear();
                                }
                            }
                        }
                    }

                    // Final flush for this layer and tileset; it runs even when no tile was added,
                    // producing an object with an empty mesh.
                    mesh.vertices = vertices.ToArray();
                    mesh.uv = uv.ToArray();
                    mesh.triangles = triangles.ToArray();
                    mesh.normals = normals.ToArray();
                    mf.mesh = mesh;
                    for (int j = 0; j < orginMaterials.Count; j++)
                    {
                        if (j == tmxMap.Tilesets.IndexOf(tileSet))
                        {
                            mr.sharedMaterial = orginMaterials[j];

                        }
                    }
                    tilemapObject.transform.parent = tmxMap.Parent.transform;
                    // Pushes each layer back by 0.01 in z from 6.0, so layer 0 sits at z 6.0 and
                    // layer 3 at 5.97.
                    tilemapObject.transform.position = new Vector3(0, 0, 6.0f - 0.01f * layerNum);//层级飘后
                    tmxMap.LayerGameObjects.Add(tilemapObject);
                }
            }
        }
        /// <summary>
        /// 改变一组网格的坐标
        /// </summary>
        public static void ChangeMapObjMeshUV2(this TmxMap tmxMap, Mesh[] mapMesh, Vector3 offset, MeshBlock meshBlock)
        {
            // Starts ChangeMapObjMeshUVAsync3 through the CielaSpike coroutine runner and returns
            // at once; the tile loops run off the Unity thread and only the mesh writes jump back
            // to it, so the UVs change over later frames.
            SingletonMB<CoroutineUtils>.Instance.StartCoroutineAsync(
                tmxMap.ChangeMapObjMeshUVAsync3(
                    mapMesh, offset,
                    (int)meshBlock.StartPos.x, (int)meshBlock.EndPos.x,
                    (int)meshBlock.StartPos.y, (int)meshBlock.EndPos.y,
                    1, 1));
        }

        /// <summary>
        /// Same work as ChangeMapObjMeshUV2, done inline: it returns only after every layer's UVs
        /// are written and every layer object is moved by offset.
        /// </summary>
        public static void ChangeMapObjMeshUV3(this TmxMap tmxMap, Mesh[] mapMesh, Vector3 offset, MeshBlock meshBlock)
        {
            tmxMap.ChangeMapObjMeshUVSync(mapMesh, offset, (int)meshBlock.StartPos.x, (int)meshBlock.EndPos.x, (int)meshBlock.StartPos.y, (int)meshBlock.EndPos.y,1,1);

        }

        public static void ChangeMapObjMeshUV(this TmxMap tmxMap, Mesh mapMesh, MeshBlock meshBlock)
        {
            // Unpacks the block into start and end corners for the next overload.
            tmxMap.ChangeMapObjMeshUV(mapMesh, meshBlock.StartPos, meshBlock.EndPos);
        }
        public static void ChangeMapObjMeshUV(this TmxMap tmxMap, Mesh mapMesh, Vector2 startPos, Vector2 endPos)
        {
            // Truncates the corners to whole tiles and reorders them into startX, endX, startY,
            // endY.
            tmxMap.ChangeMapObjMeshUV(mapMesh,(int) startPos.x, (int)endPos.x, (int)startPos.y, (int)endPos.y);
        }
        public static void ChangeMapObjMeshUV(this TmxMap tmxMap, Mesh mapMesh, int startX, int endX, int startY, int endY)
        {
            // Steps of 1 on both axes give the same tile order that CreateLayerMesh uses by
            // default.
            tmxMap.ChangeMapObjMeshUV(mapMesh, startX, endX, startY, endY,1,1);
        }
        /// <summary>
        /// Rebuilds vertices, triangles, UVs and normals into the one given mesh. Each assignment
        /// replaces the mesh's arrays rather than appending to them, so the data left at the end
        /// comes from the last layer and tileset pass.
        /// </summary>
        public static void ChangeMapObjMeshUV(this TmxMap tmxMap, Mesh mapMesh, int startX, int endX, int startY, int endY, int directionX, int directionY)
        {
            for (int layerNum = 0; layerNum < tmxMap.Layers.Count; layerNum++)
            {
                TmxLayer l = tmxMap.Layers[layerNum];
                uint maxVerticesNumber = 65000;
                uint count = 0;
                foreach (TmxTileset tileSet in tmxMap.Tilesets)
                {
                    List<Vector3> vertices = new List<Vector3>();
                    List<int> triangles = new List<int>();
                    List<Vector2> uv = new List<Vector2>();
                    List<Vector3> normals = new List<Vector3>();

                    ushort vertexCount = 0;
                    for (int x = startX; startX < endX ? x < endX : x > endX; x += directionX)
                    {
                        for (int y = startY; startY < endY ? y < endY : y > endY; y += directionY)
                        {
                            int index = x + y * tmxMap.Width;
                            // Any index outside the tile list ends the method, leaving mapMesh
                            // with whatever the last full pass wrote.
                            if (index >= l.Tiles.Count || index < 0)
                            {
                                return;
                            }
                            TmxLayerTile t = l.Tiles[x + y * tmxMap.Width];
                            // null tile, continue
                            if (t != null && t.Gid >= tileSet.FirstGid)
                            {
                                Vector3[] vertices_ = new Vector3[4];
                                int[] triangles_ = new int[6];
                                GetVerticesForTile(tmxMap, t, x, y, vertexCount, out vertices_, out triangles_);
                                vertices.AddRange(vertices_);
                                triangles.AddRange(triangles_);

                                normals.AddRange(new Vector3[]
                                    {
                                        Vector3.forward,
                                        Vector3.forward,
                                        Vector3.forward,
                                        Vector3.forward
                                    });
                                vertexCount += 4;

                                int gidIndex = t.Gid;
                                // Every tile that passes the filter is looked up in the map-wide
                                // TileRects by its gid, and there is no gid 0 fallback in this
                                // method.
                                Rect rect = tmxMap.TileRects[gidIndex];
                                uv.AddRange(new Vector2[]
                                    {
                                        new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                    });
                                // At the vertex cap the partial arrays are written into the same
                                // mesh and the lists cleared; the flush after the loops then
                                // replaces them with the remainder.
                                if (vertexCount >= maxVerticesNumber)
                                {
                                    count++;
                                    mapMesh.vertices = vertices.ToArray();
                                    mapMesh.uv = uv.ToArray();
                                    mapMesh.triangles = triangles.ToArray();
                                    mapMesh.normals = normals.ToArray();
                                    vertexCount = 0;
                                    vertices.Clear();
                                    triangles.Clear();
                                    uv.Clear();
                                    normals.Clear();
                                }
                            }
                        }

                    }

                    mapMesh.vertices = vertices.ToArray();
                    mapMesh.uv = uv.ToArray();
                    mapMesh.triangles = triangles.ToArray();
                    mapMesh.normals = normals.ToArray();
                    // Bounds follow the new vertex positions, which Unity uses for culling.
                    mapMesh.RecalculateBounds();
                }
            }
        }

        /// <summary>
        /// Updates only UVs: each layer's mesh at mapMesh[layerNum] gets new UVs, and the layer's
        /// object at LayerGameObjects[layerNum] is moved by offset, so both arrays must be in layer
        /// order with at least one entry per layer. Vertex positions are left as they are.
        /// </summary>
        public static void ChangeMapObjMeshUVSync(this TmxMap tmxMap, Mesh[] mapMesh, Vector3 offset, int startX, int endX, int startY, int endY, int directionX, int directionY)
        {
            for (int layerNum = 0; layerNum < tmxMap.Layers.Count; layerNum++)
            {
                TmxLayer l = tmxMap.Layers[layerNum];
                foreach (TmxTileset tileSet in tmxMap.Tilesets)
                {
                    List<Vector2> uv = new List<Vector2>();
                    TmxLayerTile t;
                    // The new UV list has four entries per non-null tile, so it lines up with the
                    // mesh's vertices only when the range and walk order match the ones the mesh
                    // was built with.
                    for (int x = startX; startX < endX ? x < endX : x > endX; x += directionX)
                    {
                        for (int y = startY; startY < endY ? y < endY : y > endY; y += directionY)
                        {
                            int index = x + y * tmxMap.Width;
                            if (index >= l.Tiles.Count || index < 0)
                            {
                                // Leaves only the row loop; the next column is still tried, so
                                // tiles past the end of the list are skipped rather than ending
                                // the method.
                                break;
                            }
                            t = l.Tiles[x + y * tmxMap.Width];
                            // null tile, continue
                            if (t != null)
                            {
                                Vector3[] vertices = new Vector3[4];
                                int[] triangles = new int[6];
                                int gidIndex = t.Gid;
                                // Gid 0 cells still contribute four (0, 0) UVs so the UV count
                                // stays in step with the quads CreateLayerMesh built for them.
                                if (gidIndex != 0)
                                {
                                    Rect rect = tmxMap.TileRects[gidIndex];
                                    uv.AddRange(new Vector2[]
                                    {
                                        new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                    });
                                }
                                else
                                {
                                    uv.AddRange(new Vector2[]
                                    {
                                        new Vector2(0, 0),
                                        new Vector2(0, 0),
                                        new Vector2(0, 0),
                                        new Vector2(0, 0),
                                    });
                                }
                            }
                        }
                    }
                    // Each tileset pass overwrites the same layer mesh's UVs, so the last
                    // tileset's pass is the one that stays.
                    mapMesh[layerNum].uv = uv.ToArray();
                }
                // Runs once per layer, after all tilesets, so offset is added to the layer
                // object's position exactly once.
                tmxMap.LayerGameObjects[layerNum].gameObject.transform.position += offset;
            }
        }
        /// <summary>
        /// Rebuilds the mesh on a background job registered with ThreadHelper under the name
        /// MeshChangeUV; mesh writes are passed back to the main thread, since Unity mesh APIs must
        /// be called there.
        /// </summary>
        public static void ChangeMapObjMeshUVAsync(this TmxMap tmxMap, Mesh mapMesh, int startX, int endX, int startY, int endY, int directionX, int directionY)
        {
            bool isContains = ThreadHelper.Instance.IsContains("MeshChangeUV");
            // If a job with this name exists, a running job makes this call return with nothing
            // done, and a finished one is rerun through RunThreadAgain, which receives only the
            // name and none of this call's arguments.
            if (isContains)
            {
                bool isOver = ThreadHelper.Instance.IsOver("MeshChangeUV");
                if (!isOver)
                {
                    return;
                }
                ThreadHelper.Instance.RunThreadAgain("MeshChangeUV");
                return;
            }
            
            ThreadHelper.Instance.RunAsync("MeshChangeUV",
                (obj) =>
            {
                // Same per-layer, per-tileset walk and FirstGid filter as the synchronous
                // single-mesh rebuild, but done on the worker thread.
                for (int layerNum = 0; layerNum < tmxMap.Layers.Count; layerNum++)
                {
                    TmxLayer l = tmxMap.Layers[layerNum];
                    uint maxVerticesNumber = 65000;
                    uint count = 0;
                    foreach (TmxTileset tileSet in tmxMap.Tilesets)
                    {
                        List<Vector3> vertices = new List<Vector3>();
                        List<int> triangles = new List<int>();
                        List<Vector2> uv = new List<Vector2>();
                        List<Vector3> normals = new List<Vector3>();

                        ushort vertexCount = 0;
                        for (int x = startX; startX < endX ? x < endX : x > endX; x += directionX)
                        {
                            for (int y = startY; startY < endY ? y < endY : y > endY; y += directionY)
                            {
                                int index = x + y * tmxMap.Width;
                                if (index >= l.Tiles.Count || index < 0)
                                {
                                    // Inside the lambda this return ends only the worker's job;
                                    // results already queued for the main thread are still
                                    // applied.
                                    return;
                                }
                                TmxLayerTile t = l.Tiles[x + y * tmxMap.Width];
                                // null tile, continue
                                if (t != null && t.Gid >= tileSet.FirstGid)
                                {
                                    Vector3[] vertices_ = new Vector3[4];
                                    int[] triangles_ = new int[6];
                                    GetVerticesForTile(tmxMap, t, x, y, vertexCount, out vertices_, out triangles_);
                                    vertices.AddRange(vertices_);
                                    triangles.AddRange(triangles_);

                                    normals.AddRange(new Vector3[]
                                    {
                                        Vector3.forward,
                                        Vector3.forward,
                                        Vector3.forward,
                                        Vector3.forward
                                    });
                                    vertexCount += 4;

                                    int gidIndex = t.Gid;
                                    // Unlike the other methods, this one looks up rectangles in
                                    // the tileset's own TileRects rather than the map's.
                                    Rect rect = tileSet.TileRects[t.Gid];
                                    uv.AddRange(new Vector2[]
                                    {
                                        new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                    });

                                    if(vertexCount >= maxVerticesNumber)
                                    {
                                        count++;

                                        // The capped batch is queued to run on the main thread;
                                        // the worker continues without waiting for it.
                                        ThreadHelper.Instance.MainThreadCallBack((obj2)=>
                                        {
                                            mapMesh.vertices = vertices.ToArray();
                                            mapMesh.uv = uv.ToArray();
                                            mapMesh.triangles = triangles.ToArray();
                                            mapMesh.normals = normals.ToArray();
                                        },null);

                                        vertexCount = 0;
                                        vertices.Clear();
                                        triangles.Clear();
                                        uv.Clear();
                                        normals.Clear();
                                    }
                                }
                            }

                        }

                        // Queues the final write and bounds update for this layer and tileset onto
                        // the main thread.
                        ThreadHelper.Instance.MainThreadCallBack((obj3) =>
                        {
                            mapMesh.vertices = vertices.ToArray();
                            mapMesh.uv = uv.ToArray();
                            mapMesh.triangles = triangles.ToArray();
                            mapMesh.normals = normals.ToArray();
                            mapMesh.RecalculateBounds();
                        }, null);

                    }
                }
            },null);
        }
        /// <summary>
        /// 异步改变mesh的coords 现在可以用
        /// </summary>
        public static IEnumerator ChangeMapObjMeshUVAsync2(this TmxMap tmxMap, Mesh mapMesh, int startX, int endX, int startY, int endY, int directionX, int directionY)
        {
            TmxLayer l = tmxMap.Layers[0];
            foreach (TmxTileset tileSet in tmxMap.Tilesets)
            {
                List<Vector3> vertices = new List<Vector3>();
                List<int> triangles = new List<int>();
                List<Vector2> uv = new List<Vector2>();
                List<Vector3> normals = new List<Vector3>();

                ushort vertexCount = 0;
                for (int x = startX; startX < endX ? x < endX : x > endX; x += directionX)
                {
                    for (int y = startY; startY < endY ? y < endY : y > endY; y += directionY)
                    {
                        int index = x + y * tmxMap.Width;
                        if (index >= l.Tiles.Count || index < 0)
                        {
                            // Ends the whole coroutine at the first bad index, so later tilesets
                            // are not processed.
                            yield break;
                        }
                        TmxLayerTile t = l.Tiles[x + y * tmxMap.Width];
                        // null tile, continue
                        if (t != null && t.Gid >= tileSet.FirstGid)
                        {
                            Vector3[] vertices_ = new Vector3[4];
                            int[] triangles_ = new int[6];
                            GetVerticesForTile(tmxMap, t, x, y, vertexCount, out vertices_, out triangles_);
                            vertices.AddRange(vertices_);
                            triangles.AddRange(triangles_);

                            normals.AddRange(new Vector3[]
                                {
                                    Vector3.forward,
                                    Vector3.forward,
                                    Vector3.forward,
                                    Vector3.forward
                                });
                            vertexCount += 4;

                            int gidIndex = t.Gid;
                            Rect rect = tmxMap.TileRects[gidIndex];
                            uv.AddRange(new Vector2[]
                                {
                                    new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                    new Vector2((rect.xMin + 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                    new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMin + 0.5f)/ tileSet.Image.Height.Value),
                                    new Vector2((rect.xMax - 0.5f)/ tileSet.Image.Width.Value, (rect.yMax - 0.5f)/ tileSet.Image.Height.Value),
                                });

                           
                        }
                    }

                }

                // The mesh writes below must run on the Unity thread, so the coroutine switches
                // there first and returns to the worker afterwards.
                yield return Ninja.JumpToUnity;
                mapMesh.vertices = vertices.ToArray();
                mapMesh.uv = uv.ToArray();
                mapMesh.triangles = triangles.ToArray();
                mapMesh.normals = normals.ToArray();
                mapMesh.RecalculateBounds();
                yield return Ninja.JumpBack;
                // Yields one frame between tilesets to spread the work out.
                yield return null;
            }
        }
        /// <summary>
        /// Coroutine form of ChangeMapObjMeshUVSync: UVs are built on a worker and each layer and
        /// tileset result is written on the Unity thread, one frame apart. Like the sync version,
        /// it needs mapMesh and LayerGameObjects to have one entry per layer, in layer order.
        /// </summary>
        public static IEnumerator ChangeMapObjMeshUVAsync3(this TmxMap tmxMap, Mesh[] mapMesh, Vector3 offset, int startX, int endX, int startY, int endY, int directionX, int directionY)
        {
            // Start time for the elapsed-time log at the end.
            System.DateTime timer = System.DateTime.Now;
            for (int layerNum = 0; layerNum < tmxMap.Layers.Count; layerNum++)
            {
                TmxLayer l = tmxMap.Layers[layerNum];
                foreach (TmxTileset tileSet in tmxMap.Tilesets)
                {
                    
                    List<Vector2> uv = new List<Vector2>();
                   
                    for (int x = startX; startX < endX ? x < endX : x > endX; x += directionX)
                    {
                        for (int y = startY; startY < endY ? y < endY : y > endY; y += directionY)
                        {
                            int index = x + y * tmxMap.Width;
                            if (index >= l.Tiles.Count || index < 0)
                            {
                                // Ends the coroutine at the first bad index; layers already
                                // written keep their new UVs, and their objects stay moved.
                                yield break;
                            }
                            TmxLayerTile t = l.Tiles[x + y * tmxMap.Width];
                            // null tile, continue
                            if (t != null)
                            {
                                Vector3[] vertices = new Vector3[4];
                                int[] triangles = new int[6];
                                int gidIndex = t.Gid;
                                if (gidIndex != 0)
                                {
                                    Rect rect = tmxMap.TileRects[gidIndex];
                                    uv.AddRange(new Vector2[]
                                    {
                                        new Vector2((rect.xMin + 0.5f) / tileSet.Image.Width.Value, (rect.yMin + 0.5f) / tileSet.Image.Height.Value),
                                        new Vector2((rect.xMin + 0.5f) / tileSet.Image.Width.Value, (rect.yMax - 0.5f) / tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f) / tileSet.Image.Width.Value, (rect.yMin + 0.5f) / tileSet.Image.Height.Value),
                                        new Vector2((rect.xMax - 0.5f) / tileSet.Image.Width.Value, (rect.yMax - 0.5f) / tileSet.Image.Height.Value),
                                    });
                                }
                                else
                                {
                                    uv.AddRange(new Vector2[]
                                    {
                                        new Vector2(0, 0),
                                        new Vector2(0, 0),
                                        new Vector2(0, 0),
                                        new Vector2(0, 0),
                                    });
                                }
                            }
                        }
                    }

                    // Switches to the Unity thread for the mesh write and the transform move, then
                    // returns to the worker.
                    yield return Ninja.JumpToUnity;
                    mapMesh[layerNum].uv = uv.ToArray();
                    // The move happens only in the first tileset's pass, so each layer object
                    // shifts by offset once even though this block runs once per tileset.
                    if (tileSet == tmxMap.Tilesets[0])
                        tmxMap.LayerGameObjects[layerNum].gameObject.transform.position = tmxMap.LayerGameObjects[layerNum].gameObject.transform.position + offset;
                    yield return Ninja.JumpBack;
                    yield return null;
                }
            }
            // TimeSpan.Milliseconds is only the millisecond part of the span, so a run of 1.25
            // seconds logs 250.
            Debug.Log("<<<<<<========elapsed time in changeMeshUV :" + (System.DateTime.Now - timer).Milliseconds);
            yield return null;
        }
        /// <summary>
        /// Gives the four corners of a tile's quad and its two triangles. The quad starts at
        /// GetTileWorldPosition and, measured in map tile widths, is as wide and tall as the first
        /// tileset's tiles; with 32 by 48 tileset tiles on a 32 wide map grid it is 1 wide and 1.5
        /// tall.
        /// </summary>
        public static void GetVerticesForTile(this TmxMap tmxMap, TmxLayerTile t, int x, int y, int preVertexCount, out Vector3[] vertices, out int[] triangles)
        {
            vertices = new Vector3[4];
            Vector3 center = GetTileWorldPosition(tmxMap, x, y);
            // Every tile is sized from Tilesets[0], whichever tileset its gid belongs to.
            float tileHeightToTileWidthScale = (float)tmxMap.Tilesets[0].TileHeight / (float)tmxMap.TileWidth;
            float tilesetTileWidth = (float)tmxMap.Tilesets[0].TileWidth / (float)tmxMap.TileWidth;
            // Corner order is bottom-left, top-left, bottom-right, top-right, which the callers'
            // UV order matches.
            vertices[0] = center;
            vertices[1] = center + new Vector3(0, tileHeightToTileWidthScale);
            vertices[2] = center + new Vector3(tilesetTileWidth, 0);
            vertices[3] = center + new Vector3(tilesetTileWidth, tileHeightToTileWidthScale);
            // The indices are offset by the vertices already in the mesh: with preVertexCount 8
            // this gives 8, 9, 10 and 10, 9, 11.
            triangles = new int[] { preVertexCount, preVertexCount + 1, preVertexCount + 2, preVertexCount + 2, preVertexCount + 1, preVertexCount + 3 };

            if (t != null)
            {
                // Each combination of the three Tiled flip flags that has at least one set is
                // handled by exactly one of the seven branches below; an unflipped tile keeps the
                // quad as built.
                if ((t.DiagonalFlip || t.HorizontalFlip || t.VerticalFlip))
                {
                    float tileHeightToTileWidthRatio =
                        (float)tmxMap.Tilesets[0].TileHeight / (float)tmxMap.Tilesets[0].TileWidth;
                    // Pivot at the middle of a one-unit-wide tile, used for the plain mirrors.
                    Vector3 xOffset = center + new Vector3(0.5f, tileHeightToTileWidthScale / 2);
                    Vector3 rotateOffset = center;
                    // Horizontal flip alone mirrors the corners left to right about the pivot.
                    if (t.HorizontalFlip && !t.VerticalFlip && !t.DiagonalFlip)
                    {
                        for (int k = 0; k < vertices.Length; k++)
                        {
                            vertices[k] = vertices[k].FlipPointHorizontally(xOffset);
                        }
                    }
                    // Vertical flip alone mirrors the corners top to bottom about the pivot.
                    if (!t.HorizontalFlip && t.VerticalFlip && !t.DiagonalFlip)
                    {
                        for (int k = 0; k < vertices.Length; k++)
                        {
                            vertices[k] = vertices[k].FlipPointVertically(xOffset);
                        }
                    }
                    // Both horizontal and vertical flips are done in one step with
                    // FlipPointDiagonally about the same pivot.
                    if (t.HorizontalFlip && t.VerticalFlip && !t.DiagonalFlip)
                    {
                        for (int k = 0; k < vertices.Length; k++)
                        {
                            vertices[k] = vertices[k].FlipPointDiagonally(xOffset);
                        }
                    }
                    // Diagonal flip alone: each corner is turned 90 degrees about the bottom-left
                    // corner, mirrored vertically about a point half a unit above it, and shifted
                    // right by the tileset's height-to-width ratio to land back over the cell.
                    if (!t.HorizontalFlip && !t.VerticalFlip && t.DiagonalFlip)
                    {
                        xOffset = center + new Vector3(0, 0.5f);
                        for (int k = 0; k < vertices.Length; k++)
                        {
                            vertices[k] = vertices[k].RotatePoint(rotateOffset, new Vector3(0, 0, 90));

                            vertices[k] = vertices[k].FlipPointVertically(xOffset) +
                                          new Vector3(tileHeightToTileWidthRatio, 0);
                        }
                    }
                    // Horizontal plus diagonal: a -90 degree turn about the bottom-left corner,
                    // then one unit up to return to the cell.
                    if (t.HorizontalFlip && !t.VerticalFlip && t.DiagonalFlip)
                    {
                        for (int k = 0; k < vertices.Length; k++)
                        {
                            vertices[k] = vertices[k].RotatePoint(rotateOffset, new Vector3(0, 0, -90)) + Vector3.up;
                        }
                    }
                    // Vertical plus diagonal: a 90 degree turn, then a shift right by the
                    // height-to-width ratio.
                    if (!t.HorizontalFlip && t.VerticalFlip && t.DiagonalFlip)
                    {
                        for (int k = 0; k < vertices.Length; k++)
                        {
                            vertices[k] = vertices[k].RotatePoint(rotateOffset, new Vector3(0, 0, 90))
                                          + new Vector3(tileHeightToTileWidthRatio, 0);
                        }
                    }
                    // All three flags: a -90 degree turn, a vertical mirror about a point half a
                    // unit below the corner, then one unit up.
                    if (t.HorizontalFlip && t.VerticalFlip && t.DiagonalFlip)
                    {
                        xOffset = center + new Vector3(0, -0.5f);
                        for (int k = 0; k < vertices.Length; k++)
                        {
                            vertices[k] = vertices[k].RotatePoint(rotateOffset, new Vector3(0, 0, -90));

                            vertices[k] = vertices[k].FlipPointVertically(xOffset) + Vector3.up;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns tile column and row into the bottom-left anchor of that tile's quad in local
        /// units, where one map tile width is one unit and rows grow downward, since Tiled's row 0
        /// is the top row.
        /// </summary>
        public static Vector3 GetTileWorldPosition(this TmxMap tmxMap, int tileX, int tileY)
        {
            // Assuming the anchor point is in the centre of the tile number (i, j)
            Vector3 pos = Vector3.zero;

            if (tmxMap.Orientation == OrientationType.Orthogonal)
            {
                float tileHeightToTileWidthScale = (float)tmxMap.Tilesets[0].TileHeight / (float)tmxMap.Tilesets[0].TileWidth;
                float mapHeightToWidthScale = (float)tmxMap.TileHeight / (float)tmxMap.TileWidth;
                // The y of 1 is always replaced just below; only x = tileX carries over.
                pos = new Vector3(tileX, 1, 0);
                // With 32 by 32 map tiles and 32 by 64 tileset tiles, row 3 gives (-4) * (32/64) *
                // 2 = -4; with square tiles row 3 gives -4 directly, so row 0's quad spans y -1 to
                // 0.
                if (tileHeightToTileWidthScale != 1)
                {
                    pos.y = ((-tileY - 1)) * ((float)tmxMap.TileHeight / (float)tmxMap.Tilesets[0].TileHeight) * tileHeightToTileWidthScale;
                }
                else
                {
                    pos.y = ((-tileY - 1)) * mapHeightToWidthScale;
                }
            }
            else if (tmxMap.Orientation == OrientationType.Isometric)
            {
                // Each column step moves half a tile right and each row step half a tile left. On
                // a 10 by 10 map with 64 by 32 tiles, tile (0,0) lands at (4.5, -0.5) and tile
                // (1,0) at (5, -0.75).
                pos = new Vector3(
                    ((tmxMap.TileWidth / 2f) * (tmxMap.Width - tileY + tileX) - tmxMap.Tilesets[0].TileWidth / 2f) / tmxMap.TileWidth,
                        -tmxMap.Height + ((tmxMap.TileHeight * (tmxMap.Height - ((tileX + tileY) / ((float)tmxMap.TileWidth / (float)tmxMap.TileHeight) / 2f))) / tmxMap.TileHeight) - ((float)tmxMap.TileHeight / (float)tmxMap.TileWidth)
                    , 0);
            }
            else if (tmxMap.Orientation == OrientationType.Staggered)
            {
                // Even rows start at their column; odd rows are shifted right by half a tile. For
                // negative rows the remainder is 0 or -1, both below 1, so all of them take the
                // even branch.
                if (tileY % 2 < 1)
                {
                    pos.x = tileX * ((float)tmxMap.TileWidth / (float)tmxMap.Tilesets[0].TileWidth);
                    // With 64 by 32 tiles in both map and tileset, row 0 gets y -0.5 and row 1
                    // gets -0.75, so each row drops a quarter unit.
                    pos.y = (-tileY - 2) * ((tmxMap.TileHeight / 2f) / (float)tmxMap.Tilesets[0].TileHeight) * ((float)tmxMap.Tilesets[0].TileHeight / (float)tmxMap.Tilesets[0].TileWidth);
                }
                else
                {
                    pos.x = tileX * ((float)tmxMap.TileWidth / (float)tmxMap.Tilesets[0].TileWidth) + ((float)tmxMap.TileWidth / (float)tmxMap.Tilesets[0].TileWidth) / 2f;
                    pos.y = (-tileY - 2) * ((tmxMap.TileHeight / 2f) / (float)tmxMap.Tilesets[0].TileHeight) * ((float)tmxMap.Tilesets[0].TileHeight / (float)tmxMap.Tilesets[0].TileWidth);
                }
            }
            // Apply the Tile Offset
            pos.x += tmxMap.Tilesets[0].TileOffset.X / (float)tmxMap.TileWidth;
            // Both offsets are divided by the map tile width, turning the first tileset's pixel
            // offset into the same units as the rest of the position.
            pos.y += tmxMap.Tilesets[0].TileOffset.Y / (float)tmxMap.TileWidth;
            return pos;
        }

    }
}
