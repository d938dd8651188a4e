/*
 * Lays out a chat message as a run of pooled text, emoji and clickable-text pieces under two child
 * containers, wrapping at a maximum line width. SetContent splits the string on angle-bracket tags
 * and hands each piece to a unit component, which reads and advances the shared cursor posX/posY,
 * total width/height and lineNum held here. Init must run before SetContent, and each SetContent
 * first clears the previous layout. In Brief mode layout stops after the first line and an
 * ellipsis is appended.
 */
using UnityEngine;
using System.Text;

public class ChatMergeTools {
    public int MaxLinWidth;
    public int LineHeight;

    public int posX;
    public int posY;
    public int width;
    public int height;

    public ChatMergeShowType showType = ChatMergeShowType.ChatMain;
    public int lineNum = 1;
    private GameObject spriteObj;
    private GameObject labelObj;
    private Transform root;
    private bool init;

    public ChatMergeTools () {
    }
    public ChatMergeTools (int maxLinWidth, int lineHeight, Transform root, ChatMergeShowType showType=ChatMergeShowType.ChatMain) {
        Init (maxLinWidth, lineHeight, root, showType);
    }
    public void Init (int maxLineWidth, int lineHeight, Transform root, ChatMergeShowType showType=ChatMergeShowType.ChatMain) {
        this.MaxLinWidth = maxLineWidth;
        this.LineHeight = lineHeight;

        this.root = root;
        this.showType = showType;

        // Init reuses existing SpriteObj and LabelObj children, so calling it again on the same
        // root does not duplicate them.
        Transform spriteNode = root.Find ("SpriteObj");
        if (spriteNode == null) {
            GameObject spriteObj = new GameObject ("SpriteObj");
            ComUtil.AttachIdentity (root, spriteObj.transform);
            this.spriteObj = spriteObj;
        }
        else {
            this.spriteObj = spriteNode.gameObject;
        }
        this.spriteObj.transform.localPosition = new Vector3 (0, 12, 0);

        Transform labelNode = root.Find ("LabelObj");
        if(labelNode == null) {
            GameObject labelObj = new GameObject("LabelObj");
            ComUtil.AttachIdentity(root, labelObj.transform);
            this.labelObj = labelObj;
        }
        else {
            this.labelObj = labelNode.gameObject;
        }

        init = true;
    }
    public void SetContent (string value) {
        Reset ();
        if (string.IsNullOrEmpty (value) || !init) {
            Debug.LogError (string.Format ("the string you set is empty--->value = {0} or not init-----init = {1}", value, init));
            return;
        }
        StringBuilder sb = new StringBuilder (value);
        // Each pass consumes a prefix: plain text up to the next '<', or one tag through the first
        // '>'. For "a>b<001>" the first pass (left 3, right 1) emits "a>b" as text, and the next
        // handles "001" as an emoji.
        while (sb.Length != 0) {
            int leftIndex = sb.ToString ().IndexOf ("<");
            int rightIndex = sb.ToString ().IndexOf (">");

            // With no '<' or no '>' left, the rest is plain text.
            if (leftIndex == -1 || rightIndex == -1) {
                CreateTextLabel (sb.ToString ());
                sb = sb.Remove (0, sb.Length);
            }
            else if (leftIndex == 0) {

                string specialStr = sb.ToString ().Substring (1, rightIndex - 1);
                HandleSpeStr (specialStr);
                sb = sb.Remove (0, rightIndex + 1);
            }
            else if (leftIndex > -1 && rightIndex > leftIndex) {

                string str = sb.ToString ().Substring (0, leftIndex);
                CreateTextLabel (str);
                sb = sb.Remove (0, leftIndex);

            }
            else {

                string str = sb.ToString ().Substring (0, leftIndex);
                CreateTextLabel (str);
                sb = sb.Remove (0, leftIndex);
            }

            // Text pieces raise lineNum when they wrap, so this stops a brief after its first
            // line.
            if (showType == ChatMergeShowType.Brief && lineNum > 1) {
                AddPointsAtEnd();
                break;
            }
        }
    }

    /// <summary>
    /// Only ChatClickText pieces under the label container are switched.
    /// </summary>
    public void SetBoxEnable (bool flag) {
        Transform node = labelObj.transform;
        int count = node.childCount;
        for (int i = count - 1; i >= 0; i--) {
            ChatMergeUnitBase view = node.GetChild (i).GetComponent<ChatMergeUnitBase> ();

            if (view is ChatClickText) {
                ChatClickText text = (view as ChatClickText);
                text.boxEnable = flag;
            }
        }
    }

