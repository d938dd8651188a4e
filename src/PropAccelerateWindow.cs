/*
 * Popup that lists the player's speed-up items for one timed job, lets them choose an item and a
 * count, and shows the remaining time. The mediator sets Builder and then calls the Init methods
 * in order. The type picks an arg-table row of item type and subtype pairs, matching inventory
 * items become child objects in a grid, and the first one is selected. The selected item sets
 * CurItemBaseNum, the number still needed to finish the job capped by the number held. A
 * per-second timer counts down the remaining time and can switch build jobs into the free state.
 * Buttons, item clicks and selection changes are passed to the mediator as broadcast events.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// 道具加速使用的类型
/// </summary>
public class PropAccelerateFlag
{
    /// <summary>
    /// Arg-table row names looked up by InitArg for each PropAccelerateType. Each row lists the
    /// item kinds that can speed up that job.
    /// </summary>
    public const string BARRACKS_TRAIN = "trace_at_once_item_type"; //兵营训练
    public const string WAR_FORT = "trace_at_once_item_type";//要塞训练
    public const string HEAL_HURT_SOLDIER = "heal_item_type";    //治疗伤兵
    public const string RESEARCH = "research_item_type";    //研究
    public const string BUILD = "quick_produce_item";    //建造
    public const string FORGE_EQUIP = "forge_equip_item_type";	//锻造装备
 
}

public class PropAcceleratePublic
{
}

public class PropAccelerateWindow : UIPopup
{
    /// <summary>
    /// Set by the mediator before any Init method runs. It supplies progress, RemainingTime, Type
    /// and the use callback.
    /// </summary>
    private PropAccelerateBuilder m_builder;   //制造者对象

    //加速窗口的GameObject名字
    private const string TITLE_LABEL = "SpriteBG/LabelTitle";     //标题Label
    private const string REMAINING_TIME_LABEL = "SpriteBG/LabelRemainingTime";   //剩余时间Label
    private const string SCROLL_VIEW = "SpriteBG/Scroll View";    //滚动框
    private const string GRID = "SpriteBG/Scroll View/Grid";   //网格
    private const string DEC_BTN = "SpriteBG/ButtonDecrease";   //减少按钮
    private const string ADD_BTN = "SpriteBG/ButtonAdd";   //增加按钮 
    private const string ACCE_DESC_LABEL = "SpriteBG/LabelAcceDesc";    //加速时间描述
    private const string ACCE_TIME_LABEL = "SpriteBG/LabelAcceTime"; //加速时间
    private const string NUM_LABEL = "SpriteBG/SpriteNum/LabelNum";  //使用道具的数量
    private const string USE_BTN = "SpriteBG/ButtonUse";     //使用按钮
    private const string USE_BTN_LABEL = "SpriteBG/ButtonUse/LabelBtnUse"; //使用按钮Label
    private const string LEFT_MOVE_BTN = "SpriteBG/ButtonLeftMove";  //向左滚动光标的按钮
    private const string RIGHT_MOVE_BTN = "SpriteBG/ButtonRightMove"; //向右滚动光标的按钮
    private const string PROGRESS_BAR = "SpriteBG/ProgressBar";//进度
    private const string THUMB = "SpriteBG/Slider/Thumb";  //Thumb
    private const string SLIDER = "SpriteBG/Slider"; //滑动条
    private const string FORE_GROUND = "SpriteBG/Slider/Foreground";    //细线
    private const string NO_ITEM_LABEL = "SpriteBG/LabelNoItem";   //沒有道具时的提示 

    //注册事件
    public const string LEFT_MOVE = "left_move";    
    public const string RIGHT_MOVE = "right_move";    
    public const string USE = "use";   
    public const string ADD = "add"; //添加道具按钮的事件
    public const string DECREASE = "decrease"; //减少道具的事件
    public const string SLIDER_CHANGE = "slider_change"; //滑动条改变的事件
    public const string OBJECT_CHANGE = "object_change"; //改变道具的事件
    public const string TIMER_END="timer_end";//计时器结束的事件

    /// <summary>
    /// -1 until InitTimer schedules the timer. The id is used to close the timer at the end of the
    /// countdown and in OnPreClose.
    /// </summary>
    private int m_timerID = -1;    //计时器的ID
    /// <summary>
    /// Timer ticks since InitTimer, counted as seconds and subtracted from Builder.RemainingTime.
    /// </summary>
    private int m_curProgress = 0; //当前的进度
    /// <summary>
    /// Indices of the first and last grid items in the scrolled view. They span up to four items
    /// and decide when the arrow buttons scroll.
    /// </summary>
    private int m_minClipIndex;//可见部分的下限索引
    private int m_maxClipIndex;//可见部分的上限索引
    private ArgsPB m_argData; //参数表中的数据

    /// <summary>
    /// Starts at 1. After that it is set only by UpdateItemBaseNum, and it limits the count the
    /// mediator allows.
    /// </summary>
    private int curItemBaseNum = 1;//当前选中的物品包含的基础数量
    private GameObject m_curObj; //当前选中的物品对象
    private List<ItemsField> m_listItem = new List<ItemsField>(); //可进行加速操作的物品   
    /// <summary>
    /// Number of items visible at once. The clip range spans indices min..min+3.
    /// </summary>
    private const int NUM_ITEM_DESIGNED = 4; //设计中显示出来的物品数量

    public int CurItemBaseNum
    {
        get { return curItemBaseNum; }
        set { curItemBaseNum = value; }
    }
    
    /// <summary>
    /// Set to true by TimerCallback when a build's remaining time drops to the free time. It
    /// enables Use without sending a request.
    /// </summary>
    public bool EnterFreeState
    { get; set; }

    //制造者对象
    public PropAccelerateBuilder Builder   
    {
        get
        {
            return m_builder;
        }
        set
        {
            m_builder = value;
        }
    }
    //当前对象
    public GameObject CurObj
    {
        get
        {
            return m_curObj;
        }
        set
        {
            m_curObj = value;
        }
    }

    /// <summary>
    /// 初始化UI
    /// </summary>
    protected override void OnInit()
    {
        // Registers the child paths with Trans so they can be looked up by path. Each button click
        // and the scroll-stop callback are then hooked to a method that broadcasts or tracks
        // state.
        Trans.Init(new string[]
		{
			TITLE_LABEL,
            REMAINING_TIME_LABEL,
            SCROLL_VIEW,
			GRID,
            DEC_BTN,
            ADD_BTN,
            ACCE_DESC_LABEL,
            ACCE_TIME_LABEL,
            NUM_LABEL,
            USE_BTN,
            NO_ITEM_LABEL,
            USE_BTN_LABEL,
            LEFT_MOVE_BTN,
            RIGHT_MOVE_BTN
		});
        Trans[LEFT_MOVE_BTN].onClick = OnLeftMoveBtnClick;
        Trans[RIGHT_MOVE_BTN].onClick = OnRightMoveBtnClick;
        Trans[USE_BTN].onClick = OnUseBtnClick;
        Trans[ADD_BTN].onClick = OnAddBtnClick;
        Trans[DEC_BTN].onClick = onDecBtnClick;
        Trans[SCROLL_VIEW].scrollView.onStoppedMoving = onStoppedMoving;
    }

    public override void OnCreate()
    {
        // Item prefabs report clicks through the global event manager by their object name. The
        // listener is removed in OnPreClose.
        Singleton<GlobalEventMgr>.Instance.AddListener<string>("prop_item_click", OnClickItem);
    }

    public override void OnPreClose()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<string>("prop_item_click", OnClickItem);
        // Stops the countdown so it no longer ticks after the window closes.
        Singleton<TimeMgr>.Instance.Close(m_timerID);
    }


    /// <summary>
    /// 滚动停止的回调方法
    /// </summary>
    private void onStoppedMoving()
    {
        // Items are 120 units apart, and the offset is rounded to the nearest item. Example: 300
        // gives 2 with a remainder of 60, so index 3 and a range of 3..6, clamped to count - 1.
        float posX = Trans[SCROLL_VIEW].scrollView.transform.localPosition.x;
        posX = Mathf.Abs(posX);
        int clipIndex = Mathf.FloorToInt(posX / 120);

        if (posX % 120 >= 60)
        {
            clipIndex++;
        }
        m_minClipIndex = clipIndex;
        m_maxClipIndex = clipIndex + 3;
        if (m_maxClipIndex >= m_listItem.Count)
        {
            m_maxClipIndex = m_listItem.Count - 1;
        }
       
    }

 
    /// <summary>
    /// 更新解锁时长系数
    /// </summary>
    public void UpdateItemBaseNum()
    {
        if (null == m_curObj)
        {
            return;
        }
        int timeSpan = 1;
        PropAcceItemData itemData = m_curObj.GetComponent<PropAcceItemData>();
        if (null == itemData)
        {
            Debuger.LogError("No Find Component PropAcceItemData!");
            return;
        }
        else
        {
            timeSpan = itemData.TimeSpan;
        }
        // Time left is measured from the moment the window opened, so it shrinks with every timer
        // tick.
        int timeRemain = m_builder.RemainingTime - m_curProgress;
        // An item with TimeSpan 0 or a finished job returns early and keeps the previous base
        // number.
        if (timeSpan == 0)
        {
            Debuger.LogError("PropAccelerateWindow UpdateItemBaseNum() interval is 0!");
            return;
        }        
        if (timeRemain <= 0)
        {
            return;
        }
        int num = 0;        
        if (m_builder.Type == PropAccelerateType.BUILD)
        {
            // Build jobs subtract the player's free time, which is floored at 0, because the last
            // part of a build can be finished for free.
            int timeFree = Singleton<UserDataMgr>.Instance.FreeTime;
            int tempTime = timeRemain - timeFree;
            if (tempTime < 0)
            {
                tempTime = 0;
            }
            // Example: 1000 seconds left, 300 free and a TimeSpan of 300 give 700 / 300, which
            // rounds up to 3.
            num = Mathf.CeilToInt(tempTime * 1.0f / timeSpan);
        }
        else
        {
            num = Mathf.CeilToInt(timeRemain * 1.0f / timeSpan);
        }        
        int numItem = itemData.Num;
        // The result is capped by the number held. Example: 4 needed and 2 held give 2.
        curItemBaseNum = num < numItem ? num : numItem;        
    }

    /// <summary>
    /// 点击物品的回调事件
    /// </summary>
    /// <param name="strName"></param>
    private void OnClickItem(string strName)
    {
        if (null == m_curObj)
        {
            return;
        }
        
        // strName is the child's name, which InitItems set to its index string.
        GameObject clickObj = Trans[GRID].transform.Find(strName).gameObject;
        if (clickObj == m_curObj)
        {
            return;
        }
        m_curObj.transform.Find("SpriteSelected").gameObject.SetActive(false);
        m_curObj = clickObj;
        m_curObj.transform.Find("SpriteSelected").gameObject.SetActive(true);
        UpdateItemBaseNum();
        // The slider goes to full and the new value is broadcast, so the mediator sets the count
        // to the new item's whole base number.
        UpdateSliderMatchNum();
        Broadcast(OBJECT_CHANGE,Trans[SLIDER].sliderValue);
    }

    /// <summary>
    /// 初始化Arg
    /// </summary>
    public void InitArg()
    {
        // Types without a case leave m_argData as it was, and InitList reads it next.
        switch (m_builder.Type)
        {
            case PropAccelerateType.BARRACKS_TRAIN:
                {
                    m_argData = TableDataMgr.GetTable<ArgsTable>().GetDataByName(PropAccelerateFlag.BARRACKS_TRAIN);
                    break;
                }
            case PropAccelerateType.WAR_FORT:
                {
                    m_argData = TableDataMgr.GetTable<ArgsTable>().GetDataByName(PropAccelerateFlag.WAR_FORT);
                    break;
                }
            case PropAccelerateType.HEAL_HURT_SOLDIER:
                {
                    m_argData = TableDataMgr.GetTable<ArgsTable>().GetDataByName(PropAccelerateFlag.HEAL_HURT_SOLDIER);
                    break;
                }
            case PropAccelerateType.RESEARCH:
                {
                    m_argData = TableDataMgr.GetTable<ArgsTable>().GetDataByName(PropAccelerateFlag.RESEARCH);
                   
                    break;
                }
            case PropAccelerateType.BUILD:
                {
                    m_argData = TableDataMgr.GetTable<ArgsTable>().GetDataByName(PropAccelerateFlag.BUILD);
                    break;
                }
            case PropAccelerateType.FORGE_EQUIP:
                {
                    m_argData = TableDataMgr.GetTable<ArgsTable>().GetDataByName(PropAccelerateFlag.FORGE_EQUIP);

                    break;
                }
            default:
                {
                    break;
                }
        }
    }
   
    /// <summary>
    /// 初始化标题
    /// </summary>
    public void InitTitle()
    {

        switch (m_builder.Type)
        {
            case PropAccelerateType.BARRACKS_TRAIN:
                {
                    // Each type shows its own localized title key.
                    Trans[TITLE_LABEL].text = LocalizationMgr.GetLanguage("PropSpeedText2");

                    break;
                }
            case PropAccelerateType.WAR_FORT:
                {
                    Trans[TITLE_LABEL].text = LocalizationMgr.GetLanguage("PropSpeedText5");
                    break;
                }
            case PropAccelerateType.HEAL_HURT_SOLDIER:
                {
                    Trans[TITLE_LABEL].text = LocalizationMgr.GetLanguage("PropSpeedText3");
                    break;
                }
            case PropAccelerateType.RESEARCH:
                {
                    Trans[TITLE_LABEL].text = LocalizationMgr.GetLanguage("PropSpeedText4");
                    break;
                }
            case PropAccelerateType.BUILD:
                {
                    Trans[TITLE_LABEL].text = LocalizationMgr.GetLanguage("PropSpeedText1");
                    break;
                }
            case PropAccelerateType.FORGE_EQUIP:
                {
                    Trans[TITLE_LABEL].text = LocalizationMgr.GetLanguage("PropSpeedText14");
                    break;
                }
            default:
                {
                    break;
                }
        }
    }
    /// <summary>
    /// 加载道具列表
    /// </summary>
    public void InitList()
    {
        // The arg value is a list of "type,subtype" pairs separated by '|'. Each pair adds every
        // held item of that kind.
        string[] stemp = m_argData.Value.Split('|');
        foreach (string s in stemp)
        {           
            string[] stempItem = s.Split(',');
            bool bIsItemTrue = true;
            int temp;
            int itemType = 0;
            int itemSubType = 0;
            if (int.TryParse(stempItem[0], out temp))
            {
                itemType = temp;       
            }
            else
            {
                // A pair whose parts do not parse as integers is logged and adds nothing.
                bIsItemTrue = false;
            }

            if (int.TryParse(stempItem[1], out temp))
            {
                itemSubType = temp;
            }
            else
            {
                bIsItemTrue = false;
            }

            if (bIsItemTrue)
            {
                var itemsByType=Singleton<ServerDataMgr>.Instance.GetItemInfoFromTypeAndSub(itemType, itemSubType);
                foreach (var item in itemsByType)
                {
                    // Items with a count of 0 are left out, so an empty list means the player has
                    // nothing usable.
                    if (item.count == 0)
                    {
                        continue;
                    }
                    m_listItem.Add(item);
                }
                
            }
            else
            {
                Debuger.LogError("PropAccelerateWindow InitList() Error!");
            }
        }
    }

    /// <summary>
    /// 初始化计时器
    /// </summary>
    public void InitTimer()
    {
        // m_curProgress counts the callbacks as seconds, and the returned id is kept for Close.
        m_timerID= Singleton<TimeMgr>.Instance.ScheduleUpdate(new TimeCallBack(TimerCallback), 1.0f, true);

    }
  
    /// <summary>
    /// 初始化部分的样式 
    /// </summary>
    public void InitWindow()
    {
        Trans[ACCE_DESC_LABEL].text = LocalizationMgr.GetLanguage("AccelerationTime")+" :";
        Trans[USE_BTN_LABEL].text = UIUtil.XLAT("Use", true, true);       
        // Elapsed share of the job. Example: a start of 1000, a total of 600 and a server time of
        // 1300 give 0.5.
        Trans[PROGRESS_BAR].progressBar.value =
            (Singleton<TimeDataMgr>.Instance.ServerTime - m_builder.progress.StartTime) * 1.0f / m_builder.progress.TotalTime;
        Trans[REMAINING_TIME_LABEL].text = DataUtil.SecondsFormat(m_builder.RemainingTime);
    }

    /// <summary>
    /// 初始化使用按钮的状态
    /// </summary>
    public void InitUseBtnState()
    {
        // With no items, every control is disabled and the slider line is grayed. Otherwise all
        // are enabled again.
        if (m_listItem.Count == 0)
        {
            Trans[USE_BTN].button.state = UIButtonColor.State.Disabled;
            Trans[USE_BTN].boxcollider.enabled = false;

            Trans[LEFT_MOVE_BTN].button.state = UIButtonColor.State.Disabled;
            Trans[LEFT_MOVE_BTN].boxcollider.enabled = false;

            Trans[RIGHT_MOVE_BTN].button.state = UIButtonColor.State.Disabled;
            Trans[RIGHT_MOVE_BTN].boxcollider.enabled = false;

            Trans[ADD_BTN].button.state = UIButtonColor.State.Disabled;
            Trans[ADD_BTN].boxcollider.enabled = false;

            Trans[DEC_BTN].button.state = UIButtonColor.State.Disabled;
            Trans[DEC_BTN].boxcollider.enabled = false;

            Trans[SLIDER].boxcollider.enabled = false;
            Trans[THUMB].boxcollider.enabled = false;
            Trans[FORE_GROUND].transform.GetComponent<UIShaderSprite>().SetShader(Shader.Find("Sprites/DirectGray"));
        }
        else
        {
            Trans[USE_BTN].button.state = UIButtonColor.State.Normal;
            Trans[USE_BTN].boxcollider.enabled = true;
            Trans[LEFT_MOVE_BTN].button.state = UIButtonColor.State.Normal;
            Trans[LEFT_MOVE_BTN].boxcollider.enabled = true;

            Trans[RIGHT_MOVE_BTN].button.state = UIButtonColor.State.Normal;
            Trans[RIGHT_MOVE_BTN].boxcollider.enabled = true;

            Trans[ADD_BTN].button.state = UIButtonColor.State.Normal;
            Trans[ADD_BTN].boxcollider.enabled = true;

            Trans[DEC_BTN].button.state = UIButtonColor.State.Normal;
            Trans[DEC_BTN].boxcollider.enabled = true;

            Trans[SLIDER].boxcollider.enabled = true;
            Trans[THUMB].boxcollider.enabled = true;
        }

    }

    /// <summary>
    /// 初始化没有道具时的提示
    /// </summary>
    public void InitNoItemLabel()
    {
        if (m_listItem.Count == 0)
        {
            Trans[NO_ITEM_LABEL].gameObject.SetActive(true);
        }
        else 
        {
            Trans[NO_ITEM_LABEL].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化可加速的物品
    /// </summary>
    public void InitItems()
    {
        bool first = true; //是否是第一个对象
        int index = 0; //物品的索引

        if (m_listItem.Count == 0)
        {
            Debuger.LogError("no item!");
        }
        foreach (ItemsField item in m_listItem)
        {            
            // A prefab child is created for each listed item, in list order, so each grid child's
            // position equals its Index.
            GameObject resourceItem = Singleton<ResourceMgr>.Instance.Load<UnityEngine.Object>("Prefabs/UI/Common/itemPropAccelerate", LoadType.Resources) as GameObject;
            GameObject go = NGUITools.AddChild(Trans[GRID].gameObject, resourceItem);
            ItemPB itemPB = TableDataMgr.GetTable<ItemTable>().GetData(item.item_id);
            go.transform.Find("LabelNum").GetComponent<UILabel>().text = item.count.ToString();

            go.transform.Find("LabelDesc").GetComponent<UILabel>().text = LocalizationMgr.GetLanguage(itemPB.Name);
           
            //发送数据到该物品对象上
            go.GetComponent<PropAcceItemData>().ItemID = item.item_id;
            go.GetComponent<PropAcceItemData>().Num = item.count;
            go.GetComponent<PropAcceItemData>().Index = index;
            // The item table's ItemVal is used as the seconds one item removes, which UpdateTime
            // and UpdateItemBaseNum multiply and divide by.
            go.GetComponent<PropAcceItemData>().TimeSpan = itemPB.ItemVal;
            // Naming the child by index lets OnClickItem find it through the grid by name.
            go.name = System.Convert.ToString(index);
            if (first)
            {
                go.transform.Find("SpriteSelected").gameObject.SetActive(true);
                m_curObj = go;
                first = false;
            }
            else
            {
                go.transform.Find("SpriteSelected").gameObject.SetActive(false);
            }
            index++;
        }
        // More than four items show the first four; otherwise all are visible, and an empty list
        // gives a range of 0..-1.
        if (m_listItem.Count > NUM_ITEM_DESIGNED)
        {
            m_minClipIndex = 0;
            m_maxClipIndex = 3;
        }
        else
        {
            m_minClipIndex = 0;
            m_maxClipIndex = m_listItem.Count - 1;
        }
        // These compute the base number for the first item and set the slider to full. Both return
        // early when the list is empty.
        UpdateItemBaseNum();
        UpdateSliderMatchNum();


    }

    /// <summary>
    /// 让物品数量与滑动条成一定比例
    /// </summary>
    public void UpdateSliderMatchNum()
    {
        if (null == m_curObj)
        {
            return;
        }
        // Sets the slider to full whenever an item is selected, so the rounded count equals
        // CurItemBaseNum.
        SetSliderValue(1f);
    }


    /// <summary>
    /// 判断是否有加速道具
    /// </summary>
    /// <returns></returns>
    public bool HasData()
    {
        if (m_listItem.Count == 0)
        {
            return false;
        }        
        return true;
    }
    /// <summary>
    /// 左移光标
    /// </summary>
    /// <returns></returns>
    public void  LeftMoveCusor()
    {
        
        if (null == m_curObj)
        {
            return;
        }        
        // Index is the item's grid position from InitItems. GetChild below depends on children
        // staying in that order.
        int index = m_curObj.GetComponent<PropAcceItemData>().Index;
        if (index - 1 >= 0)
        {
            if (index - 1 < m_minClipIndex)
            {
                m_minClipIndex--;
                m_maxClipIndex--;
                // Moving past the left edge shifts the range by one and scrolls so the new item is
                // first. Example: from index 3 with a minimum of 3, the new range is 2..5 and the
                // scroll target is -240.
                SpringPanel.Begin(Trans[SCROLL_VIEW].gameObject, new Vector3(-(index - 1) * 120, 0, 0), 10);

            }
           
            m_curObj.transform.Find("SpriteSelected").gameObject.SetActive(false);
            m_curObj = Trans[GRID].transform.GetChild(index - 1).gameObject;

            m_curObj.transform.Find("SpriteSelected").gameObject.SetActive(true);
            UpdateItemBaseNum();
            UpdateSliderMatchNum();
            Broadcast(OBJECT_CHANGE, Trans[SLIDER].sliderValue);
        }
    }

    /// <summary>
    /// 右移光标
    /// </summary>
    /// <returns></returns>
    public void RightMoveCusor()
    {
        
        if (null == m_curObj)
        {
            return ;
        }        
        int index = m_curObj.GetComponent<PropAcceItemData>().Index;
        if (index + 1 < m_listItem.Count)
        {
            if (index + 1 > m_maxClipIndex)
            {
                m_minClipIndex++;
                m_maxClipIndex++;
                // Moving past the right edge scrolls so the new item becomes the last of the four
                // shown. Example: from 3 to 4, the range is 1..4 and the target is -120.
                SpringPanel.Begin(Trans[SCROLL_VIEW].gameObject, new Vector3(-(index - 2) * 120, 0, 0), 10);

            }
            
            m_curObj.transform.Find("SpriteSelected").gameObject.SetActive(false);
            m_curObj = Trans[GRID].transform.GetChild(index + 1).gameObject;

            m_curObj.transform.Find("SpriteSelected").gameObject.SetActive(true);
            UpdateItemBaseNum();
            UpdateSliderMatchNum();
            Broadcast(OBJECT_CHANGE, Trans[SLIDER].sliderValue);
        }
           
    }

    /// <summary>
    /// 设置数量的标题
    /// </summary>
    /// <param name="num"></param>
    public void SetNumLabel(int num)
    {
        Trans[NUM_LABEL].text = num.ToString();
    }

    /// <summary>
    /// 设置加速时间
    /// </summary>
    /// <param name="strAcceTime"></param>
    public void SetAcceTimeLabel(string strAcceTime)
    {
        Trans[ACCE_TIME_LABEL].text = strAcceTime;
    }

    /// <summary>
    /// 设置滑动条的值
    /// </summary>
    /// <param name="sliderValue"></param>
    public void SetSliderValue(float sliderValue)
    {
        Trans[SLIDER].sliderValue = sliderValue;
    }


    /// <summary>
    /// 设置使用按钮的状态
    /// </summary>
    /// <param name="bState"></param>
    public void SetUseBtnState(bool bState)
    {
        if (bState)
        {
            Trans[USE_BTN].button.state = UIButtonColor.State.Normal;
            Trans[USE_BTN].boxcollider.enabled = true;
        }
        else
        {
            Trans[USE_BTN].button.state = UIButtonColor.State.Disabled;
            Trans[USE_BTN].boxcollider.enabled = false;
        }
    }



    /// <summary>
    /// 定时器回调函数
    /// </summary>
    private void TimerCallback()
    {
        // Each tick adds one second. The progress bar uses server time, while the label counts
        // down from the value captured when the window opened.
        m_curProgress++;
        int totalTime = m_builder.progress.TotalTime;
        int curTime = Singleton<TimeDataMgr>.Instance.ServerTime - m_builder.progress.StartTime;

        Trans[PROGRESS_BAR].progressBar.value = (curTime * 1.0f) / totalTime;
        Trans[REMAINING_TIME_LABEL].text = DataUtil.SecondsFormat(m_builder.RemainingTime - m_curProgress);
        // Once a build's remaining time reaches the free time, the button reads Free. The flag
        // stays set for the rest of the window's life.
        if (m_builder.Type == PropAccelerateType.BUILD)
        {
            int timeFree = Singleton<UserDataMgr>.Instance.FreeTime;                        
            if (m_builder.RemainingTime - m_curProgress <= timeFree)
            {
                Trans[USE_BTN_LABEL].text = UIUtil.XLAT("Free", true, false);
                EnterFreeState = true;
            }
        }
        // The timer stops when the local countdown reaches 0, and TIMER_END makes the mediator pop
        // the window.
        if (m_curProgress >= m_builder.RemainingTime)
        {
            Singleton<TimeMgr>.Instance.Close(m_timerID);
            Broadcast(TIMER_END);
        }
    }

    /// <summary>
    /// 滑动条改变的回调函数
    /// </summary>
    public void OnSliderChange()
    {
        // Passes the slider's current value to the mediator, which turns it into a count.
        Broadcast(SLIDER_CHANGE, Trans[SLIDER].sliderValue);
    }

    /// <summary>
    /// 增加按钮的回调函数
    /// </summary>
    private void OnAddBtnClick()
    {
        Broadcast(ADD);
    }

    /// <summary>
    /// 减少按钮的回调函数
    /// </summary>
    void onDecBtnClick()
    {
        Broadcast(DECREASE);
    }
    /// <summary>
    /// 使用按钮的回调函数
    /// </summary>
    private void OnUseBtnClick()
    {
        Broadcast(USE);
    }
    
   
    /// <summary>
    /// 向右移动光标按钮的回调函数
    /// </summary>
    private void OnRightMoveBtnClick()
    {
        Broadcast(RIGHT_MOVE);
    }   
    
    /// <summary>
    /// 向左移动光标按钮的回调函数
    /// </summary>
    private void OnLeftMoveBtnClick()
    {
        Broadcast(LEFT_MOVE);
    }

    private void Start()
    {
        // Unity calls Start before the first frame update, so the window opens outside the free
        // state.
        EnterFreeState = false;
    }
}
