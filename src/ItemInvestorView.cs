/*
 * Renders one row of the investor list: the owner's name, avatar and short-formatted total
 * invested, plus an arrow button that is shown only on the local player's own row. Init binds the
 * handles and wires the button once. Refresh can be called again to reuse the row for another
 * investor, and it resets the arrow to closed each time. Clicking the arrow toggles a flag,
 * broadcasts a global show or hide event for the detail panel and rotates the arrow to match.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class ItemInvestorView : UnityEngine.MonoBehaviour {

    private const string player_avatar_spr = "avatarSpr";
    private const string name_lbl = "nameLbl";
    private const string invest_lbl = "investedLbl";
    private const string detail_btn = "arrowBtn";

    private UITransContainer Trans;

    /// <summary>
    /// Whether the detail panel is open as this row sees it. Refresh resets it to false along with
    /// the arrow rotation.
    /// </summary>
    private bool bShowDetail = false;

    private int playerID;

    

    public void Init(InvestorInfo investorInfo) {
        InitTrans();

        Refresh(investorInfo);
    }

    public void Refresh(InvestorInfo investorInfo) {

        // playerID must be stored before the sibling and button checks, since both test it against
        // the local player.
        playerID = investorInfo.owner.id;

        InitSiblingIndex();

        InitView(investorInfo);

        InitDetailBtnState();

        bShowDetail = false;
        Trans[detail_btn].transform.localRotation = UnityEngine.Quaternion.Euler(0, 0, 0);
    }

    void InitDetailBtnState() {
        if (!Singleton<MagicMineDataMgr>.Instance.IsSelf(playerID)) {
            Trans[detail_btn].activeSelf = false;
        } else {
            Trans[detail_btn].activeSelf = true;
        }
    }

    void InitSiblingIndex() {
        if (Singleton<MagicMineDataMgr>.Instance.IsSelf(playerID)) {
            // Moves the local player's row to the top of the list.
            base.transform.SetAsFirstSibling();
        }
    }

    public void InitTrans() {
        Trans = new UITransContainer(base.transform);
        Trans.Init(new string[] {
            player_avatar_spr,
            name_lbl,
            invest_lbl,
            detail_btn,
        });

        Trans[detail_btn].onClick = OnDetailBtnClick;
    }

    void OnDetailBtnClick() {
        if (Singleton<MagicMineDataMgr>.Instance.IsSelf(playerID)) {
            if (!bShowDetail) {
                Singleton<GlobalEventMgr>.Instance.Broadcast("ShowInvestDetailItem");
                bShowDetail = true;
                // A rotation of -90 degrees about Z marks the open state, and 0 marks closed.
                Trans[detail_btn].transform.localRotation = UnityEngine.Quaternion.Euler(0, 0, -90);
            } else {
                Singleton<GlobalEventMgr>.Instance.Broadcast("HideInvestDetailItem");
                bShowDetail = false;
                Trans[detail_btn].transform.localRotation = UnityEngine.Quaternion.Euler(0, 0, 0);
            }
        }
    }

    void InitView(InvestorInfo info) {

        Trans[name_lbl].text = info.owner.name;
        Trans[invest_lbl].text = UIUtil.XLAT("Invested") + " : " + DataUtil.NumberFormatShort(info.total_num);

        //头像
        var icon = TableDataMgr.GetTable<PlayerImageTable>().GetData(info.owner.icon);
        // Without a table entry the previous sprite stays, while the name and invested text are
        // already written.
        if (icon == null) {
            Debuger.LogError("ItemInvestorView InitView() No Find Icon PB Data {0}", info.owner.icon);
            return;
        }
        Trans[player_avatar_spr].spriteName = icon.Icon;
    }
}
