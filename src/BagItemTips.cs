/*
 * Item tooltip popup that shows an item's block, localized name and description, and labels its
 * third button by the item's configured Type. The button only broadcasts its own name, so the
 * action is left to whoever listens. Closing the popup broadcasts PreClose.
 */
using UnityEngine;
using System;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class BagItemTips : UIPopup
{
    //弹出自己是在该item所有数据
    private BlockView block;

    public const string propName = "bg/propName";
    public const string desLabel = "bg/desLabel";
    const string staticLabel = "bg/staticLabel";
    public const string funcBtn_1 = "bg/funcBtn_1"; 
    public const string funcBtn_2 = "bg/funcBtn_2";
    public const string funcBtn_3 = "bg/funcBtn_3";

    protected override void OnInit()
    {
        //预制件
        Trans.Init(propName, desLabel, funcBtn_1, funcBtn_2, funcBtn_3);

        // The block is found directly instead of through Trans, and RefreshView refuses to draw
        // without it.
        block = transform.Find("bg/BlockItem").GetComponent<BlockView>();
        InitEvent();
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    private void InitEvent()
    {
        Trans[funcBtn_3].onClick = () =>
        {
            Broadcast(funcBtn_3);
        };

        Trans[staticLabel].text = UIUtil.XLAT("SureToUse");
    }

    public void RefreshView(ItemBase data)
    {
        if (block == null)
        {
            Debuger.LogError("预制件  BagItemTips error");
            return;
        }
        block.InitBlock(data, false);
        string language = data.CfgData.Name;
        Trans[propName].text = LocalizationMgr.GetLanguage(language);
        language = data.CfgData.Txt;
        Trans[desLabel].text =  LocalizationMgr.GetLanguage(language);

        //道具类型【1使用2合成3出售4功能】
        UITransform ud = Trans[funcBtn_3]; 
        // Types 1 and 4 share the Use label; any type outside 1 to 4 leaves the buttons as the
        // previous call left them.
        if (data.CfgData.Type == 1 || data.CfgData.Type == 4)
        {
            Trans[funcBtn_3].label.text = UIUtil.XLAT("Use", true, true);
            Trans[funcBtn_3].activeSelf = true;
        }
        else if (data.CfgData.Type == 2)
        {
            Trans[funcBtn_3].label.text = UIUtil.XLAT("Compound", true, true);
            Trans[funcBtn_3].activeSelf = true;
        }
        else if (data.CfgData.Type == 3)
        {
            //这两种类型没有功能
            Trans[funcBtn_1].activeSelf = false;
            Trans[funcBtn_3].activeSelf = false;
        }
    }
}
