/*
 * Popup listing reinforcing players, using MarchTroopDetailItem rows cloned from a template row
 * inside the table. Each row gets the player name, soldier total, pet, a flat soldier list and the
 * player id, and its expand toggle repositions the table. The table and scroll view are reset as
 * soon as the rows are built.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.Map.UI;
using SoltaTo.PB.Proto;

public class SoldierAidDetailWindow : UIPopup
{
    const string LabelPopUpTitle = "PopUpFrame/PopUpTop/LabelPopUpTitle";
    const string scrollView = "PopUpFrame/scrollViewBg/scrollView";
    const string table = "PopUpFrame/scrollViewBg/scrollView/table";
    const string itemPrefab = "PopUpFrame/scrollViewBg/scrollView/table/item";

    protected override void OnInit()
    {
        Trans.Init(LabelPopUpTitle, scrollView, table, itemPrefab);
        Trans[LabelPopUpTitle].text = UIUtil.XLAT("Button22", false, false);
    }

    /// <summary>
    /// 创建军队增援详情的item
    /// </summary>
    public void InitAidDetailInfos(ReinForceVO vo)
    {
        if (vo == null || vo.ReinPlayerForces == null)
        {
            Debuger.LogError("该玩家的部队信息丢失!!!!!");
            return;
        }

        for (int i = 0; i < vo.ReinPlayerForces.Count; i++)
        {
            GameObject go = GameObject.Instantiate<GameObject>(Trans[itemPrefab].gameObject);
            ComUtil.AttachIdentity(Trans[table].transform, go.transform);
            go.SetActive(true);

            MarchTroopDetailItem view = go.GetComponent<MarchTroopDetailItem>();
            // A clone without MarchTroopDetailItem stays in the table but is left unfilled.
            if (view)
            {
                ReinPlayerForceVO rvo = vo.ReinPlayerForces[i];

                view.UpdateUserName(rvo.PlayerName);
                view.UpdateSoldierAmount(rvo.TotalSoldierNum.ToString());

                PetInfo petInfo = rvo.lionInfo;
                // Turns the grouped TroopDic back into a flat list of SoldierInfo for the row.
                List<SoldierInfo> infoList = TroopsInfo.TroopDicToSoldierList(rvo.ReinTroopsInfo.TroopDic);
                int playerId = rvo.PlayerId;
                view.UpdateSoldiersDetailInfo(petInfo, infoList, playerId);
                view.OnSwitchMore += OnSwitchMore;
            }
        }

        // Runs in the same frame, whereas ReinforceInfoWindow defers the same reset by one frame.
        RestTableAndScrollView();
    }

    void OnSwitchMore()
    {
        Trans[table].table.Reposition();
    }

    /// <summary>
    /// 重置 table 的位置.在个数发生改变的时候调用
    /// </summary>
    public void ResetTablePos()
    {
        Trans[table].table.Reposition();
    }

    public void RestTableAndScrollView()
    {
        Trans[table].table.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
}
