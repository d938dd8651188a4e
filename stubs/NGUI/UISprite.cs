// Stand-in for NGUI: UIBasicSprite, UISprite, UITexture, UIAtlas, UISpriteData; names are kept, an atlas with no art answers each name with a blank sprite.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected float mFillAmount = 1f;

    public Type type { get { return mType; } set { mType = value; } }

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] string mSpriteName;
    [SerializeField] UIAtlas mAtlas;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    public UIAtlas atlas
    {
        get
        {
            // With no atlas set, this hands out one shared placeholder, made once and kept across
            // scene loads, where NGUI gives null.
            if (mAtlas == null) mAtlas = UIAtlas.placeholder;
            return mAtlas;
        }
        set { mAtlas = value; }
    }

    internal UISpriteData GetAtlasSprite() { return string.IsNullOrEmpty(mSpriteName) ? null : atlas.GetSprite(mSpriteName); }

    public override void MakePixelPerfect()
    {
        UISpriteData sp = GetAtlasSprite();
        // Only the sprite's width and height count, with no padding or pixel size as in NGUI, so a
        // blank sprite from GetSprite sets 2 by 2.
        if (sp != null && (mType == Type.Simple || mType == Type.Filled)) SetDimensions(sp.width, sp.height);
    }
}

public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    static UIAtlas mPlaceholder;

    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value ?? new List<UISpriteData>(); } }

    // The art is not here: a name the atlas does not list yet gets a blank sprite of that name.
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (var sp in mSprites)
            if (sp.name == name) return sp;
        var blank = new UISpriteData { name = name, width = 2, height = 2 };
        mSprites.Add(blank);
        return blank;
    }

    internal static UIAtlas placeholder
    {
        get
        {
            if (mPlaceholder == null)
            {
                var go = new GameObject("UIAtlas");
                DontDestroyOnLoad(go);
                mPlaceholder = go.AddComponent<UIAtlas>();
            }
            return mPlaceholder;
        }
    }
}

public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;
    [SerializeField] Shader mShader;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

    public Shader shader { get { return mShader; } set { mShader = value; } }
}
