/*
 * Shows one personal gift row built from its table entry, and on the open button records whether
 * the gift is opened anonymously, then notifies listeners with the gift ID. InitItem fills GiftID
 * and the labels. OnInit wires the button.
 */
using UnityEngine;
using SoltaTo.PB.Table;

/// <summary>
/// 公会礼包个人item
/// </summary>
class PersonalGiftItem : UIBase
{
    const string giftNameLbl = "giftNameLbl";
    const string giftSpr = "giftBG/giftSpr";
    const string giftGoldLbl = "giftGoldLbl";
    const string giftGoldNumLbl = "giftGoldNumLbl";
    const string openBtn = "openBtn";
    const string openLbl = "openBtn/Label";

    public int GiftID { get; set; }

    protected override void OnInit()
    {
        Trans.Init(giftNameLbl, giftSpr, giftGoldLbl, giftGoldNumLbl, openBtn);
        Trans[openBtn].onClick = () =>
        {
            OnOpenBtnClick();
        };
    }

    public void InitItem(UnionGiftPB giftItem)
    {
        GiftID = giftItem.ID;
        Trans[giftNameLbl].text = UIUtil.XLAT(giftItem.GiftName, true);
        Trans[giftGoldLbl].text = UIUtil.XLAT("Money") + giftItem.Gold;
        Trans[giftGoldNumLbl].text = UIUtil.XLAT("PeopleNum") + giftItem.Num;
        Trans[openLbl].text = UIUtil.XLAT("Open", true);
    }

    private void OnOpenBtnClick()
    {
        // The toggle is reached by going three parents up and finding a child named
        // "anonymityToggle". Both branches send the same notification and differ only in the flag
        // stored in UnionGiftDataCenter, which is written before the notification goes out.
        if (this.transform.parent.parent.parent.transform.Find("anonymityToggle").GetComponent<UIToggle>().value == false)
        {
            Singleton<UnionGiftDataCenter>.Instance.SetAnonymityState(GiftID, false);
            AppFacade.Instance.SendNotification("click_open_personal_gift", GiftID);
        }
        else
        {
            Singleton<UnionGiftDataCenter>.Instance.SetAnonymityState(GiftID, true);
            AppFacade.Instance.SendNotification("click_open_personal_gift", GiftID);
        }
    }
}
