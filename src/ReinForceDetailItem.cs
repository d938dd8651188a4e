/*
 * Shows one reinforcing player's entry in a list, with name, troop count, arrival state and a
 * collapsible soldier panel. OnInit registers the child node paths and wires the arrow and
 * repatriate clicks. InitReinforceDetailInfo fills the labels and caches the pet info, soldier
 * list and player id that the panel draws from. The arrow toggles the panel, draws it the first
 * time it opens for the current data, resizes its background to the drawn content and raises
 * OnSwitchMore so a listener can lay the list out again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.PB.Proto;

public class ReinForceDetailItem : UIBase
{
    private const string iconTexture = "iconTexture";
    public const string arrow = "arrow";
    private const string LabelTroopsNum = "LabelTroopsNum";
    private const string nameLabel = "nameLabel";
    public const string ButtonRepatriate = "ButtonRepatriate";
    private const string LabelRepatriate = "ButtonRepatriate/LabelRepatriate";
    private const string SoldierDetailScrollView = "SoldierDetailScrollView";
    private const string Grid = "SoldierDetailScrollView/Container/Grid";
    private const string SpriteGridBg = "SoldierDetailScrollView/SpriteGridBg";
    private const string timeLabel = "timeLabel";
    private const string soldierDetail = "soldierDetail";
    private const string soldierBg = "soldierBg";
    /// <summary>
    /// Starts false. OnInit does not set the panel's active state to match it.
    /// </summary>
    private bool openFlag;
    private int playerId;
    public event Action OnSwitchMore;
    private TowerDisplaySoldier soldierCmp;
    /// <summary>
    /// Zero means the soldier panel has not been drawn for the current data yet. OnArrow sets it to
    /// one after drawing, and InitTroopsItems resets it to zero when new data arrives while the
    /// panel is hidden.
    /// </summary>
    private int index;

    private PetInfo petInfo;
    private List<SoldierInfo> list;
    private int pid;

    protected override void OnInit()
    {
        // Later Trans[...] lookups in this class use these same keys.
        Trans.Init(iconTexture,
            arrow,
            LabelTroopsNum,
            nameLabel,
            ButtonRepatriate,
            LabelRepatriate,
            SoldierDetailScrollView,
            Grid,
            timeLabel,
            SpriteGridBg,
            soldierDetail,
            soldierBg);
        InitEvent();

        soldierCmp = Trans[soldierDetail].GetComponent<TowerDisplaySoldier>();
        Singleton<SoldierDataMgr>.Instance.CurLionAttrType = LionAttrType.Battle;
    }

    private void InitEvent()
    {
        Trans[arrow].onClick = OnArrow;
        Trans[ButtonRepatriate].onClick = OnClickButtonRepatriate;
    }

    private void OnArrow()
    {
        openFlag = !openFlag;
        soldierCmp.gameObject.SetActive(openFlag);
        Trans[soldierBg].gameObject.SetActive(openFlag);
        // The arrow rotation follows openFlag, so it stays in step with the panel's visibility.
        SetDetailSprState(openFlag);
        // index stops the troops being drawn again on every expand. Later data changes are redrawn
        // by InitTroopsItems while the list is visible, and on the next expand otherwise.
        if(openFlag && index == 0)
        {
            soldierCmp.Draw(petInfo, list, pid, true);
            index++;
        }
        // The background is resized on every toggle, even when nothing was redrawn.
        UpdateWrapWidget();
        // Raised after the resize, so a listener sees the item's new height.
        if(OnSwitchMore != null)
            OnSwitchMore();
    }

    private void UpdateWrapWidget()
    {
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(soldierCmp.transform, "avatarSpr");
        // The width is fixed. The height is the measured content height plus 26 of padding, so a
        // content height of 200 gives 226.
        Trans[soldierBg].widget.width =  712;
        Trans[soldierBg].widget.height = (int)bounds.size.y + 26;
    }

    private void SetDetailSprState(bool openFlag)
    {
        // Points at 0 degrees when open and is turned 90 degrees about z when collapsed.
        Trans[arrow].transform.eulerAngles = openFlag ? new Vector3(0, 0, 0) : new Vector3(0, 0, 90);
    }

    private void OnClickButtonRepatriate()
    {
        // Uses the playerId stored by InitPlayerInfo. Before that call it is still 0.
        BaseProxy<MapUnionProxy>.Instance.SendRepatriateDefenseReq(playerId);
    }

    private void OnClickButtonRecall()
    {
        TileData tileData = Singleton<TileGridDataMgr>.Instance.CurrentClickTileData;
        if(tileData != null && tileData.Type == (int)MapEntityType.Castle)
        {
            int serverId = tileData.ServerID;
            BaseProxy<MapUnionProxy>.Instance.SendRecallDefenseReq(serverId);
        }
    }

    public void InitReinforceDetailInfo(ReinPlayerForceVO vo)
    {
        // Player info is filled first, so the labels update even when the troop data turns out to
        // be missing.
        InitPlayerInfo(vo);
        InitTroopsItems(vo);
    }

    public void InitPlayerInfo(ReinPlayerForceVO vo)
    {
        Trans[nameLabel].text = vo.PlayerName;
        // The [30d78b]...[-] pair is NGUI colour markup around the number.
        Trans[LabelTroopsNum].text = string.Format(UIUtil.XLAT("ForcesQuanity") + ":[30d78b]{0}[-]", vo.TotalSoldierNum);
        // A TotalTime of 0 shows the arrived text. Any other value is shown as the raw number.
        Trans[timeLabel].text = vo.TotalTime == 0
            ? UIUtil.XLAT("Arrived")
            : string.Format(UIUtil.XLAT("TimeOfArrival") + ":[30d78b]{0}[-]", vo.TotalTime);
        Trans[LabelRepatriate].text = UIUtil.XLAT("hiddenSoldier03"); //遣返部队 
        playerId = vo.PlayerId;
    }

    private void InitTroopsItems(ReinPlayerForceVO vo)
    {
        petInfo = vo.lionInfo;
        TroopsInfo troopsInfo = vo.ReinTroopsInfo;
        // On this early return petInfo has already been replaced, but list and pid keep their
        // previous values and nothing is redrawn.
        if(troopsInfo == null || troopsInfo.TroopDic == null)
        {
            Debuger.LogError("该玩家的部队信息丢失!!!!!");
            return;
        }
        list = TroopsInfo.TroopDicToSoldierList(troopsInfo.TroopDic);
        pid = vo.PlayerId;
        // If the panel is open it is redrawn now. Otherwise index is cleared, so the next expand
        // draws the new list.
        if(soldierCmp.gameObject.activeSelf)
        {
            soldierCmp.Draw(petInfo, list, pid, true);
        }
        else
        {
            index = 0;
        }

        UpdateWrapWidget();
    }
}
