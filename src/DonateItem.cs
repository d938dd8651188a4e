/*
 * Drives one donation slot inside the union donate popup. It starts as a gray placeholder with
 * "???" labels and a hidden icon. Draw fills it from a DonateInfo and remembers the slot index. A
 * click either sends a tech donate request for the tech id held by UnionDonateMediator, or, if
 * donation is not allowed yet, posts a cooldown-clear notification with the seconds left. Reset
 * returns the slot to the placeholder state.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class DonateItem : UIBase
{
    private const string donateBtnLab = "donateBtn/donateBtnLab";
    private const string donateBtn = "donateBtn";
    private const string resSpr = "donateBtn/resSpr";
    private const string selfScoreLab = "selfScoreLab";
    private const string gainLab = "gainLab";
    private const string unionScoreLab = "unionScoreLab";
    /// <summary>
    /// Slot position given to Draw and sent with the donate request; Reset sets it back to 0.
    /// </summary>
    private int donateIndex;
    protected override void OnInit()
    {
        Trans.Init(donateBtnLab,donateBtn,resSpr,selfScoreLab,gainLab,unionScoreLab);
        InitEvent();
        Trans[gainLab].text = UIUtil.XLAT("Buy");
        FitDefault();
    }

    /// <summary>
    /// Placeholder look used at init and by Reset, so a slot that gets no DonateInfo shows gray
    /// with no item icon.
    /// </summary>
    private void FitDefault()
    {
        UIUtil.SetBtnGray(Trans[donateBtn], true);
        Trans[donateBtnLab].text = "???";
        Trans[selfScoreLab].text = "???";
        Trans[unionScoreLab].text = "???";
        Trans[resSpr].activeSelf = false;
    }

    void InitEvent()
    {
        Trans[donateBtn].onClick = OnDonate;
    }

    void OnDonate()
    {
        var canDonate = Singleton<UnionDataMgr>.Instance.TechDataMgr.CanDonate;
        if (canDonate)
        {
            var techId = BaseMediator<UnionDonateMediator, UnionDonatePopup>.Instance.CtrlTechId;
            BaseProxy<UnionProxy>.Instance.SendUnionTechDonateReq(techId, donateIndex);
        }
        else
        {
            // Seconds until the donate cooldown ends, e.g. end 1000 and server time 940 give 60;
            // once the end has passed this is zero or negative.
            int dt = Singleton<UnionDataMgr>.Instance.TechDataMgr.DonateEndTime - Singleton<TimeDataMgr>.Instance.ServerTime;
            AppFacade.Instance.SendNotification("gold_clear_donate_cd", dt);
        }
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void Draw(DonateInfo info,int index)
    {
        donateIndex = index;

        Trans[resSpr].activeSelf = true;
        UIUtil.SetBtnGray(Trans[donateBtn],false);
        ItemBase itembase = new ItemBase(info.ItemID, ItemType.propItem);
        Trans[resSpr].spriteName = itembase.Icon;
        var has = itembase.GetBagCount();
        var need = info.Count;
        string donateNum = string.Empty;
        // The required amount is white when the bag holds enough and red otherwise, e.g. 5 owned
        // against 10 needed shows red.
        if (has >= need)
        {
            donateNum = string.Format("[ffffff]{0}[-]", DataUtil.NumberFormat(need));
        }
        else
        {
            donateNum = string.Format("[ff0000]{0}[-]", DataUtil.NumberFormat(need));
        }
        Trans[donateBtnLab].text = donateNum;
        Trans[selfScoreLab].text = info.Self_score.ToString();
        Trans[unionScoreLab].text = info.Union_score.ToString();
    }

    public void Reset()
    {
        donateIndex = 0;
        FitDefault();
    }
}
