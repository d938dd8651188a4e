// Stand-in for the TiledSharp library: a small reader of Tiled TMX map files (XML), with the members the map code calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace TiledSharp
{
    /// <summary>
    /// TiledSharp's TmxMap has no TileRects, Parent, LayerGameObjects, DefaultMaterial or
    /// MapTexture, and it also reads object groups, image layers and properties, which are skipped
    /// here.
    /// </summary>
    public class TmxMap
    {
        public OrientationType Orientation { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int TileWidth { get; private set; }
        public int TileHeight { get; private set; }
        public List<TmxTileset> Tilesets { get; private set; }
        public List<TmxLayer> Layers { get; private set; }

        /// <summary>
        /// The TileRects of all tilesets.
        /// </summary>
        public Dictionary<int, Rect> TileRects { get; private set; }

        /// <summary>
        /// Set by the scene that shows the map: the parent of the layer objects and the objects made.
        /// </summary>
        public GameObject Parent { get; set; }
        public List<GameObject> LayerGameObjects { get; set; }

        /// <summary>
        /// Set by the scene that shows the map: one material and one texture for each tileset.
        /// </summary>
        public List<Material> DefaultMaterial { get; set; }
        public List<Texture> MapTexture { get; set; }

        public TmxMap(string filename)
        {
            XElement map = XDocument.Load(filename).Element("map");
            string dir = Path.GetDirectoryName(Path.GetFullPath(filename));
            OrientationType orientation;
            Orientation = Enum.TryParse((string)map.Attribute("orientation"), true, out orientation) ? orientation : OrientationType.Unknown;
            Width = (int)map.Attribute("width");
            Height = (int)map.Attribute("height");
            TileWidth = (int)map.Attribute("tilewidth");
            TileHeight = (int)map.Attribute("tileheight");
            Tilesets = map.Elements("tileset").Select(e => new TmxTileset(e, dir)).ToList();
            Layers = map.Elements("layer").Select(e => new TmxLayer(e)).ToList();
            TileRects = new Dictionary<int, Rect>();
            foreach (TmxTileset tileset in Tilesets)
                foreach (KeyValuePair<int, Rect> rect in tileset.TileRects)
                    TileRects[rect.Key] = rect.Value;
        }
    }

    public class TmxTileset : ITmxElement
    {
        public string Name { get; private set; }
        public int FirstGid { get; private set; }
        public int TileWidth { get; private set; }
        public int TileHeight { get; private set; }
        public TmxImage Image { get; private set; }
        public TmxTileOffset TileOffset { get; private set; }

        /// <summary>
        /// Pixel rect of each gid's tile in the tileset image, y counted up from the image's bottom
        /// edge as texture coordinates are.
        /// </summary>
        public Dictionary<int, Rect> TileRects { get; private set; }

        public TmxTileset(XElement e, string dir)
        {
            FirstGid = (int?)e.Attribute("firstgid") ?? 1;
            string source = (string)e.Attribute("source");
            // An external tileset (.tsx) lies at a path relative to the map file.
            if (source != null)
                e = XDocument.Load(Path.Combine(dir, source)).Element("tileset");
            Name = (string)e.Attribute("name");
            TileWidth = (int)e.Attribute("tilewidth");
            TileHeight = (int)e.Attribute("tileheight");
            XElement image = e.Element("image");
            if (image != null)
                Image = new TmxImage(image);
            XElement offset = e.Element("tileoffset");
            TileOffset = offset == null ? new TmxTileOffset(0, 0) : new TmxTileOffset((int)offset.Attribute("x"), (int)offset.Attribute("y"));
            TileRects = new Dictionary<int, Rect>();
            if (Image == null || Image.Width == null || Image.Height == null)
                return;
            int spacing = (int?)e.Attribute("spacing") ?? 0;
            int margin = (int?)e.Attribute("margin") ?? 0;
            // TiledSharp has no TileRects. Here a 64-pixel-wide image of 16-pixel tiles with
            // spacing 2 and margin 1 gives (64 - 2 + 2) / 18 = 3 columns, so gid FirstGid + 4 lies
            // at column 1, row 1, with x = 1 + 18 = 19.
            int columns = (Image.Width.Value - 2 * margin + spacing) / (TileWidth + spacing);
            int rows = (Image.Height.Value - 2 * margin + spacing) / (TileHeight + spacing);
            for (int i = 0; i < columns * rows; i++)
            {
                int x = margin + i % columns * (TileWidth + spacing);
                int top = margin + i / columns * (TileHeight + spacing);
                TileRects[FirstGid + i] = new Rect(x, Image.Height.Value - top - TileHeight, TileWidth, TileHeight);
            }
        }
    }

    /// <summary>
    /// TiledSharp's TmxImage also reads the Source path; only the size is read here.
    /// </summary>
    public class TmxImage
    {
        public int? Width { get; private set; }
        public int? Height { get; private set; }

        public TmxImage(XElement e)
        {
            Width = (int?)e.Attribute("width");
            Height = (int?)e.Attribute("height");
        }
    }

    public class TmxTileOffset
    {
        public int X { get; private set; }
        public int Y { get; private set; }

        public TmxTileOffset(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public class TmxLayer : ITmxElement
    {
        public string Name { get; private set; }

        /// <summary>
        /// One tile per cell, row by row; an empty cell has Gid 0.
        /// </summary>
        public List<TmxLayerTile> Tiles { get; private set; }

        public TmxLayer(XElement e)
        {
            Name = (string)e.Attribute("name");
            Tiles = ReadGids(e.Element("data")).Select(gid => new TmxLayerTile(gid)).ToList();
        }

        static IEnumerable<uint> ReadGids(XElement data)
        {
            string encoding = (string)data.Attribute("encoding");
            if (encoding == "csv")
                return data.Value.Split(new[] { ',', '\n', '\r', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(uint.Parse).ToList();
            if (encoding == "base64")
            {
                Stream stream = new MemoryStream(Convert.FromBase64String(data.Value.Trim()));
                string compression = (string)data.Attribute("compression");
                if (compression == "gzip")
                    stream = new GZipStream(stream, CompressionMode.Decompress);
                else if (compression == "zlib")
                    stream = new ZLibStream(stream, CompressionMode.Decompress);
                var bytes = new MemoryStream();
                stream.CopyTo(bytes);
                byte[] b = bytes.ToArray();
                var gids = new List<uint>(b.Length / 4);
                for (int i = 0; i + 3 < b.Length; i += 4)
                    gids.Add(BitConverter.ToUInt32(b, i));
                return gids;
            }
            return data.Elements("tile").Select(t => (uint?)t.Attribute("gid") ?? 0).ToList();
        }
    }

    /// <summary>
    /// TiledSharp's tile also holds its cell's X and Y. Here the cell follows from the tile's index
    /// in Tiles: the column is index % map Width and the row is index / Width.
    /// </summary>
    public class TmxLayerTile
    {
        const uint FlippedHorizontally = 0x80000000;
        const uint FlippedVertically = 0x40000000;
        const uint FlippedDiagonally = 0x20000000;

        public int Gid { get; private set; }
        public bool HorizontalFlip { get; private set; }
        public bool VerticalFlip { get; private set; }
        public bool DiagonalFlip { get; private set; }

        public TmxLayerTile(uint id)
        {
            HorizontalFlip = (id & FlippedHorizontally) != 0;
            VerticalFlip = (id & FlippedVertically) != 0;
            DiagonalFlip = (id & FlippedDiagonally) != 0;
            Gid = (int)(id & ~(FlippedHorizontally | FlippedVertically | FlippedDiagonally));
        }
    }
}
