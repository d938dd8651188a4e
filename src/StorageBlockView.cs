/*
 * One slot of the storage grid, showing an item's icon, quality frame, count, value text, and new
 * and worn badges. InitBlock sets the slot number, data and clickability, then UpdateItemBase
 * redraws the visuals; a null item hides the whole slot. When clickable, a click highlights the
 * slot, notifies listeners and passes this view to StorageItemDetailWindow, which reads its data.
 */
using UnityEngine;
using System;

public class StorageBlockView : UIBase {

    /// <summary>
    /// Overall slot number, set from InitBlock's realIndex; InventoryLoopItem numbers slots from 0.
    /// </summary>
    public int Index;
    private bool canClick;

    public const string CountBg    = "CountBg";
    public const string CountLab   = CountBg + "/CountLab"; 
    public const string Quality    = "Quality";
    public const string NewArrive  = "newArrive";
    public const string HighLightSpr = "HighLightSpr";
    public const string Icon       = "Icon";
    public const string ValueBg    = "ValueBg";

    //装备已穿戴
    public const string Equipping  = "Equipping";

    public BoxCollider box;

    public  Transform effectBind = null;

    /// <summary>
    /// itemId is 0 when the block is empty; serId is updated only for non-null data and otherwise
    /// keeps its previous value.
    /// </summary>
    public int itemId = 0;
    public int serId = 0;

    /// <summary>
    /// Loads the shared block prefab from the UI pool and shows the given prop id as a
    /// non-clickable slot numbered 1.
    /// </summary>
    public static StorageBlockView GetBlockItem(int propId){
        UnityEngine.GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Common/BlockItem", ResourceMgr.PoolType.ui, LoadType.Resources);
        StorageBlockView view = obj.GetComponent<StorageBlockView>();
        view.InitBlock(new ItemBase(propId, ItemType.propItem), false, 1, false);

        return view;
    }

    public ItemBase data {
        get;
        private set;
    }

    public bool PressState {
        get;
        set;
    }

    protected override void OnInit(){

        Trans.Init(new string[] {

            Icon,
            Quality,
            NewArrive,
            CountBg,
            ValueBg,

            HighLightSpr,
            Equipping
        });

        this.box = this.transform.GetComponent<BoxCollider> ();
        this.effectBind = this.transform.Find ("HighLightSpr/effectBind");
        Trans[HighLightSpr].activeSelf = false;
        
        this.AddEvent();
    }

    /// <summary>
    /// Example: with ColNum 5, Index 12 gives row 12/5+1 = 3, the same 1-based row that
    /// InventoryLoopItem used.
    /// </summary>
    public int RowIndex{
        get{
            int perNum = Singleton<EquipUtl>.Instance.ColNum;
            return this.Index / perNum + 1;
        }
    }

    /// <summary>
    /// Example: Index 12 gives column 12 % 5 = 2.
    /// </summary>
    public int ColIndex{
        get{
            int perNum = 5;
            return this.Index % perNum;
        }
    }

    /// <summary>
    /// Passing _canClick false disables the collider and removes the click handler; true enables
    /// the collider and attaches the click handler.
    /// </summary>
    public void InitBlock(ItemBase itemBase, bool isCircle = false, int realIndex = 1, bool _canClick = false){
        this.Index = realIndex;
        this.data  = itemBase;
        this.canClick = _canClick;

        // The collider and the click handler are switched together with canClick.
        this.box.enabled = _canClick;
        if (!_canClick){
            this.RemoveEvent ();
        } else {
            this.AddEvent ();
        }

        Trans[HighLightSpr].activeSelf = false;
        // data must already be assigned here, because UpdateItemBase reads this.data for the new
        // badge.
        this.UpdateItemBase(itemBase, isCircle);
        if (itemBase != null){

            // The worn badge shows when the data manager reports an active equipment with this
            // server id.
            if(Singleton<EquipDataMgr>.Instance.GetActiveEquipBySvrID(itemBase.SerId) != null){
                Trans[Equipping].gameObject.SetActive(true);
            } else {
                Trans[Equipping].gameObject.SetActive(false);
            }

            this.serId = this.data.SerId;
        }
    }

