/*
 * Displays one item slot: icon, quality frame, count badge, value text and a press highlight.
 * InitBlock stores the item and slot index, either enables clicking or drops the click handler,
 * then draws the slot from the item data. A click on a clickable slot that has data turns on the
 * highlight and sends a "BagBlockClick" notification carrying the slot. OnReleasePress turns the
 * highlight off again. GetBlockItem returns a non-clickable slot for a prop id, taken from the UI
 * pool.
 */
using UnityEngine;
using System;

/// <summary>
/// 道具格子
/// </summary>
public class BlockView : FindNoder {
    public int Index;
    private bool canClick;

    //binding begin--------
    public const string CountBg = "CountBg";
    public const string CountLab = "CountBg/CountLab";
    public const string Quality = "Quality";
    public const string HighLightSpr = "HighLightSpr";
    public const string Icon = "Icon";
    public const string ValueBg = "ValueBg";
    //binding end----------

    public BoxCollider box;
    public Transform effectBind;
    public int itemId;

    /// <summary>
    /// Loads the shared BlockItem prefab from the UI pool and fills it for the prop id with
    /// isCircle false, index 1 and clicking disabled.
    /// </summary>
    public static BlockView GetBlockItem(int propId) {
        GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Common/BlockItem", ResourceMgr.PoolType.ui, LoadType.Resources);
        BlockView block = obj.GetComponent<BlockView>();
        block.InitBlock(new ItemBase(propId, ItemType.propItem), false, 1, false);
        return block;
    }

    public ItemBase data { get; private set; }

    public bool PressState { get; set; }

    protected override void OnInit() {
        Trans.Init(new string[] {
            Icon,
            Quality,
            CountBg,
            ValueBg,
            HighLightSpr,
        });
        box = transform.GetComponent<BoxCollider>();
        effectBind = transform.Find("HighLightSpr/effectBind");
        Trans[HighLightSpr].activeSelf = false;
        AddEvent();
    }

    /// <summary>
    /// Index is zero-based within rows of five: Index 7 gives row 2, column 2, and Index 4 gives
    /// row 1, column 4.
    /// </summary>
    public int RowIndex {
        get {
            int countPerLine = 5;
            return Index / countPerLine + 1;
        }
    }

    public int ColIndex {
        get {
            int countPerLine = 5;
            return Index % countPerLine;
        }
    }

    /// <summary>
    /// The collider follows canClick, so unclickable slots get no touch input. RemoveEvent clears
    /// the handler, and only OnInit sets it.
    /// </summary>
    public void InitBlock(ItemBase itemBase, bool isCircle = false, int realIndex = 1, bool _canClick = false) {
        Index = realIndex;
        data = itemBase;
        canClick = _canClick;
        box.enabled = canClick;
        if (!canClick) {
            RemoveEvent();
        }
        Trans[HighLightSpr].activeSelf = false;
        UpdateItemBase(itemBase, isCircle);
    }

    /// <summary>
    /// Hides the badge for zero or negative counts; the string overload always shows it.
    /// </summary>
    public void SetCount(int count) {
        if (count > 0) {
            Trans[CountBg].activeSelf = true;
            Trans[CountLab].label.text = DataUtil.NumberFormat(count);
        } else {
            Trans[CountBg].activeSelf = false;
        }
    }

    public void SetCount(string text) {
        Trans[CountBg].activeSelf = true;
        Trans[CountLab].label.text = text;
    }

    public void OnReleasePress() {
        PressState = false;
        Trans[HighLightSpr].activeSelf = PressState;
    }

    private void AddEvent() {
        Trans.Root.onClick = OnCkick;
    }

    private void RemoveEvent() {
        Trans.Root.onClick = null;
    }

    /// <summary>
    /// Ignores clicks on non-clickable or empty slots; the highlight stays on until OnReleasePress.
    /// </summary>
    private void OnCkick() {
        if (!canClick) {
            return;
        }
        if (data != null) {
            Trans[HighLightSpr].activeSelf = true;
            AppFacade.Instance.SendNotification("BagBlockClick", this);
        }
    }

    private void UpdateItemBase(ItemBase itemBase, bool isCircle) {
        // A null item gives itemId 0 and hides the whole slot.
        itemId = itemBase == null ? 0 : itemBase.Id;
        if (itemBase == null) {
            Trans.Root.activeSelf = false;
        } else {
            Trans.Root.activeSelf = true;

            Trans[Icon].activeSelf = true;
            // Falls back to "item_default" when the atlas has no sprite for the item's icon.
            Trans[Icon].sprite.spriteName = Trans[Icon].sprite.atlas.GetSprite(itemBase.Icon) == null ? "item_default" : itemBase.Icon;

            Trans[Quality].activeSelf = true;
            Trans[Quality].sprite.spriteName = DataUtil.GetPropQualityName(itemBase.CfgData.Quality, isCircle);

            if (itemBase.Count > 0) {
                Trans[CountBg].activeSelf = true;
                Trans[CountLab].label.text = UIUtil.GetBoldBBCodeString(DataUtil.NumberFormat(itemBase.Count));
            } else {
                Trans[CountBg].activeSelf = false;
            }

            // The value badge appears only when the config has ArtFont text, which is shown in
            // bold.
            if (!string.IsNullOrEmpty(itemBase.CfgData.ArtFont)) {
                Trans[ValueBg].activeSelf = true;
                Trans[ValueBg].label.text = UIUtil.GetBoldBBCodeString(itemBase.CfgData.ArtFont);
            } else {
                Trans[ValueBg].activeSelf = false;
            }
        }
    }
}
