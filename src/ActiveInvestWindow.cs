/*
 * Popup for activating a magic mine building, whose child widgets are looked up by path through
 * Trans. The power-into button is only broadcast as msg_power_into for the mediator to handle,
 * while the activate button sends the activate request itself and pops the window. Start fills the
 * fixed texts, including a title from MagicMineDataMgr.BuildData, so that data must be set before
 * the window starts. The public Update methods are called by the mediator and read item count and
 * panel state from the same manager.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class ActiveInvestWindow : UIPopup
{
    #region prop
    private const string title_lbl = "titleBgSpr/titleLbl";
    private const string build_spr = "buildSpr";
    private const string desc_lbl = "descLbl";
    private const string gain_lbl = "gainLbl";
    private const string progress_lbl = "containerProgressDesc/lbl";
    private const string activate_btn = "activateBtn";
    private const string activate_btn_lbl = "activateBtn/lbl";
    private const string activate_lbl = "activateLbl";
    private const string has_lbl = "hasLbl";
    private const string progress = "progress";
    private const string container_progress_desc = "containerProgressDesc";
    private const string full_power_lbl = "fullPowerLbl";
    private const string active_tip_lbl = "activeTipLbl";
    private const string power_into_btn = "powerIntoBtn";
    private const string power_into_btn_lbl = "powerIntoBtn/lbl";
    #endregion

    public const string msg_power_into = "msg_power_into";

    protected override void OnInit()
    {
        Trans.Init(title_lbl, build_spr,
                    desc_lbl, gain_lbl,
                    progress_lbl, has_lbl,
                    activate_btn, activate_btn_lbl,
                    progress, container_progress_desc,
                    full_power_lbl, active_tip_lbl,
                    activate_lbl, power_into_btn,
                    power_into_btn_lbl);

        InitEvent();
    }

    //close win
    public override void OnPreClose()
    {
        base.OnPreClose();
        // Broadcasting PreClose after the base handling lets the mediator lower its show flag and
        // drop its listeners.
        Broadcast(PreClose);
    }

	void Start()
	{
		InitView();
	}


    void InitEvent()
    {
        Trans[power_into_btn].onClick = () => { Broadcast(msg_power_into); };

        Trans[activate_btn].onClick = () =>
        {
            // The request is sent before the window pops itself, and no reply is awaited here.
            BaseProxy<SoltaTo.Map.MapUnionProxy>.Instance.SendActivateFundReq();
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        };
    }

    private void InitView()
    {
        Trans[activate_lbl].text = UIUtil.XLAT("NotActivation");
        Trans[desc_lbl].text = UIUtil.XLAT("PowerIntoActivateTip");
        Trans[full_power_lbl].text = UIUtil.XLAT("ActiveMagicMineTip");
        Trans[active_tip_lbl].text = UIUtil.XLAT("ActiveTimeTip");
        Trans[power_into_btn_lbl].text = UIUtil.XLAT("PowerInto");
        Trans[activate_btn_lbl].text = UIUtil.XLAT("Button28");
        Trans[title_lbl].text = UIUtil.XLAT(Singleton<MagicMineDataMgr>.Instance.BuildData.Name);
    }

    //显示年收益率
    public void UpdateGainLbl(int returnRate)
    {
        // Scales returnRate down by DefaultConstantsValue.tenThousand before it is formatted as a
        // percentage.
        float value = returnRate / DefaultConstantsValue.tenThousand;
        Trans[gain_lbl].text = string.Format(UIUtil.XLAT("ActivateReturnTip"), GetBBCode(value));
    }

    private string GetBBCode(float fReturn)
    {
        // The "P" format multiplies by 100 and adds a percent sign, and the text is wrapped in a
        // color tag closed by "[-]".
        return string.Format("[30D78B]{0:P}[-]", fReturn);
    }

    //进度条显示 powerInto 动力注入进度
    public void UpdateProgressView(Proportion proportion)
    {
        // For num 3 and max 10 the label reads 3 followed by the slash and 10 inside the color
        // tag, and the bar is set to 0.3. The float cast keeps the division from truncating to 0.
        Trans[progress_lbl].text = proportion.num + "[30D78B]/" + proportion.max + "[-]";
        Trans[progress].progressBarValue = (float)proportion.num / proportion.max;
    }

    //显示持有道具数量
    public void UpdateItemLbl()
    {
        int ItemCount = Singleton<MagicMineDataMgr>.Instance.PowerIntoItemCount;
        Trans[has_lbl].text = string.Format(UIUtil.XLAT("OwnAmt"), ItemCount);
    }

    //显示建筑底图Icon
    public void UpdateBuildSpr()
    {
        Trans[build_spr].spriteName = Singleton<MagicMineDataMgr>.Instance.BuildData.Icon;
    }

    //按钮灰色  动力注入 / 激活魔法矿井 控制状态
    public void UpdateView()
    {
        // PowerInto shows the power-into button and owned count and hides the activate button and
        // tips; any other state shows the reverse.
        if(Singleton<MagicMineDataMgr>.Instance.ActivatePanelState == SoltaTo.Map.ActiveInvestState.PowerInto)
        {
            Trans[power_into_btn].activeSelf = true;
            Trans[activate_btn].activeSelf = false;
            int ItemCount = Singleton<MagicMineDataMgr>.Instance.PowerIntoItemCount;

            if(ItemCount == 0)
            {
                Trans[activate_btn].button.isEnabled = false;
            }
            Trans[has_lbl].activeSelf = true;

            Trans[full_power_lbl].activeSelf = false;
            Trans[active_tip_lbl].activeSelf = false;
        }
        else
        {
            Trans[power_into_btn].activeSelf = false;
            Trans[activate_btn].activeSelf = true;
            Trans[has_lbl].activeSelf = false;

            Trans[full_power_lbl].activeSelf = true;
            Trans[active_tip_lbl].activeSelf = true;
        }
    }
}