    /// <summary>
    /// width sums every piece on all lines, so it is capped; 500 against a 400 limit gives 400.
    /// </summary>
    public int GetMergeWidth () {
        return Mathf.Clamp (width, 0, MaxLinWidth);
    }

    /// <summary>
    /// height counts only the lines added by wrapping, so one more LineHeight covers the first; two
    /// wraps give three lines.
    /// </summary>
    public int GetMergeHeight () {
        return height + LineHeight;
    }
    public void Clear () {
        Transform node = spriteObj.transform;

        UIUtil.ReleaseUIObj(node, false);


        node = labelObj.transform;

        UIUtil.ReleaseUIObj(node, false);
    }
    /// <summary>
    /// Returns the cursor to the origin and lineNum to 1 after dropping the old pieces.
    /// </summary>
    public void Reset () {
        Clear ();
        posX = posY = 0;
        lineNum = 1;
        width = height = 0;
    }
    /// <summary>
    /// Clones the widget's object with an identity local transform and the same name.
    /// </summary>
    private static GameObject GetAObject (UIWidget comp) {
        GameObject obj = GameObject.Instantiate<GameObject> (comp.gameObject);

        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;
        obj.name = comp.name;

        return obj;
    }

    private void CreateSprite (string value) {

        GameObject newObj = ResourceMgr.Instance.LoadObject (ChatFace.PrefabPath,ResourceMgr.PoolType.ui,LoadType.Resources);
        ComUtil.AttachIdentity (spriteObj.transform, newObj.transform);
        ChatFace chatSprite = newObj.GetComponent<ChatFace> ();
        chatSprite.Set (this, value);
    }

    private void CreateClickLabel(string value) {
        GameObject newObj = ResourceMgr.Instance.LoadObject(ChatClickText.PrefabPath,ResourceMgr.PoolType.ui,LoadType.Resources);
        ComUtil.AttachIdentity(labelObj.transform, newObj.transform);
        ChatClickText clickText = newObj.GetComponent<ChatClickText>();
        clickText.CreateText(this, value);
    }

    /// <summary>
    /// Public because a text piece calls back here to lay out the remainder of a wrapped line.
    /// </summary>
    public void CreateTextLabel (string value) {
        GameObject newObj = ResourceMgr.Instance.LoadObject (ChatText.PrefabPath,ResourceMgr.PoolType.ui,LoadType.Resources);
        ComUtil.AttachIdentity (labelObj.transform, newObj.transform);
        ChatText chatLabel = newObj.GetComponent<ChatText> ();
        chatLabel.CreateText (this, value);
    }

    /// <summary>
    /// Writes the label directly instead of through CreateText, so the cursor and width stay
    /// unchanged.
    /// </summary>
    public void AddPointsAtEnd(){
        GameObject newObj = ResourceMgr.Instance.LoadObject (ChatText.PrefabPath,ResourceMgr.PoolType.ui,LoadType.Resources);
        ComUtil.AttachIdentity (labelObj.transform, newObj.transform);
        ChatText chatLabel = newObj.GetComponent<ChatText> ();
        chatLabel.mLabel.text = "...";
        chatLabel.mLabel.pivot = UIWidget.Pivot.TopLeft;
        chatLabel.mLabel.transform.localPosition = new Vector3(posX, posY, 0);
    }

    /// <summary>
    /// Three-character values without a colon that parse as int, like "001", become emoji. Exactly
    /// two colon-separated ints, like "12:34", become clickable text. Anything else is shown as
    /// text with its brackets restored, and an empty tag is shown as "&lt;&gt;".
    /// </summary>
    private void HandleSpeStr(string value) {
        if (string.IsNullOrEmpty(value)) {
            CreateTextLabel("<>");
            return;
        }
        if (value.Length == 3 && !value.Contains(":")) {
            int specialIndex = 0;
            if (int.TryParse(value, out specialIndex)) {
                CreateSprite(value);
            }
            else {
                CreateTextLabel(string.Format("<{0}>", value));
            }
        }
        else {
            string[] strArr = value.Split(':');
            if (strArr.Length == 2) {
                int ai = 0;
                int bi = 0;
                if (int.TryParse(strArr[0], out ai) && int.TryParse(strArr[1], out bi)) {
                    CreateClickLabel(value);
                }
                else {
                    CreateTextLabel(string.Format("<{0}>", value));
                }
            }
            else {
                CreateTextLabel(string.Format("<{0}>", value));
            }

        }
    }
}
