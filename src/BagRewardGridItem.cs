/*
 * One row of the reward list, loaded from PrefabPath by BagRewardItemWindow and drawn from a
 * reward's item id and count.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class BagRewardGridItem : MonoBehaviour
{
    public static string PrefabPath = "Prefabs/UI/Panel/Bag/BagRewardGridItem";

    public BlockView mblock;
    public UILabel propName;
    public UILabel propNum;
    public UIDragScrollView dgsc;

    void Awake()
    {
        // Child lookups happen in Awake, so Draw works only after the object has awoken.
        mblock = transform.Find("BlockItem").GetComponent<BlockView>();
        propName = transform.Find("propName").GetComponent<UILabel>();
        propNum = transform.Find("propNum").GetComponent<UILabel>();
        dgsc = GetComponent<UIDragScrollView>();
    }

    public void Draw(ItemsField item)
    {
        // Rows come from a UI pool and are attached to a grid before Draw runs, so the drag-scroll
        // link is refreshed first.
        dgsc.ReFind();
        ItemBase itembase = new ItemBase(item.item_id, ItemType.propItem);
        mblock.InitBlock(itembase, false);
        propName.text = itembase.displayName;
        propNum.text = item.count.ToString();
    }

}
