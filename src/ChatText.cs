/*
 * Text piece of the chat layout: it wraps its string to the space left on the line, shows the
 * first line at the layout cursor and advances the cursor. It then starts a new line and passes
 * the rest, with any open BBCode tag, back to the layout tools. In Brief mode it stops after
 * counting the extra line.
 */
using UnityEngine;

public class ChatText : ChatMergeUnitBase {
    public static string PrefabPath = "Prefabs/UI/Chat/chatTextLabel";

    public UILabel mLabel;
    protected int _fontSize = 22;
    /// <summary>
    /// A value set before Awake is stored and applied there; after Awake the setter also updates
    /// the label.
    /// </summary>
    public int FontSize {
        get {
            return _fontSize;
        }
        set {
            _fontSize = value;
            if(mLabel != null) {
                mLabel.fontSize = value;
            }
        }
    }

    protected virtual void Awake(){
        mLabel = GetComponent<UILabel>();
        mLabel.fontSize = FontSize;
    }

    /// <summary>
    /// Returns the text after the shown line and its newline, with newlines removed; for
    /// "hello\nworld" and "hello" that is "world", and when nothing follows it is empty.
    /// </summary>
    protected virtual string _Set (string sbstr, string text) {
        mLabel.transform.localPosition = new Vector3 (merge.posX, merge.posY, 0);
        FormatSet(text);
        unitWidth = mLabel.width;
        unitHeight = mLabel.height;

        merge.posX += unitWidth;
        merge.width += unitWidth;

        if (text.Length + 1 < sbstr.Length) {
            sbstr = sbstr.Substring (text.Length + 1);
        }
        else {
            sbstr = string.Empty;
        }
        sbstr = sbstr.Replace ("\n", string.Empty);

        return sbstr;
    }

    protected virtual void FormatSet(string text) {
        mLabel.text = text;
    }

    protected override void SetMerge (ChatMergeTools _merge) {
        base.SetMerge (_merge);
        mLabel.color = Color.white;
    }
    public virtual void CreateText (ChatMergeTools _merge, string value) {
        SetMerge (_merge);

        string str = value;
        str = GetWrapText (str);

        int indOf = str.IndexOf ("\n");
        string sbstr = string.Empty;
        string bbStr = string.Empty;

        if (indOf != -1) {
            sbstr = str.Substring (0, indOf);
            bbStr = GetBBCodeString (sbstr);
        }
        else {
            sbstr = str;
        }

        // An empty first line, as from empty input or wrapped text that begins with a newline,
        // releases the piece back to the pool.
        if (string.IsNullOrEmpty (sbstr)) {
            Debug.LogError ("!!!!!!!!!!!!字符串为空!!!!!!!!!!!!!!!!!!!!");
            ReleaseSelf();
            return;
        }

        str = _Set (str, sbstr);

        if (str.Length > 0) {
            merge.lineNum++;

            if (merge.showType == ChatMergeShowType.Brief) {
                return;
            }

            // The rest is laid out by a new piece at the start of the next line, so it wraps
            // against the full width.
            merge.posX = 0;
            merge.posY -= merge.LineHeight;
            merge.height += merge.LineHeight;
            merge.CreateTextLabel (bbStr + str);
        }
    }
    /// <summary>
    /// Drops everything through the last "[-]", then keeps the span from the first '[' to the last
    /// ']'; "x[-][b]ab" gives "[b]".
    /// </summary>
    protected string GetBBCodeString (string s) {
        int a = s.LastIndexOf ("[-]");
        if (a != -1) {
            s = s.Substring (a + 3);
        }

        int indOf = s.IndexOf ("[");
        int lastInd = s.LastIndexOf ("]");
        string bb = string.Empty;
        if (indOf != -1 && lastInd != -1 && indOf < lastInd) {
            bb = s.Substring (indOf, lastInd - indOf + 1);
        }

        return bb;
    }

    protected string GetWrapText (string value) {
        if (merge == null) {
            Debuger.LogError ("why?");
            return value;
        }
        string str = string.Empty;

        // NGUIText holds shared static settings, so each is set before WrapText; with MaxLinWidth
        // 400 and posX 150 the region is 250 wide.
        NGUIText.fontSize = mLabel.fontSize;
        NGUIText.finalSize = mLabel.fontSize;
        NGUIText.dynamicFont = mLabel.trueTypeFont;

        // At this point we should know the requested size of the region we're trying to fit the text into
        NGUIText.regionWidth = merge.MaxLinWidth - merge.posX;
        NGUIText.maxLines = 1000000;
        NGUIText.regionHeight = 1000000;

        NGUIText.encoding = false;
        NGUIText.useSymbols = false;

        NGUIText.WrapText (value, out str, false, false, false);

        return str;
    }
}
