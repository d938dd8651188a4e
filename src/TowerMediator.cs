/*
 * Keeps the watchtower alert state that server pushes and responses feed into. Remind pushes set
 * the enemy and ally icon flags and notify listeners. They also compute the visitor ids the player
 * has not ignored, and any such ids turn on the red screen and warning sound. IgnoreAll silences
 * the current ids until they are dropped from a later list. Warn responses replace the stored army
 * list, trim the ignored ids to those still present and broadcast the list to the spy view.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TowerMediator : BaseMediator<TowerMediator, MonoBehaviour>
{
    bool Working = false;
    public List<WarnPlayer> armyList = new List<WarnPlayer>();
    public static bool EnemyIconFlag = false;
    public static bool AllyIconFlag = false;
    public int CurProgressId =0;

    List<int> IgnoreIds = new List<int>();
    List<int> effectiveIds = new List<int>();

    public void NetAllyIdsPush(List<int> ids)
    {
        AllyIconFlag = ids.Count > 0;
        AppFacade.Instance.SendNotification("update_tower_ally_working_state", AllyIconFlag);
    }


    public void NetWarnRemindPush(List<int> ids)
    {
        // The enemy icon flag uses every pushed id, ignored ones included. Only the red screen and
        // sound depend on the ids that are not ignored.
        EnemyIconFlag = ids.Count > 0;
        AppFacade.Instance.SendNotification("update_tower_working_state", EnemyIconFlag);
        effectiveIds.Clear();
        for (int i = 0; i < ids.Count; i++)
        {
            if (IgnoreIds.Contains(ids[i])) { continue; }
            effectiveIds.Add(ids[i]);
        }
        Working = effectiveIds.Count > 0;
        // A list refresh is requested only while the spy view is open.
        if (TowerSpyMediator.Instance.IsViewOpen)
        {
            TowerProxy.Instance.SendWarnReq();
        }

        HandleUpdateTowerWorkingState();
    }
    //一键忽略
    public void IgnoreAll()
    {
        // The current ids are added to the ignore list, so a later push with the same ids keeps
        // the alert off.
        IgnoreIds.AddRange(effectiveIds);
        effectiveIds.Clear();
        Working = false;
        HandleUpdateTowerWorkingState();
    }

    public void NetWarnResp(List<WarnPlayer> warn_players)
    {
        armyList.Clear();
        var ids = from x in warn_players select x.id;
        for (int i = 0; i < warn_players.Count; i++)
        {
            WarnPlayer item = warn_players[i];
            armyList.Add(item);
        }
        // Ignored ids that no longer appear are dropped, and duplicates are removed; with ignored
        // [4, 7] and a response of [7, 9] the result is [7]. The ids query is lazy and reads
        // warn_players here.
        IgnoreIds = IgnoreIds.Intersect(ids).ToList();
        AppFacade.Instance.SendNotification<List<WarnPlayer>>("tower_spy_refresh", armyList);
    }

    public void NetWarnDetailResp(WarnDetailResp detail)
    {
        // One response can feed both the army detail window and the resource trade window if both
        // parts are present.
        if (detail.army_info != null)
            AppFacade.Instance.SendNotification<WarnDetailResp>("tower_army_detail_refresh", detail);
        if (detail.res_info != null)
            TowerResTradeMediator.Instance.HandleRefreshWnd(detail);
    }

    // 处理高墙状态：屏幕变红和音效
    private void HandleUpdateTowerWorkingState()
    {
        // 屏幕变红和音效
        bool state = Working;
        CreateCameraEffect(state);
        CreateWarningSound(state);
    }

    private void CreateCameraEffect(bool state)
    {
        if (state)
        {
            Singleton<UIMgr>.Instance.ShowRedWarning();
        }
        else
        {
            Singleton<UIMgr>.Instance.HideRedWarning();
        }
    }

    private void CreateWarningSound(bool state)
    {
        if (state)
        {
            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.UI_WARN, null);
        }
        else
        {
            SingletonMB<AudioManager>.Instance.StopSound(GameSoundEnum.UI_WARN);
        }
    }
}
