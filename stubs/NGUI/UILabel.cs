// Stand-in for NGUI: UILabel, a widget that keeps its text and font settings (nothing is drawn).
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline, Outline8 }
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;

    public Font trueTypeFont;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            if (overflowMethod == Overflow.ResizeFreely || overflowMethod == Overflow.ResizeHeight) FitText();
        }
    }

    public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); } }

    // Hands this label's settings to NGUIText, for measuring and wrapping.
    public void UpdateNGUIText()
    {
        NGUIText.fontSize = mFontSize;
        NGUIText.finalSize = mFontSize;
        NGUIText.dynamicFont = trueTypeFont;
        NGUIText.regionWidth = overflowMethod == Overflow.ResizeFreely ? 1000000 : mWidth;
        NGUIText.regionHeight = overflowMethod == Overflow.ResizeFreely || overflowMethod == Overflow.ResizeHeight ? 1000000 : mHeight;
        // The line limit is fixed at 0, which NGUIText treats as unlimited, and encoding is always
        // on. NGUI's UILabel passes its own maxLineCount and encoding setting here.
        NGUIText.maxLines = 0;
        NGUIText.encoding = true;
        NGUIText.Update(false);
    }

    void FitText()
    {
        UpdateNGUIText();
        string wrapped;
        NGUIText.WrapText(mText, out wrapped, false, false, false);
        Vector2 size = NGUIText.CalculatePrintedSize(wrapped);
        if (overflowMethod == Overflow.ResizeFreely) mWidth = Mathf.Max(2, Mathf.CeilToInt(size.x));
        mHeight = Mathf.Max(2, Mathf.CeilToInt(size.y));
    }
}
