/*
 * Item tip panel that attaches to a bag cell. RefreshView takes the cell's item, layers the panel
 * by row, slides its arrow to the cell's column and labels the use button by item Type. Pressing
 * the button goes through ProcessByType, which maps type and subtype ranges to app notifications,
 * a global buff request, or the compose window for a recipe that uses this item. The data field
 * carries the item from RefreshView to the click and is cleared on close, so a later click does
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class BagItemTips2 : UIBase
{
    private const string arrow = "arrow";
    private const string itemName = "di/itemName";
    private const string desc = "di/desc";
    private const string useBtn = "di/useBtn";

    ItemBase data;
    private Vector3 leftPos = Vector3.zero;//arrow 朝向左边的坐标位置
    private UIWidget wrapWidget;

    protected override void OnInit()
    {
        Trans.Init(arrow, itemName, desc, useBtn);
        InitEvent();
        // This is captured once from the prefab and is the arrow position for column 0;
        // SetArrowPos offsets from it.
        leftPos = Trans[arrow].transform.localPosition;
        wrapWidget = transform.GetComponent<UIWidget>();
    }

    public override void OnPreClose()
    {
        data = null;
    }

    #region Event
    private void InitEvent()
    {
        Trans[useBtn].onClick = UseBtnClick;
    }

    private void UseBtnClick()
    {
        if (data == null) return;
        ProcessByType(data);
    }

    #endregion

    public void RefreshView(BlockView block)
    {
        this.data = block.data;
        // An empty cell leaves the panel showing its previous content.
        if (data == null) return;

        int rowIndex = block.RowIndex;
        int colIndex = block.ColIndex;

        transform.SetSiblingIndex(rowIndex);//防止背包中重叠处被遮盖
        SetArrowPos(colIndex);
        Trans[itemName].text = UIUtil.GetBoldBBCodeString(data.displayName);
        Trans[desc].text = data.displayDescribe;
        //道具类型【1使用2合成3出售4功能】
        UITransform ud = Trans[useBtn];
        // Uses the same Type mapping as BagItemTips; types outside 1 to 4 leave the button as it
        // was.
        if (data.CfgData.Type == 1 || data.CfgData.Type == 4)
        {
            Trans[useBtn].label.text = UIUtil.XLAT("Use", true, true);
            Trans[useBtn].activeSelf = true;
        }
        else if (data.CfgData.Type == 2)
        {
            Trans[useBtn].label.text = UIUtil.XLAT("Compound", true, true);
            Trans[useBtn].activeSelf = true;
        }
        else if (data.CfgData.Type == 3)
        {
            //这四种类型没有功能
            Trans[useBtn].activeSelf = false;
        }

    }

    public void SetArrowPos(int colIndex)
    {
        Vector3 v3 = leftPos;
        int offsetPixel = 142;
        // Each column moves the arrow 142 px right of column 0, e.g. column 3 gives leftPos.x +
        // 426.
        v3.x += colIndex * offsetPixel;
        Trans[arrow].transform.localPosition = v3;
    }

    /// <summary>
    /// Local y minus widget height, e.g. y 100 and height 300 give -200; this is the lower edge
    /// only when the widget's pivot is on its top.
    /// </summary>
    public float BottomY
    {
        get
        {
            Vector3 pos = this.transform.localPosition;
            int widgetHeight = wrapWidget.height;
            return pos.y - widgetHeight;
        }
    }


    private void ProcessByType(ItemBase curData)
    {
        int type = curData.CfgData.Type;
        int subtypes = curData.CfgData.Subtypes;
        switch (type)
        {
            case 1:
                // Subtypes 1100–1199 and 1300–1399 open the use window with the item id and 0, and
                // 1200–1299 are buff items; other type 1 subtypes do nothing.
                if (subtypes >= 1100 && subtypes < 1200)
                {
                    AppFacade.Instance.SendNotification("ShowBagUseItemWindow", curData.Id, 0);
                }
                else if (subtypes >= 1200 && subtypes < 1300)
                {
                    HandleBuff(curData);
                }else if (subtypes >= 1300 && subtypes < 1400)
                {
                    AppFacade.Instance.SendNotification("ShowBagUseItemWindow", curData.Id, 0);
                }
                break;
            case 2:
                HandleCompose(curData);
                break;
            case 3:
                break;
            case 4:
                // For 4002 and 4001 the lord flag picks between two notifications, and 4005 and
                // 4006 send one each; other subtypes do nothing.
                if (subtypes == 4002)
                {
                    if (Singleton<LordDataCenter>.Instance.isLordChangeName)
                    {
                        AppFacade.Instance.SendNotification("click_change_name_btn");
                    }
                    else
                    {
                        AppFacade.Instance.SendNotification("show_change_name_win");
                    }
                }
                else if (subtypes == 4001)
                {
                    if (Singleton<LordDataCenter>.Instance.isLordChangeIcon)
                    {
                        AppFacade.Instance.SendNotification("click_change_icon_btn");
                    }
                    else
                    {
                        AppFacade.Instance.SendNotification("show_change_icon_win");
                    }
                }
                else if (subtypes == 4005)
                {
                    AppFacade.Instance.SendNotification("MessageMapRandMoveCity");
                }else if (subtypes == 4006)
                {
                    AppFacade.Instance.SendNotification("ShowLionChangeName");
                }
                break;
        }
    }

    
    private void HandleBuff(ItemBase itembase)
    {
        // Looks up the buff by the item's configured buff name; an unknown name sends nothing.
        string buffCfgName = itembase.CfgData.GetBuff;
        BuffPB buffValue = TableDataMgr.GetTable<BuffTable>().GetDataByName(buffCfgName);
        if (buffValue != null)
        {
            int type = buffValue.Type;

            // Only the active buff of the same type is checked. If there is none, or it has the
            // same subtype, the use request goes straight out. A different subtype first asks for
            // confirmation, and the request is sent only on confirm.
            GlobalBuff tempBuff = Singleton<GlobalBuffMgr>.Instance.GetCurBuffByType(type);
            if (tempBuff == null)
            {
                Singleton<BagMgr>.Instance.mProxy.SendUseGlobalBuffItemReq(itembase.Id);
            }else
            {
                if (tempBuff.cfgTable.Subtypes == buffValue.Subtypes)
                {
                    Singleton<BagMgr>.Instance.mProxy.SendUseGlobalBuffItemReq(itembase.Id);
                }else
                {
                    string tx = LocalizationMgr.GetLanguage("GainClash");

                    // The GainClash text is filled with the active buff's localized name first,
                    // then this item's display name.
                    tx = string.Format(tx, LocalizationMgr.GetLanguage(tempBuff.cfgTable.Name), itembase.displayName);
                    MsgBoxBase msg = Singleton<UIMgr>.Instance.MsgBox(tx,MSGTIPId.kUnknAddProp,string.Empty,string.Empty);
                    msg.OnConfirm(()=> {
                        Singleton<BagMgr>.Instance.mProxy.SendUseGlobalBuffItemReq(itembase.Id);
                    });
                }
            }
        }
    }

    private void HandleCompose(ItemBase itembase)
    {
        ItemPB itemPB = itembase.CfgData;
        List<ItemPB> allItempPBList = TableDataMgr.GetTable<ItemTable>().GetAllData();
        // Scans the whole item table for rows with a non-empty compose list and takes the first
        // row whose list contains this item's ID; that row is the item to compose, not this one.
        ItemPB composeItemPB = (allItempPBList.Where(x => ((x != null) && (x.ComNeed != null) && (x.ComNeed.Items != null) && (x.ComNeed.Items.Count > 0)))
            .FirstOrDefault(item => item.ComNeed.Items.Any(needItem => needItem.ItemID == itemPB.ID)));
        // No recipe uses this item, so nothing opens.
        if (composeItemPB == null) return;
        AppFacade.Instance.SendNotification("ShowBagComposeItemWindow", composeItemPB.ID);
    }
}
