/*
 * Shows a floating menu of function buttons above one city building and keeps it pinned to that
 * building on screen every frame. IntiItemView stores the building entity and sets the title. It
 * then reuses or clones item objects from a template to match the button list, places each one on
 * an arc through GetItemPosition, and hides any surplus items instead of destroying them. For a
 * gold mine with work time info, it also hooks OnTimer to the shared timer event so the
 * remaining-time label counts down. OnDisable removes that hook.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Table;

public class FunctionWindow : UIBase
{

    #region 定义UI路径

    private const string BuildingName = "Title/BuildingName";
    private const string TimeSprite = "Time";
    private const string TimeLabel = "Time/Label";

    private const string FunctionItem = "Item";
    private const string Background = "Background";
    #endregion


    /// <summary>
    /// Pool of item objects that only grows. Slot i shows the i-th button of the latest
    /// IntiItemView call, and slots past the list length stay hidden.
    /// </summary>
    private   List<GameObject> itemList = new List<GameObject>();
    
    private Vector3 entityViewPosition;
    private CityEntityVO entityVo;

    /// <summary>
    /// 时间信息
    /// </summary>
    private TimeInfo timeInfo;

    private string _timeXLAT;

    protected override void OnInit()
    {
        Trans.Init(BuildingName, FunctionItem, TimeSprite, TimeLabel, Background);
        
    }

    private void LateUpdate()
    {
        // Re-projected every frame so the menu follows camera movement; the scale also tracks the
        // camera's size factor.
        transform.position = Singleton<GameCameraMgr>.Instance.WorldPosToUIPos(entityViewPosition);
        transform.localScale = Singleton<GameCameraMgr>.Instance.SizeToUIScale();
    }

    public void IntiItemView(CityEntityVO vo,List<WorldButtonPB> list)
    {
        entityVo = vo;
        entityViewPosition = vo.Position;
        // The anchor is moved 2 units along z from the building position before LateUpdate
        // projects it into UI space.
        entityViewPosition.z = entityViewPosition.z - 2f;
        Trans[BuildingName].text = UIUtil.XLAT(vo.BuildData.Name, true, false);
        // The background appears only when there are two or more buttons.
        Trans[Background].activeSelf = list.Count > 1 ? true : false;
        // With more pooled items than buttons, the extra slots are deactivated. Otherwise every
        // existing slot is reused and the missing ones are cloned.
        if(itemList.Count > list.Count)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if(i < list.Count)
                    InstantiateItem(itemList[i], list[i],list.Count,i);
                else
                    itemList[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (i < itemList.Count)
                    InstantiateItem(itemList[i], list[i],list.Count,i);
                else
                {
                    // The clone comes from the template item; InstantiateItem then reparents it
                    // under this window and activates it.
                    GameObject item = Instantiate(Trans[FunctionItem].gameObject);
                    InstantiateItem(item,list[i],list.Count,i);
                    itemList.Add(item);
                }
            }
        }
        if (vo.Type == BuildType.GoldMine && vo.WorkTimeInfo != null)
        {
            // timeInfo is kept from the last gold-mine call, so OnTimer keeps using it until it is
            // replaced.
            timeInfo = vo.WorkTimeInfo;
            _timeXLAT = UIUtil.XLAT("Remain", false, false);
            Trans[TimeSprite].activeSelf = true;
            // Keeps a single subscription across repeated calls; the handler is finally removed in OnDisable.
            Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
            Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
        }
        else
        {
            Trans[TimeSprite].activeSelf = false;
        }
    }

    void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // Guards ticks that arrive before any gold-mine time info has been assigned.
        if (timeInfo == null)
        {
            return;
        }
        // The timer callback advances timeInfo in place through the ref parameter; the label is
        // then refreshed or hidden from the updated value.
        func(ref timeInfo);
        if (!timeInfo.IsTimeEnd)
        {
            Trans[TimeLabel].text = _timeXLAT + ":" +  DataUtil.SecondsFormat(timeInfo.RemainTime);
        }
        else
        {
            // Once the time ends, the whole time widget is hidden rather than left showing zero.
            Trans[TimeSprite].activeSelf = false;
        }
    }

    private void InstantiateItem(GameObject obj,WorldButtonPB button,int count,int index)
    {
        obj.name = button.Icon;
        obj.transform.parent = transform;
        // GetItemPosition expects a 1-based index, so the 0-based slot index is shifted by one.
        obj.transform.localPosition = GetItemPosition(count, index + 1);
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        FunctionItem itemView = obj.GetComponent<FunctionItem>();
        if (itemView == null)
        {
            itemView = obj.AddComponent<FunctionItem>();
        }
        // This check runs after activation, so a null entity leaves the item visible but never
        // given its button data.
        if (entityVo == null)
        {
            Debuger.LogError("FunctionWindow InstantiateItem() entityVO is null!");
            return;
        }
        itemView.InitView(button, entityVo);
    }

    public CityEntityVO GetBuildingEntityVO()
    {
        return entityVo;
    }
    
    /// <summary>
    /// Lays count items on a shallow arc centred on x = 0, with outer items raised. Even count 4:
    /// indices 1 to 4 give f = -1, 0, 0, 1, so the positions are (-180,-80), (-60,-110), (60,-110),
    /// (180,-80). Odd count 3: f = -1, 0, 1 gives (-120,-90), (0,-110), (120,-90). Odd count 5 at
    /// index 1: f = -2, so x = -240 + 10 = -230 and y = -110 + 60 = -50.
    /// </summary>
    private Vector3 GetItemPosition(int count, int index)
    {
        if (count % 2 == 0)
        {
            float dis = -60;
            float m_offest = -110;
            // For even counts both middle items get f = 0; the upper half counts from count/2 + 1,
            // so the two halves mirror each other about the centre gap.
            int f = index > count / 2 ? index - (count / 2 + 1) : index - (count / 2);
            if (f == 0)
            {
                return new Vector3(index > count / 2 ? Mathf.Abs(dis) : dis, m_offest, 0);
            }
            float pos_x = index > count / 2 ? Mathf.Abs(dis) + f * 120 : dis + f * 120;
            float pos_y = m_offest + Mathf.Abs(f) * 30;
            return new Vector3(pos_x, pos_y, 0);
        }
        else
        {
            float dis = 0;
            float m_offest = -110;
            int f = index - (count + 1) / 2;
            if (f == 0)
            {
                return new Vector3(dis, m_offest, 0);
            }
            // Each step away from the centre is 120 wide, pulled inward by 10 for every step
            // beyond the first. The lift grows as |f| + f², so the arc steepens toward the edges.
            float pos_x = f < 0 ? (dis + f * 120 + (Mathf.Abs(f) - 1) * 10) : dis + f * 120 - (Mathf.Abs(f) - 1) * 10;
            float pos_y = m_offest + (Mathf.Abs(f) + Mathf.Pow(f, 2)) * 10;
            return new Vector3(pos_x, pos_y, 0);
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Pairs with the subscription made in IntiItemView, so a disabled window gets no timer
        // ticks.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
    }
}
