/*
 * Picks a flag from a looping horizontal scroll of flag sprites and broadcasts the chosen sprite
 * name under OnConfirm. The wrap content names each recycled item from its real index, and
 * centering an item copies its sprite to the large preview and records its number. The left and
 * right buttons shift the stored scroll target by one item width and spring the panel there. Every
 * frame, Update scales each item by its horizontal distance from the panel center, so the centered
 * flag is largest.
 */
using UnityEngine;

public class UnionSetFlagPopup : UIPopup
{
    const string curFlag = "curFlag";
    const string leftBtn = "leftBtn";
    const string rightBtn = "rightBtn";
    const string confirmBtn = "confirmBtn";
    const string cancelBtn = "cancelBtn";

    const string scrollView = "scrollBg/scrollView";
    const string itemPrefab = "scrollBg/scrollView/item";
    const string grid = "scrollBg/scrollView/grid";

    public const string OnConfirm = "OnConfirm";

    const float minScale = 0.2f;
    const float maxScale = 0.6f;
    /// <summary>
    /// Width of one step for the left and right buttons.
    /// </summary>
    const float itemOffset = 180f;

    /// <summary>
    /// Flag number parsed from the centered sprite's suffix, cycled within 1 to flagCount by the
    /// arrow buttons.
    /// </summary>
    int curIndex = 0;

    SpringPanel _springPanel;
    UICenterOnChild _centerOnChild;
    UIWrapContent _wraper;

    /// <summary>
    /// Spring target copied from the panel on each centering, so arrow steps start from the last
    /// settled spot.
    /// </summary>
    Vector3 curPos;

    int flagCount = 4;

    bool useUpdate = true;

    protected override void OnInit()
    {
        Trans.Init(new string[] { curFlag, leftBtn, rightBtn, confirmBtn, cancelBtn,
            scrollView,itemPrefab,grid});

        _springPanel = ComUtil.GetSafeComponent<SpringPanel>(Trans[scrollView].gameObject);
        _centerOnChild = ComUtil.GetSafeComponent<UICenterOnChild>(Trans[grid].gameObject);
        _wraper = ComUtil.GetSafeComponent<UIWrapContent>(Trans[grid].gameObject);
        InitEvent();
    }

    void Start()
    {
        Trans[confirmBtn].text = UIUtil.XLAT("Confirm", true, true);
        Trans[cancelBtn].text = UIUtil.XLAT("Cancle", true, true);
    }

    void OnDragFinished(GameObject go)
    {
        curPos = _springPanel.target;
        string spriteName = go.GetComponent<UISprite>().spriteName;
        Trans[curFlag].sprite.spriteName = spriteName;
        // Reads only the last character of the sprite name, which holds while suffixes stay single
        // digits, as flagCount 4 keeps them.
        curIndex = int.Parse(spriteName.Substring(spriteName.Length - 1, 1));
    }

    void InitEvent()
    {
        Trans[scrollView].scrollView.onStoppedMoving = OnStopMove;
        _centerOnChild.onCenter = OnDragFinished;
        _wraper.onInitializeItem = OnUpdateItem;
        Trans[cancelBtn].onClick = () => 
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        };
        Trans[confirmBtn].onClick = () => 
        {
            Broadcast(OnConfirm, Trans[curFlag].sprite.spriteName);
        };

        Trans[leftBtn].onClick = OnLeft;
        Trans[rightBtn].onClick = OnRight;
    }

    void OnStopMove()
    {

    }

    void Update()
    {
        if (!useUpdate)
            return;

        var panel = Trans[scrollView].panel;
        Vector3[] wc = panel.worldCorners;

        for(int i = 0;i<wc.Length;i++)
        {
            Vector3 v = wc[i];
            v = Trans[grid].transform.InverseTransformPoint(v);
            wc[i] = v;
        }

        // NGUI lists worldCorners as bottom-left, top-left, top-right, bottom-right, so the
        // midpoint of 0 and 2 is the panel center, here in grid-local space.
        Vector3 center = Vector3.Lerp(wc[0], wc[2], 0.5f);

        for (int i = 0; i < Trans[grid].transform.childCount; i++)
        {
            Transform child = Trans[grid].transform.GetChild(i);
            float distance = child.transform.localPosition.x - center.x;
            distance = Mathf.Abs(distance);
            // scale = 0.6 - 0.0016 * distance: 0 gives 0.6, 125 gives 0.4 and 250 gives 0.2. It is
            // not clamped, so items beyond 250 shrink below minScale.
            float scale = (minScale - maxScale) / 250 * distance + maxScale;
            float curScale = child.transform.localScale.x;
            // Skips writes when the change is under 0.001, to avoid resetting the scale every
            // frame.
            if (Mathf.Abs(curScale - scale) < 0.001f)
                continue;
            child.transform.localScale = Vector3.one * scale;
        }
    }

    void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        UISprite sp = go.GetComponent<UISprite>();
        // C# % keeps the sign, so negative real indices need the loop. For example, -5 % 4 = -1,
        // which becomes 3 and then suffix 4; indices 0 to 3 map to suffixes 1 to 4.
        int spIndex = realIndex % flagCount;
        while (spIndex < 0)
            spIndex += flagCount;

        sp.spriteName = "TY_QiZhi0" + (spIndex + 1);
    }

    void OnLeft()
    {
        curPos.x += itemOffset;
        curIndex--;
        // Wraps below 1: from 1 it drops to 0 and becomes flagCount (4).
        curIndex = curIndex == 0 ? flagCount : curIndex;
        Trans[curFlag].sprite.spriteName = "TY_QiZhi0" + curIndex;
        // The third argument is the spring strength used to animate toward curPos.
        SpringPanel.Begin(Trans[scrollView].gameObject, curPos, 8);
    }

    void OnRight()
    {
        curPos.x -= itemOffset;
        curIndex++;
        // Wraps above flagCount: 4 steps to 5 and becomes 1.
        curIndex = curIndex == flagCount + 1 ? 1 :curIndex;
        Trans[curFlag].sprite.spriteName = "TY_QiZhi0" + curIndex;
        SpringPanel.Begin(Trans[scrollView].gameObject, curPos, 8);
    }

    public override void OnPreClose()
    {
        this.Broadcast(PreClose);
    }

    /// <summary>
    /// An empty override that doesn't call the base, so mask clicks do nothing; the cancel button
    /// is this class's close path.
    /// </summary>
    protected override void OnMaskClick()
    {
    }
}
