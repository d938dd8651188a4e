/*
 * Runs the training window for a building. The "xunlian" notification opens the window for a city
 * entity and stores its TrainBase, and BUILD_TRAIN_SELECT records the chosen SoldierVO. The two
 * train handlers check gold and the trap limit before sending a train request through TrainProxy.
 * Server responses and soldier pushes refresh the stored TrainBase and the window, and train or
 * harvest completion sends nav_to_parade with the building type and position kept in _buildType
 * and _position. While the window is open, resource changes from ServerDataMgr are copied into the
 * TrainBase, and PreClose drops all listeners and clears the stored data.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using PB = SoltaTo.PB.Proto;
using SoltaTo.PB.Proto;

public class TrainMediator : BaseMediator<TrainMediator, TrainWindow>
{
    /// <summary>
    /// Training data for the building whose window is open. It is set when the window opens,
    /// replaced by GetAttribute on pushes and attribute queries, and nulled on close.
    /// </summary>
    private TrainBase _baseData;

    /// <summary>
    /// Soldier currently selected in the window; both train handlers read its config ID, so a
    /// selection must arrive before a train request is sent.
    /// </summary>
    private SoldierVO _soldierVO;

    /// <summary>
    /// Building type and position used by NavToParade, set either from a harvest notification or
    /// from _baseData when a train response arrives.
    /// </summary>
    private BuildType _buildType;
    private Vector3 _position;

    private static Dictionary<string, int> sl;

    public TrainMediator() : base(null)
    {
    }

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener(TrainWindow.PreClose, OnPreClose);
            View.AddListener<int, float>(TrainWindow.ImmediatelyTrain, OnImmediatelyTrain);
            View.AddListener<int>(TrainWindow.ConfirmTrain, OnConfirmTrain);
        }

        // The item-change subscription is made whether or not a view exists, and RemoveEvent
        // undoes it the same way.
        Singleton<ServerDataMgr>.Instance.OnItemChanged += OnItemChangedEvent;
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener(TrainWindow.PreClose, OnPreClose);
            View.RemoveListener<int, float>(TrainWindow.ImmediatelyTrain, OnImmediatelyTrain);
            View.RemoveListener<int>(TrainWindow.ConfirmTrain, OnConfirmTrain);
        }

        Singleton<ServerDataMgr>.Instance.OnItemChanged -= OnItemChangedEvent;
    }

    private void OnPreClose()
    {
        RemoveEvent();
        View = null;
        _baseData = null;
        _soldierVO = null;
    }

    private void OnImmediatelyTrain(int num, float gold)
    {
        int ownedGold = Singleton<UserDataMgr>.Instance.GetItemInfo(ItemBaseType.Gold);
        // Without enough gold, the recharge window opens instead of training; with enough, the
        // trap limit is checked before an instant train request, marked by the final true
        // argument.
        if (ownedGold < gold)
        {
            AppFacade.Instance.SendNotification("show_recharge_gift_window");
        }
        else
        {
            if (IsUpperTrapLimit(num))
            {
                Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("Exceed Training Limit"));
            }
            else
            {
                BaseProxy<TrainProxy>.Instance.SendTrainReq(_baseData.ServerID, _soldierVO.BaseData.ConfigID, num, true);
            }
        }
    }

    private void OnConfirmTrain(int num)
    {
        if (IsUpperTrapLimit(num))
        {
            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("Exceed Training Limit"));
        }
        else
        {
            BaseProxy<TrainProxy>.Instance.SendTrainReq(_baseData.ServerID, _soldierVO.BaseData.ConfigID, num, false);
        }
    }

    private bool IsUpperTrapLimit(int num)
    {
        // Only trap-type buildings have a limit. With TrainTrapMax 50 and TrainTrapTotal 45, 5
        // remain, so a request for 6 is refused and 5 is allowed; a remainder of zero or below
        // refuses every request.
        int remainderNum = _baseData.TrainTrapMax - _baseData.TrainTrapTotal;
        return _baseData.Type == SoldierType.Trap && (remainderNum <= 0 || remainderNum < num);
    }

    private void OnItemChangedEvent(int id, int count, int variable)
    {
        // Only food, wood, iron and silver are tracked. The new count is written into _baseData
        // and the window is redrawn for the selected soldier, and other item IDs are ignored.
        if (View)
        {
            switch ((ItemBaseType) id)
            {
                case ItemBaseType.Food:
                    _baseData.FoodNum = count;
                    View.UpdateView(_soldierVO);
                    break;
                case ItemBaseType.Wood:
                    _baseData.WoodNum = count;
                    View.UpdateView(_soldierVO);
                    break;
                case ItemBaseType.Iron:
                    _baseData.IronNum = count;
                    View.UpdateView(_soldierVO);
                    break;
                case ItemBaseType.Silver:
                    _baseData.SilverNum = count;
                    View.UpdateView(_soldierVO);
                    break;
                default:
                    break;
            }
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> noti = new List<string>();
        noti.Add("xunlian");
        noti.Add("BUILD_TRAIN_SELECT");
        noti.Add("barracks_harvest_state");
        noti.Add("TRAIN_SOLDIER_RESP");
        noti.Add("TRAIN_FINISH_RESP");
        noti.Add("PUSH_NOTIFICATION_SOLDIER");
        noti.Add("query_hero_attr");
        return noti;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "xunlian":
                notification.Receive<CityEntityVO>(HandleShowTrainWindow);
                break;
            case "BUILD_TRAIN_SELECT":
                notification.Receive<SoldierVO>(HandleOnSelectTrainClick);
                break;
            case "barracks_harvest_state":
                notification.Receive<int, BuildType, Vector3>(HandleTrainHarvestState);
                break;
            case "TRAIN_SOLDIER_RESP":
                notification.Receive(HandleTrainSoldierResp);
                break;
            case "TRAIN_FINISH_RESP":
                notification.Receive(HandleTrainFinishResp);
                break;
            case "PUSH_NOTIFICATION_SOLDIER":
                notification.Receive(HandleSoldierPush);
                break;
            case "query_hero_attr":
                notification.Receive(HandleQueryHeroAttr);
                break;
            default:
                break;
        }
    }

    private void HandleShowTrainWindow(CityEntityVO vo)
    {
        if (vo == null)
        {
            return;
        }

        TrainVO trainVo = Singleton<TrainDataMgr>.Instance.GetTrainInfo(vo);
        if (trainVo == null)
        {
            return;
        }

        View = Singleton<UIMgr>.Instance.ChangeUI<TrainWindow>("Prefabs/UI/Panel/Build/BuildTrain Panel");
        AddEvent();


        if (View)
        {
            _baseData = trainVo.BaseData;
            // During a newbie guide step whose selection type is 2, the guide's SelectID is passed
            // to InitView in place of the building's UnLockLv.
            if (Singleton<NewbieGuideDataMgr>.Instance.IsOpenNewbieGuide)
            {
                NewbieGuideVO newbieVo = Singleton<NewbieGuideDataMgr>.Instance.CurrentVO;
                if (newbieVo != null && newbieVo.SelectData.IsSelect && newbieVo.SelectData.SelectType == 2)
                {
                    View.InitView(trainVo, newbieVo.SelectData.SelectID);
                    return;
                }
            }
            View.InitView(trainVo, trainVo.BaseData.UnLockLv);
        }
    }

    private void HandleOnSelectTrainClick(SoldierVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("选择建筑VO数据不存在");
            return;
        }

        // Reselecting the same soldier does nothing, so CenterItem is not broadcast again and the
        // window is not redrawn.
        if (_soldierVO == vo)
        {
            return;
        }

        if (View)
        {
            _soldierVO = vo;
            // CenterItem makes each listening TrainSelectItem show its select marker only if it
            // holds this exact vo.
            Singleton<GlobalEventMgr>.Instance.Broadcast("CenterItem", vo);
            View.UpdateView(vo);
        }
    }

    /// <summary>
    /// Stores where to navigate, then asks the server to finish training; when the finish response
    /// arrives, NavToParade uses these values.
    /// </summary>
    private void HandleTrainHarvestState(int serverID, BuildType buildType, Vector3 position)
    {
        _buildType = buildType;
        _position = position;

        BaseProxy<TrainProxy>.Instance.SendFinishTrainReq(serverID);
    }

    private void HandleTrainSoldierResp()
    {
        if (View)
        {
            // Uses the building's own type and position, so navigation after training starts goes
            // to this building.
            _buildType = _baseData.CityBuildType;
            _position = _baseData.Position;

            NavToParade();

            SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.UI_TRAIN_BEGIN, null);
        }
    }

    private void HandleTrainFinishResp()
    {
        NavToParade();
    }

    private void HandleSoldierPush()
    {
        if (View)
        {
            // Refreshes the selected soldier's owned count and recomputes the building attributes
            // before both parts of the window are redrawn.
            _soldierVO.OwnNum = Singleton<TrainDataMgr>.Instance.GetSoldierTotalNum(_soldierVO.BaseData.ConfigID, false);
            _baseData = Singleton<TrainDataMgr>.Instance.GetAttribute(_baseData.CityBuildType, _baseData);

            View.UpdateOwn();
            View.UpdateTrainBase(_baseData);
        }
    }

    private void HandleQueryHeroAttr()
    {
        if (View)
        {
            _baseData = Singleton<TrainDataMgr>.Instance.GetAttribute(_baseData.CityBuildType, _baseData);
            View.UpdateTrainBase(_baseData);
        }
    }

    private void NavToParade()
    {
        // HallOfWar never navigates to the parade; any other type sends nav_to_parade with the
        // stored type and position.
        if (_buildType != BuildType.HallOfWar)
        {
            AppFacade.Instance.SendNotification("nav_to_parade", _buildType, _position);
        }
    }
}
