/*
 * Mediator that opens and drives the item speed-up window. Each of the show notifications, whether
 * for a city building, a research job or an equipment forge, fills a PropAccelerateBuilder with
 * the job's timing, a PropAccelerateType and a callback that sends the speed-up request with an
 * item id and a count. It then pushes the window if none is open and runs the window's init steps.
 * From then on the window broadcasts user input as named events. The mediator keeps the chosen
 * count in m_curNum and feeds it back to the window. When the window broadcasts PreClose, the
 * listeners are removed and View is cleared, so the next notification builds a new window.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class PropAccelerateMediator : BaseMediator<PropAccelerateMediator, PropAccelerateWindow>
{
    /// <summary>
    /// Number of the selected item to use. Add and decrease keep it within 0..View.CurItemBaseNum,
    /// and slider moves set it to the base number scaled by the slider value.
    /// </summary>
    private int m_curNum = 0; //当前选中的物品使用数量
    public PropAccelerateMediator()
        : base(null)
    {
    }

    /// <summary>
    /// 加载事件
    /// </summary>
    private void AddEvent()
    {
        // Event names must equal the strings the window broadcasts, and RemoveEvent must detach
        // the same handler for each one.
        View.AddListener("PreClose", OnCloseWin);
        View.AddListener<float>("slider_change", OnSliderChange);
        View.AddListener<float>("object_change", OnObjectChange);
        View.AddListener("left_move", OnLeftMoveClick);
        View.AddListener("right_move", OnRightMoveClick);
        View.AddListener("use", OnUseClick);
        View.AddListener("add", OnAddClick);
        View.AddListener("decrease", OnDecClick);
        View.AddListener("timer_end", OnTimerEnd);
        
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    private void RemoveEvent()
    {
        View.RemoveListener("PreClose", OnCloseWin);
        View.RemoveListener("left_move", OnLeftMoveClick);
        View.RemoveListener("right_move", OnRightMoveClick);
        View.RemoveListener("use", OnUseClick);
        View.RemoveListener("add", OnAddClick);
        View.RemoveListener("decrease", OnDecClick);
        View.RemoveListener("timer_end", OnTimerEnd);
        View.RemoveListener<float>("slider_change", OnSliderChange);
        View.RemoveListener<float>("object_change", OnObjectChange);
    }

    /// <summary>
    /// 关闭窗口事件
    /// </summary>
    private void OnCloseWin()
    {
        // Clearing View makes the next show handler push a fresh window and call AddEvent again,
        // instead of reusing a closing one.
        RemoveEvent();
        View = null;
    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        // A new list is built on every call; the four names here must match the cases in
        // HandleNotification.
        List<string> notificationList = new List<string>();
        notificationList.Add("jiasu");
        notificationList.Add("prop_acce_resp");
        notificationList.Add("research_prop_acce");
        notificationList.Add("PROP_ACC_FORGE_EQUIP");
        return notificationList;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case "jiasu":
                // Each case unpacks the notification body into the typed handler: a city entity
                // for "jiasu", and a config id plus a progress message for the research and forge
                // cases.
                notification.Receive<CityEntityVO>(HandleShowCommonPropAccelerateWindow);
                break;
            case "prop_acce_resp":
                notification.Receive(HandlePropAcceTrainResp);
                break;
            case "research_prop_acce":
                notification.Receive<int, SoltaTo.PB.Proto.Progress>(HandleShowWindowOfResearchPropAcce);
                break;
            case "PROP_ACC_FORGE_EQUIP":
                notification.Receive<int, SoltaTo.PB.Proto.Progress>(HandleShowWindowOfForgeEquipPropAcce);
                break;
        }
    }

    private void HandlePropAcceTrainResp()
    {
    }

    private void ActiveClose()
    {
        // Guards against the timer or use button firing after OnCloseWin has already set View to
        // null.
        if (View)
        {            
            Singleton<UIMgr>.Instance.PopUI(View, UIMgr.Layer.UI);
        }
    }   

    private void HandleShowCommonPropAccelerateWindow(CityEntityVO vo)
    {      
        // A null entity logs an error and opens nothing.
        if (vo == null)
        {
            Debuger.LogError("BuildingEntityVO Null");
            return;
        }
        PropAccelerateBuilder builder = new PropAccelerateBuilder();
        // The branches are tested in order, so a barracks with WorkTimeInfo takes the training
        // path even if its State is Upgrade; only the first match fills the builder.
        if (CityMgr.IsBarrack(vo.Type) && vo.WorkTimeInfo != null)  //兵营训练
        {
            TimeInfo workTime = vo.WorkTimeInfo;
            builder.progress = workTime;
            // The end time is StartTime + TotalTime. For example, a start of 1000 with a total of
            // 600 gives an end of 1600, which TimeMgr turns into the remaining time.
            builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(workTime.StartTime + workTime.TotalTime);
            // HallOfWar uses the fort type, which picks its own title; every other barracks uses
            // the plain training type.
            builder.Type = vo.Type == BuildType.HallOfWar ? PropAccelerateType.WAR_FORT : PropAccelerateType.BARRACKS_TRAIN;
            // The lambda reads vo.ServerID when the user presses Use. x is the item id and y is
            // the count, as passed by OnUseClick.
            builder.UsePropFunc = (int x,int y)=>
                {
                    BaseProxy<TrainProxy>.Instance.SendTrainAtOnceItemReq(vo.ServerID, x, y);
                };
        }
        else if (vo.Type == BuildType.Hospital && vo.WorkTimeInfo != null) //医院治疗
        {
            TimeInfo workTime = vo.WorkTimeInfo;
            builder.progress = workTime;
            builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(workTime.StartTime + workTime.TotalTime);
            builder.Type = PropAccelerateType.HEAL_HURT_SOLDIER;
            builder.m_usePropFunc = (int x, int y) =>
                {
                    BaseProxy<MedicalTentProxy>.Instance.SendPropAcceHealReq(vo.ServerID, x, y);
                };
        }
        else if ((vo.State == CityState.Construct || vo.State == CityState.Upgrade || vo.State == CityState.Dismantle) && vo.BuildTimeInfo != null)//// 建筑物加速
        {
            TimeInfo workTime = vo.BuildTimeInfo;
            builder.progress = workTime;
            builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(workTime.StartTime + workTime.TotalTime);
            builder.Type = PropAccelerateType.BUILD;
            builder.UsePropFunc = (int x, int y) =>
                {
                    BaseProxy<CityProxy>.Instance.SendUseItemofSpeedUpBuildingHouseResp(vo.ServerID, x, y);
                };
        }else if (vo.Type == BuildType.University && vo.WorkTimeInfo != null) //科技研究
        {
            TimeInfo workTime = vo.WorkTimeInfo;
            builder.progress = workTime;
            // The tech id is copied into a local before the lambda captures it, so the request
            // uses the product id held when the window opened.
            int techId = vo.ProductID;
            builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(workTime.StartTime + workTime.TotalTime);
            builder.UsePropFunc = (int x, int y) =>
            {
                BaseProxy<TechProxy>.Instance.SendUseItemOfSpeedUpResearchReq(techId, x, y);
            };
            builder.Type = PropAccelerateType.RESEARCH; ;
        }     
        // A window that is already open is reused, and InitWindow is applied to it again with the
        // new builder.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<PropAccelerateWindow>("Prefabs/UI/Panel/MessageBox/PropsAccelerate Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        InitWindow(builder);
    }
    private void HandleShowWindowOfResearchPropAcce(int techId, SoltaTo.PB.Proto.Progress workProgress)
    {
        PropAccelerateBuilder builder = new PropAccelerateBuilder();
        SoltaTo.PB.Proto.Progress workTime = workProgress;
        // The proto Progress is converted into the TimeInfo form the window reads for StartTime
        // and TotalTime.
        builder.progress = CityUtil.AnalyticTime(workTime);
        // Remaining time is computed from the raw proto fields, as begin_time + total_time.
        builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(workTime.begin_time + workTime.total_time);
        builder.Type = PropAccelerateType.RESEARCH;
        builder.UsePropFunc = (int x, int y) =>
            {
                BaseProxy<TechProxy>.Instance.SendUseItemOfSpeedUpResearchReq(techId, x, y);
            };
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<PropAccelerateWindow>("Prefabs/UI/Panel/MessageBox/PropsAccelerate Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        InitWindow(builder);
    }
    private void HandleShowWindowOfForgeEquipPropAcce(int cfgId, SoltaTo.PB.Proto.Progress workProgress)
    {
        // Same flow as the research handler, except the callback sends the equipment-forge request
        // keyed by cfgId.
        PropAccelerateBuilder builder = new PropAccelerateBuilder();
        SoltaTo.PB.Proto.Progress workTime = workProgress;
        builder.progress = CityUtil.AnalyticTime(workTime);
        builder.RemainingTime = Singleton<TimeMgr>.Instance.GetLastTime(workTime.begin_time + workTime.total_time);
        builder.Type = PropAccelerateType.FORGE_EQUIP;
        builder.UsePropFunc = (int x, int y) =>
            {
                BaseProxy<EquipProxy>.Instance.SendItemSpeedMakeEquipReq(cfgId,x,y);
            };    
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<PropAccelerateWindow>("Prefabs/UI/Panel/MessageBox/PropsAccelerate Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        InitWindow(builder);
    }
    private void InitWindow(PropAccelerateBuilder builder)
    {
        // Order matters. Builder must be set first, InitArg must run before InitList reads the arg
        // row, and InitList must fill the item list before InitItems, InitUseBtnState and
        // InitNoItemLabel check it.
        View.Builder = builder;
        View.InitArg();
        View.InitTitle();
        View.InitList();
        View.InitWindow();
        View.InitTimer();
        View.InitItems();
        View.InitUseBtnState();
        View.InitNoItemLabel();
    }

    /// <summary>
    /// 跟新包含数量
    /// </summary>
    /// <param name="sliderValue"></param>
    private void UpdateNum(float sliderValue)
    {
        // Example: a base number of 7 and a slider at 0.3 give 2.1, which rounds to 2. A slider at
        // 1 gives the full base number.
        m_curNum = Mathf.RoundToInt(View.CurItemBaseNum * sliderValue);
        View.SetNumLabel(m_curNum);
    }

    /// <summary>
    /// 跟新时间
    /// </summary>
    private void UpdateTime()
    {        
        // Time gained is the count times the selected item's TimeSpan. For example, 2 items at 300
        // give 600 seconds, formatted by DataUtil.SecondsFormat.
        int timeSpan = m_curNum * View.CurObj.GetComponent<PropAcceItemData>().TimeSpan;
        View.SetAcceTimeLabel(DataUtil.SecondsFormat(timeSpan));
        
    }

    /// <summary>
    /// 跟新使用按钮的状态
    /// </summary>
    private void UpdateUseBtnState()
    {
        // In the free state the button stays enabled even with a count of 0 or no items, since
        // using it sends no request.
        if (View && View.EnterFreeState)
        {
            View.SetUseBtnState(true);
        }
        else
        {
            // Outside the free state the button is enabled only when at least one item is chosen
            // and the list is not empty.
            if (m_curNum == 0 || !View.HasData())
            {
                View.SetUseBtnState(false);
            }
            else
            {
                View.SetUseBtnState(true);
            }
        }
    }


    /// <summary>
    /// 计时器结束
    /// </summary>
    private void OnTimerEnd()
    {
        ActiveClose();
    }

    /// <summary>
    /// 左移按钮的触发
    /// </summary>
    private void OnLeftMoveClick()
    {
        if (!View.HasData())
        {
            return;
        }
        View.LeftMoveCusor();
    }

    /// <summary>
    /// 右移按钮的触发
    /// </summary>
    private void OnRightMoveClick()
    {
        if (!View.HasData())
        {
            return;
        }
        View.RightMoveCusor();
    }

    /// <summary>
    /// 使用按钮的触发
    /// </summary>
    private void OnUseClick()
    {
        // In the free state no request is sent, so pressing the button only closes the window.
        // Otherwise the current item's id and m_curNum go to the builder's callback.
        if (!View.EnterFreeState)//不能是免费状态
        {
            View.Builder.UsePropFunc(View.CurObj.GetComponent<PropAcceItemData>().ItemID, m_curNum);
        }		
        ActiveClose();
    }

    /// <summary>
    /// 添加按钮的触发
    /// </summary>
    private void OnAddClick()
    {        
        if (!View.HasData())
        {
            return;
        }
        int num = View.CurItemBaseNum;
        // Example: with a base number of 4 and a count of 2, the count becomes 3 and the slider
        // moves to 0.75. At 4 nothing changes.
        if (m_curNum + 1<= num)
        {
            m_curNum++;
            View.SetNumLabel(m_curNum);
            View.SetSliderValue((float)m_curNum / (float)num);
        }
    }

    /// <summary>
    /// 减少按钮的触发
    /// </summary>
    private void OnDecClick()
    {
        if (!View.HasData())
        {
            return;
        }
        int num = View.CurItemBaseNum;
        // The count never goes below 0, and the slider is set to count / base number to stay in
        // step.
        if (m_curNum - 1 >= 0)
        {
            m_curNum--;
            View.SetNumLabel(m_curNum);
            View.SetSliderValue((float)m_curNum / (float)num);
        }
    }

    /// <summary>
    /// 拖动Slider的触发
    /// </summary>
    private void OnSliderChange(float sliderValue)
    {

        // With an empty list there is no current item, and UpdateTime would have no object to read
        // TimeSpan from.
        if (!View.HasData())
        {
            return;
        }
        UpdateNum(sliderValue);
        UpdateTime();
        UpdateUseBtnState();
    }

    /// <summary>
    /// 物品发生改变的触发
    /// </summary>
    private void OnObjectChange(float sliderValue)
    {
        // No list check here: the window broadcasts this only after it has moved the selection
        // onto an existing item.
        UpdateNum(sliderValue);
        UpdateTime();
        UpdateUseBtnState();
    }
}
