/*
 * Full-screen window describing an inactive magic mine: localized captions, the power charged so
 * far against its maximum, the return rate and the garrison return tip. Start fills the static
 * text, while UpdateView writes the server values from a power reply that the mediator supplies.
 * Closing broadcasts PreClose so the mediator can reset its state.
 */
using SoltaTo.PB.Proto;
using SoltaTo.Map;

public class MagicMineNoActiveWindow : UIFullScreen {
    private const string no_active_lbl = "containerTop/containerInfo/containerBuild/stateLbl";
    private const string build_title_lbl = "containerTop/containerInfo/containerBuild/bgSpr/lbl";

    private const string power_into_desc_lbl = "containerTop/containerInfo/containerPowerInto/titleLbl";
    private const string power_into_val_lbl = "containerTop/containerInfo/containerPowerInto/valLbl";

    private const string return_rate_desc_lbl = "containerTop/containerInfo/containerReturnRate/titleLbl";
    private const string return_rate_val_lbl = "containerTop/containerInfo/containerReturnRate/valLbl";

    private const string garrison_tip_lbl = "containerTop/containerTip/lbl";
    private const string power_into_tip = "lbl";

    private const string back_btn = "containerTop/backBtn";
    private const string close_btn = "containerTop/closeBtn";

    private const string name_lbl = "containerTop/nameLbl";

    protected override void OnInit() {
        Trans.Init(new string[] {
            power_into_desc_lbl,
            power_into_val_lbl,
            return_rate_desc_lbl,
            return_rate_val_lbl,
        });

        InitEvent();
    }

    void InitEvent() {
        Trans[back_btn].onClick = OnBackBtnClick;
        Trans[close_btn].onClick = OnCloseBtnClick;
    }

    void Start() {
        InitView();
    }

    void InitView() {
        InitTitle();

        Trans[name_lbl].text = UIUtil.XLAT("UnionMine");

        Trans[power_into_desc_lbl].text = UIUtil.XLAT("HasCharged");
        Trans[return_rate_desc_lbl].text = UIUtil.XLAT("ReturnRate");

        Trans[power_into_tip].text = UIUtil.XLAT("PowerIntoTip");

        Trans[no_active_lbl].text = UIUtil.XLAT("NotActivation");

        Trans[build_title_lbl].text = UIUtil.XLAT("FunctionalityBuilding");

        // The garrison rate comes from MagicMineDataMgr, is scaled by tenThousand and is formatted
        // as a colored percent.
        float fReturnRate = Singleton<MagicMineDataMgr>.Instance.GarrisionReturnRate / DefaultConstantsValue.tenThousand;
        Trans[garrison_tip_lbl].text = string.Format(UIUtil.XLAT("GarrisonTip"), GetBBCode(fReturnRate));

    }

    string GetBBCode(float fReturnRate) {
        return string.Format("[30D78B]{0:P}[-]", fReturnRate);
    }

    void InitTitle() {
        var tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
        // With no clicked tile, the title lookup is logged and skipped, but the other captions are
        // still set.
        if (tileData == null) {
            Debuger.LogError("MagicMineNoActiveWindow InitTitle() tileData is null!");
            return;
        }

        var entity = Singleton<MapEntityMgr>.Instance.GetUnionBuildingEntity(tileData.ServerID);
        var unionName = entity.EntityVO.PlayerInfo.union_name;

    }

    public void UpdateView(ReadMagicPowerResp data) {

        // Example: num 300 and max 1000 give "300/" followed by 1000 inside the color tag.
        Trans[power_into_val_lbl].text = data.power.num + "/" + "[30D78B]" + data.power.max + "[-]";

        // The server's return_rate uses the same tenThousand scale as the garrison rate.
        float fReturnRate = data.return_rate / DefaultConstantsValue.tenThousand;
        Trans[return_rate_val_lbl].text = string.Format(UIUtil.XLAT("ReturnTip"), GetBBCode(fReturnRate));

    }

    public override void OnPreClose() {
        // The base close logic runs first, then PreClose reaches the mediator, which clears
        // IsShowNoActive.
        base.OnPreClose();
        Broadcast(PreClose);
    }
}
