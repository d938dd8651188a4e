/*
 * Shows one day of the sign-in calendar: its day label, up to four reward icons, and a claim
 * button whose state depends on how many days have been drawn. Pressing the button asks
 * GiftBagProxy to draw the sign-in gift.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class SignInDayItem : UIBase
{
    const string dayLbl = "daySpr/dayLbl";

    const string getBtn = "getBtn";
    const string getLbl = "getBtn/getLbl";

    const string Grid = "GridItem";
    const string iconFrameSpr = "GridItem/iconFrameSpr"; 
    const string iconFrameSpr1= "GridItem/iconFrameSpr1"; 
    const string iconFrameSpr2= "GridItem/iconFrameSpr2"; 
    const string iconFrameSpr3= "GridItem/iconFrameSpr3"; 


    SignInGiftPB SignInfo;

    /// <summary>
    /// Filled in OnInit from the four fixed icon frame paths, so the array order matches the reward
    /// index.
    /// </summary>
    UITransform[] iconFrameSprs = new UITransform[4];

    protected override void OnInit()
    {
        Trans.Init(new string[] {dayLbl, getBtn, getLbl, Grid, 
            iconFrameSpr,
            iconFrameSpr1,
            iconFrameSpr2,
            iconFrameSpr3
        });

            iconFrameSprs[0] = Trans[iconFrameSpr];
            iconFrameSprs[1] = Trans[iconFrameSpr1];
            iconFrameSprs[2] = Trans[iconFrameSpr2];
            iconFrameSprs[3] = Trans[iconFrameSpr3];
        Trans[getBtn].onClick = OnGetBtn;
    }

    #region ViewInteface
    public void UpdateView(int index)
    {
        // index is zero-based, while table ids and day numbers start at 1.
        SignInfo = TableDataMgr.GetTable<SignInGiftTable>().GetDataById(index + 1);
        AwakeView(index+1);
        if (SignInfo != null)
        {
            Trans[dayLbl].text = UIUtil.XLAT(SignInfo.Day, true, true);
        }
    }
    void AwakeView(int index)
    {
        // With drawNum 3 and isDraw 0, days 1 to 3 show as received, day 4 is claimable and days 5
        // onward are grey. With isDraw 1, day 4 is grey as well.
        if (index <= Singleton<GiftBagDataMgr>.Instance.signIngift.drawNum)
        {
            GrayBtn();
        }
        else if (index == Singleton<GiftBagDataMgr>.Instance.signIngift.drawNum + 1 && Singleton<GiftBagDataMgr>.Instance.signIngift.isDraw!=1)
        {
            RevealGetBtn();
        }
        else
        {
            GrayGetBtn();
        }
        for (int i = 0; i < 4; i++)
        {
            // The button state is already set before this check. A missing table row leaves the
            // icon frames as they were.
            if (SignInfo == null)
            {
                return;
            }
            // Rewards beyond four are not shown, and unused frames are hidden.
            if (i < SignInfo.Gift.Kv.Count)
            {
                iconFrameSprs[i].activeSelf = true;
                var item = SignInfo.Gift.Kv[i];
                iconFrameSprs[i].GetComponent<OnLineAwardItem>().UpdateView(item);
            }
            else
            {
                iconFrameSprs[i].activeSelf = false;
            }
        }
    }
    void RevealGetBtn()
    {
        Trans[getLbl].label.text = UIUtil.XLAT("Receive", true);//领取
        UIUtil.SetButtonGray(Trans[getBtn], false);
    }
    void GrayGetBtn()
    {
        Trans[getLbl].label.text = UIUtil.XLAT("Receive", false);//领取
        UIUtil.SetButtonGray(Trans[getBtn], true);
    }
    void GrayBtn()
    {
        // Only the received state disables the button itself. The other states just change its
        // grey look and label.
        Trans[getBtn].button.isEnabled = false;
        Trans[getLbl].label.text = UIUtil.XLAT("HasBeenReceived", false);//已领取
        UIUtil.SetButtonGray(Trans[getBtn], true);
    }
    #endregion ViewInteface

    void OnGetBtn()
    {
        // No day is passed, so every item's button sends the same draw request.
        BaseProxy<GiftBagProxy>.Instance.SendSignInGiftDrawReq();
    }
}
