/*
 * Popup that shows the details of one storage slot and lets the player wear or take off equipment.
 * InitData stores the slot view and fills the window from its data. Upper and lower info, looked
 * up by configuration id, decide the layout: equipment when the level is not -1, material
 * otherwise. The wear and take-off buttons close the popup and send their request through the
 * equipment proxy using the slot's server id.
 */
using UnityEngine;

public class StorageItemDetailWindow : UIPopup {

    private const string Title    = "Top/Title";
    private const string Lvl      = "Top/lvl";
    private const string Icon     = "Top/Icon";
    private const string Quality  = Icon   + "/quality";
    private const string On       = Icon   + "/on";
    private const string Number   = "Top/number";

    private const string DetailTitle  = "Middle/Title";
    private const string DetailDescs  = "Middle/Descs";
    private const string DetailNumbers  = "Middle/Numbers";

    private const string BtnWear      = "Bottom/BtnWear";
    private const string BtnWearLabel = "Bottom/BtnWear/Label";
    private const string BtnUnWear    = "Bottom/BtnUnWear";
    private const string BtnUnwearLabel = "Bottom/BtnUnWear/Label";

    /// <summary>
    /// Slot view passed to InitData; every later step reads its data, so InitData must run before
    /// the buttons are used.
    /// </summary>
    StorageBlockView sbv;
    /// <summary>
    /// Kept for ClickWear, which compares its required level with the player's.
    /// </summary>
    EquipDataMgr.UpperInfo up;
    EquipDataMgr.LowerInfo low;

    protected override void OnInit(){
        this.Trans.Init(new string[] {
            Title,
            Lvl,
            Icon,
            Quality,
            On,
            Number,
            DetailTitle,
            DetailDescs,
            DetailNumbers,
            BtnWear,
            BtnWearLabel,
            BtnUnWear,
            BtnUnwearLabel
        });

        this.InitEvent();
    }

    public void InitData(StorageBlockView parm){
        this.sbv = parm;
        this.UpdateView ();
    }

    private void InitEvent(){
        Trans[BtnWear].onClick   = this.ClickWear;
        Trans[BtnUnWear].onClick = this.ClickUnload;
    }

    private void UpdateView(){

        // The configuration id is used for both lookups; if either returns null, the error is
        // logged and the view is left unfilled.
        int cfgID = this.sbv.data.CfgData.ID;
        this.up = Singleton<EquipDataMgr>.Instance.GetUpperInfoBySvrId(cfgID);
        if (up == null){
            Debuger.LogError("EnableAsEquip failed to GetUpperInfoBySvrId: " + this.sbv.data.CfgData.ID);
            return;
        }

        this.low = Singleton<EquipDataMgr>.Instance.GetLowerInfoBySvrId(cfgID);
        if (low == null){
            Debuger.LogError("EnableAsEquip failed to GetLowerInfoBySvrId: " + this.sbv.data.CfgData.ID);
            return;
        }


        // An equipment level of -1 marks a material, which gets the material layout below.
        bool isEquipment = up.equipLvl == -1 ? false : true;
        if (isEquipment){
            Trans[Title].text = this.sbv.data.displayName;
            Trans[Lvl].text   = Singleton<EquipUtl>.Instance.GetLevelString(up.equipLvl);
            Trans[Icon].spriteName = this.sbv.data.Icon;

            this.SetEquipingQuality(up.equipQuality);

            // Worn means the data manager has an active equipment with this item's server id; this
            // decides which of the two buttons shows.
            bool on   = Singleton<EquipDataMgr>.Instance.GetActiveEquipBySvrID(this.sbv.data.SerId) == null? false: true;
            Trans[On].gameObject.SetActive(on);                                                       
            Trans[Number].text = string.Empty;

                
            Trans[DetailTitle].text   = UIUtil.XLAT("Attribute Increase");
            Trans[DetailDescs].text   = this.low.attributeDescs;
            Trans[DetailNumbers].text = this.low.attributeNumbers;

            Trans[BtnWear].gameObject.SetActive(true);
            // Only one of Wear and Unload is visible at a time.
            if (!on){
                Trans[BtnWear].gameObject.SetActive(true);
                Trans[BtnUnWear].gameObject.SetActive(false);

                Trans[BtnWearLabel].text  = UIUtil.XLAT("Wear");
            } else {
                Trans[BtnWear].gameObject.SetActive(false);
                Trans[BtnUnWear].gameObject.SetActive(true);

                Trans[BtnUnwearLabel].text = UIUtil.XLAT("Unload");
            }

        } else {
            // Material layout: the level label becomes a translated tag, the number label shows
            // the owned count, and the description replaces the attributes.
            Trans[Title].text = this.sbv.data.displayName;
            Trans[Lvl].text   = string.Format("({0})", UIUtil.XLAT("Materials"));
            Trans[Icon].spriteName = this.sbv.data.Icon;

            Trans[On].gameObject.SetActive(false);
            Trans[Number].text = string.Format("{0}:{1}", UIUtil.XLAT("Own"), this.sbv.data.Count);

                
            Trans[DetailTitle].text   = UIUtil.XLAT("Instruction");
            Trans[DetailDescs].text   = this.sbv.data.displayDescribe;
            Trans[DetailNumbers].text = string.Empty;

            // Both Wear and Take off are hidden for materials.
            Trans[BtnWear].gameObject.SetActive(false);
            Trans[BtnUnWear].gameObject.SetActive(false);

            // Only the quality frame is set for materials; the title color is not changed here.
            Trans[Quality].sprite.spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName(this.sbv.data.CfgData.Quality);
        }            
    }

    /// <summary>
    /// Sets the frame sprite and the title color from the same quality value.
    /// </summary>
    private void SetEquipingQuality(int quality) {
        Color co = Singleton<EquipUtl>.Instance.GetQualityColor(quality);

        Trans[Quality].sprite.spriteName = Singleton<EquipUtl>.Instance.GetQualitySpriteName(quality);
        Trans[Title].color = co;
    }

    private void ClickWear(){
        // The popup closes before the level check, so a level that is too low leaves only the
        // toast on screen.
        Singleton<UIMgr>.Instance.PopUI(this);
        // Example: a player at level 9 with equipLvl 10 gets the toast, and no request is sent.
        if (Singleton<UserDataMgr>.Instance.Level < this.up.equipLvl){
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("GradeNoEnough"));
            return;
        }

        BaseProxy<EquipProxy>.Instance.SendEquipWearReq(this.sbv.data.SerId);
    }

    private void ClickUnload(){
        // Unlike ClickWear, no level check runs before the take-off request for this server id.
        Singleton<UIMgr>.Instance.PopUI(this);
        BaseProxy<EquipProxy>.Instance.SendEquipTakeOffReq(this.sbv.data.SerId);
    }
}