    private void SetEquipingQuality(int quality) {
        this.Trans[Quality].sprite.spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName(quality);
    }

    /// <summary>
    /// Zero or negative counts hide the count background; the string overload always shows it.
    /// </summary>
    public void SetCount(int count){
        if (count > 0){
            Trans[CountBg].activeSelf = true;
            Trans[CountLab].label.text = count.ToString ();
        } else {
            Trans[CountBg].activeSelf = false;
        }
        
    }

    public void SetCount(string text){
        Trans[CountBg].activeSelf = true;
        Trans[CountLab].label.text = text;
    }

    public void OnReleasePress(){
        this.PressState = false;
        Trans[HighLightSpr].activeSelf = this.PressState;
    }

    private void AddEvent(){
        Trans.Root.onClick = this.OnCkick;
    }

    private void RemoveEvent(){
        Trans.Root.onClick = null;
    }

    /// <summary>
    /// canClick is checked again because OnInit attaches the handler through AddEvent before
    /// InitBlock decides clickability.
    /// </summary>
    private void OnCkick(){
        if (!this.canClick){ return;}

        if (this.data != null ){
            Trans[HighLightSpr].activeSelf = true;
            // This slot's highlight is turned on first, and the view passes itself with the
            // notification.
            AppFacade.Instance.SendNotification<StorageBlockView>("UPDATE_STOREHOUSE_HIGHLIGHTS", this);

            // The popup loads asynchronously; if the callback receives null it logs the error and
            // stops, and otherwise hands this view to InitData.
            Singleton<UIMgr>.Instance.PushUIAsync<StorageItemDetailWindow>("Prefabs/UI/Panel/Equipment/StorageItemDetailWindow Panel", delegate(StorageItemDetailWindow obj) {
                if (null == obj)
                {
                    Debuger.LogError("Open StorageItemDetailWindowPanel failed!");
                    return;
                }
                obj.InitData(this);
            }, UIMgr.Layer.UI);
        }
    }

    private void UpdateItemBase(ItemBase itemBase, bool isCircle) {
        this.itemId = itemBase == null ? 0 : itemBase.Id;

        if (itemBase == null) {
            Trans.Root.activeSelf = false;
        } else {
            Trans.Root.activeSelf = true;

            Trans[Icon].activeSelf = true;
            // Falls back to "item_default" when the icon's atlas has no sprite with the item's
            // icon name.
            Trans[Icon].sprite.spriteName = Trans[Icon].sprite.atlas.GetSprite(itemBase.Icon) == null ? "item_default" : itemBase.Icon;

            Trans[Quality].activeSelf = true;
            Trans[Quality].sprite.spriteName = DataUtil.GetPropQualityName(itemBase.CfgData.Quality,isCircle);

            
            // Same rule as SetCount(int): only positive counts are shown.
            if (itemBase.Count > 0) {
                Trans[CountBg].activeSelf = true;
                Trans[CountLab].label.text = itemBase.Count.ToString();

            } else {
                Trans[CountBg].activeSelf = false;
            }


            if(!string.IsNullOrEmpty(itemBase.CfgData.ArtFont)) {
                Trans[ValueBg].activeSelf = true;
                Trans[ValueBg].label.text = itemBase.CfgData.ArtFont;
            } else {
                Trans[ValueBg].activeSelf = false;
            }

            // Whether the new badge shows is asked of the equipment data manager by server id, for
            // every item type.
            bool newArrive = Singleton<EquipDataMgr>.Instance.FetchNewArrive (this.data.SerId);
            Trans[NewArrive].gameObject.SetActive(newArrive);
        }
    }


    public void UpdateEquipingIcon()
    {
        if (this.data == null)
        {
            return;
        }

        if (Singleton<EquipDataMgr>.Instance.GetActiveEquipBySvrID(this.data.SerId) != null){
            Trans[Equipping].gameObject.SetActive(true);
        } else {
            Trans[Equipping].gameObject.SetActive(false);
        }
    }
}
