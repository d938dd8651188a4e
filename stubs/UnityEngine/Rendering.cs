// Stand-in for the Unity engine: renderers, meshes, materials, shaders, textures, sprites and text meshes; they hold the values set and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds whatever code sets on renderers, meshes, materials, sprites and text meshes, and draws
    /// nothing; a renderer's material getter copies the shared material on first read, as Unity
    /// does.
    /// </summary>
    public class Shader : Object
    {
        // Shaders are art: any name gives a placeholder of that name.
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        private Material() { }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            mainTexture = source.mainTexture;
            mainTextureScale = source.mainTextureScale;
            mainTextureOffset = source.mainTextureOffset;
            renderQueue = source.renderQueue;
            foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public Vector2 mainTextureOffset { get; set; }
        public int renderQueue { get; set; } = 2000;

        public void SetColor(string name, Color value) { colors[name] = value; }

        internal static Material Blank() { return new Material(); }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        /// <summary>
        /// Always equals rect here, whereas Unity gives the sprite's area within its texture, which
        /// differs for packed sprites.
        /// </summary>
        public Rect textureRect { get { return rect; } }
        public Texture2D texture { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot };
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector3[] normals { get; set; } = new Vector3[0];

        public void MarkDynamic() { }
        /// <summary>
        /// Empty here, so no bounds are computed, unlike Unity, which recomputes the mesh bounds
        /// from its vertices.
        /// </summary>
        public void RecalculateBounds() { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class Renderer : Component
    {
        private Material[] shared = new Material[0];
        private bool instanced;

        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        // The first read makes this renderer its own copy of the shared material, so that changes stay on it.
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    if (shared.Length == 0) shared = new[] { Material.Blank() };
                    else shared[0] = new Material(shared[0]);
                    instanced = true;
                }
                return shared[0];
            }
            set
            {
                sharedMaterial = value;
                instanced = true;
            }
        }
        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set
            {
                if (shared.Length == 0) shared = new Material[1];
                shared[0] = value;
                instanced = false;
            }
        }
        public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])(value ?? new Material[0]).Clone(); instanced = false; } }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        // Renderers stand for prefab art, so they start with a blank sprite.
        public Sprite sprite { get; set; } = new Sprite();
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] positions = new Vector3[0];

        public float startWidth { get; set; } = 1f;
        public int positionCount
        {
            get { return positions.Length; }
            set { System.Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }
}
