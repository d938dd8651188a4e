/*
 * One collapsible row for a reinforcing player: the header shows "[union]name" and a localized
 * soldier count, and a hidden grid below gets one pooled troop row per TroopDic entry. Each pooled
 * row has its TroopDetailItemView destroyed and is filled through a
 * ResFieldOccupySoldiersDetailItemView. Clicking the arrow toggles the grid, rotates the arrow and
 * sends "ResetSoliderAidDetailTablePos" so the parent table lays out again. ReleaseToPool resets
 * and returns each grid child to the UI pool.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.Map;
using SoltaTo.Map.UI;

public class SoldierAidDetailItem : UIBase ,IPoolRelease
{
    public const string arrow = "arrow";

    const string LabelTroopsNum = "LabelTroopsNum";
    const string nameLabel = "nameLabel";
    const string SoldierDetailScrollView = "SoldierDetailScrollView";
    const string Grid = "SoldierDetailScrollView/Grid";
    const string SpriteLion = "SpriteLion";

    /// <summary>
    /// Starts collapsed, and InitItemView hides the grid, so the flag and the view agree after
    /// building.
    /// </summary>
    bool isShowDetail = false;

    protected override void OnInit()
    {

        Trans.Init(arrow, LabelTroopsNum, nameLabel, SoldierDetailScrollView, Grid,SpriteLion);

        InitEvent();
    }

    void InitEvent()
    {
        Trans[arrow].onClick = OnClickArrow;
    }

    public void InitSoldierAidDetailInfo(ReinPlayerForceVO vo)
    {
        InitPlayerInfo(vo);
        InitTroopsItems(vo.ReinTroopsInfo);
    }

    /// <summary>
    /// 初始化玩家信息
    /// </summary>
    void InitPlayerInfo(ReinPlayerForceVO vo)
    {
        Trans[nameLabel].text = string.Format("[{0}]{1}", vo.PlayerUnionShortName,vo.PlayerName);
        // The bracketed hex code colours the number and [-] ends that colour.
        Trans[LabelTroopsNum].text = string.Format(UIUtil.XLAT("ForcesQuanity", false, false)+":[f5f0b7]{0}[-]", vo.TotalSoldierNum);
    }

    void OnClickArrow()
    {
        Debuger.Log("Click Arrow Button");
        isShowDetail = !isShowDetail;
        ShowTroops(isShowDetail);
        // The grid is repositioned and moved to its local origin only when expanding, so the
        // opened list starts at its first entry.
        if (isShowDetail)
        {
            Trans[Grid].grid.Reposition();
            Trans[Grid].transform.localPosition = Vector3.zero;
        }
        // Sent even when collapsing, since the row height changes either way.
        AppFacade.Instance.SendNotification("ResetSoliderAidDetailTablePos");
    }

    /// <summary>
    /// 按分组展示
    /// </summary>
    void ShowTroops(bool show)
    {
        Transform trans = Trans[Grid].transform;
        // The arrow is at 0 degrees when expanded and 90 degrees when collapsed.
        Trans[arrow].transform.eulerAngles = show ? new Vector3(0.0f, 0.0f, 0.0f) : new Vector3(0.0f,0.0f,90f);
        Trans[SoldierDetailScrollView].activeSelf = show;
    }

    void InitTroopsItems(TroopsInfo troopsInfo)
    {
        if (troopsInfo == null || troopsInfo.TroopDic == null)
        {
            Debuger.LogError("该玩家的部队信息丢失!!!!!");
            return;
        }

        foreach (var marchVO in troopsInfo.TroopDic)
        {
            GameObject itemGo = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/TroopDetail/ItemRowTableElement", ResourceMgr.PoolType.ui, LoadType.Resources);
            if (itemGo)
            {
                TroopDetailItemView tmpDetail = itemGo.GetComponent<TroopDetailItemView>();
                if (tmpDetail)
                {
                    // Destroy takes effect at the end of the frame, so both components exist on
                    // the object until then.
                    GameObject.Destroy(tmpDetail);
                }
                ComUtil.AttachIdentity(Trans[Grid].transform, itemGo.transform);

                ResFieldOccupySoldiersDetailItemView view = ComUtil.GetSafeComponent<ResFieldOccupySoldiersDetailItemView>(itemGo);
                if (view)
                {
                    view.Init();
                    view.UpdateSoldiersDetailInfo(marchVO.Value);
                }
            }
        }

        // Runs after the loop even when TroopDic is empty, so an empty row still starts collapsed.
        InitItemView();
    }

    /// <summary>
    /// 生成item后，初始化展示状态
    /// </summary>
    void InitItemView()
    {
        Trans[Grid].grid.Reposition();
        
        ShowTroops(false);
    }

    public void ReleaseToPool()
    {
        // Each pass takes child 0 and relies on ReleaseObj moving it out of the grid for the child
        // count to drop.
        while (Trans[Grid].transform.childCount > 0)
        {
            GameObject obj = Trans[Grid].transform.GetChild(0).gameObject;
            if (obj)
            {
                ResFieldOccupySoldiersDetailItemView view = obj.GetComponent<ResFieldOccupySoldiersDetailItemView>();
                if (view)
                {
                    // The view is reset and then destroyed before the object goes back to the
                    // pool.
                    view.Reset();
                    GameObject.Destroy(view);
                }
                Singleton<ResourceMgr>.Instance.ReleaseObj(obj, ResourceMgr.PoolType.ui);
            }
        }
    }
}
