/*
 * Full-screen daily task screen showing the score, a countdown to the event end, a score track of
 * eight reward boxes and a scrolling task list. InitWindow runs from the task list response and
 * reads score, finished counts and box flags from DailyTaskDataCenter, and reward and task rows
 * from the tables. A box click maps the button back to a score threshold and broadcasts the
 * matching reward row, which opens the detail popup. The timer subscription made in OnInit updates
 * the countdown and is removed in OnPreClose, together with the pooled rows and cached point
 * lists.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using SoltaTo.PB.Table;

class DailyTaskWindow : UIFullScreen
{
    const string closeBtn = "Top/CloseButton";
    const string nameLabel = "Top/NameLabel";

    const string backButton = "Top/BackButton";

    const string taskSlider = "Middle/ProgressScrollview/taskProgress/taskSlider";
    const string node1_score = "Middle/ProgressScrollview/taskProgress/node1/Sprite/Label";
    const string node2_score = "Middle/ProgressScrollview/taskProgress/node2/Sprite/Label";
    const string node3_score = "Middle/ProgressScrollview/taskProgress/node3/Sprite/Label";
    const string node4_score = "Middle/ProgressScrollview/taskProgress/node4/Sprite/Label";
    const string node5_score = "Middle/ProgressScrollview/taskProgress/node5/Sprite/Label";
    const string node6_score = "Middle/ProgressScrollview/taskProgress/node6/Sprite/Label";
    const string node7_score = "Middle/ProgressScrollview/taskProgress/node7/Sprite/Label";
    const string node8_score = "Middle/ProgressScrollview/taskProgress/node8/Sprite/Label";

    const string box1_btn = "Middle/ProgressScrollview/taskProgress/node1/boxBtn";
    const string box2_btn = "Middle/ProgressScrollview/taskProgress/node2/boxBtn";
    const string box3_btn = "Middle/ProgressScrollview/taskProgress/node3/boxBtn";
    const string box4_btn = "Middle/ProgressScrollview/taskProgress/node4/boxBtn";
    const string box5_btn = "Middle/ProgressScrollview/taskProgress/node5/boxBtn";
    const string box6_btn = "Middle/ProgressScrollview/taskProgress/node6/boxBtn";
    const string box7_btn = "Middle/ProgressScrollview/taskProgress/node7/boxBtn";
    const string box8_btn = "Middle/ProgressScrollview/taskProgress/node8/boxBtn";

    const string curScoreLbl = "Middle/scoreLbl";
    const string remainTimeLbl = "Middle/remainTimeLbl";
    const string remainTimeDesLbl = "Middle/remainTimeDecLbl";
    const string middleLbl = "taskContainer/middleLbl";

    const string scrollview = "ScrollView";
    const string grid = "ScrollView/Grid";
    const string foreGround = "Middle/ProgressScrollview/taskProgress/taskSlider/Foreground";
    const string jinduSpr = "Middle/ProgressScrollview/taskProgress/taskSlider/Foreground/JinduSpr";

    /// <summary>
    /// Copy of the response's total score, compared against thresholds by UpdateBoxButtonState.
    /// </summary>
    int totalScore;

	/// <summary>
	/// The two arrays are index-aligned: slot i holds node i+1's score label and box button.
	/// </summary>
	string[] nodeStr = new string[]{ node1_score, node2_score, node3_score, node4_score, node5_score, node6_score, node7_score, node8_score };
	string[] boxString = new string[] { box1_btn, box2_btn, box3_btn, box4_btn, box5_btn, box6_btn, box7_btn, box8_btn };
    /// <summary>
    /// Filled in place by TimeDataMgr through ref calls in InitWindow and OnTimer.
    /// </summary>
    TimeInfo timeInfo = new TimeInfo();

    /// <summary>
    /// rewardScoreList holds the distinct reward Points in table order and also gives box ids for
    /// clicks; pointList holds the level-1 thresholds.
    /// </summary>
    List<int> rewardScoreList = new List<int>();
    List<int> pointList = new List<int>();

    protected override void OnInit()
    {
        Trans.Init(closeBtn, taskSlider, node1_score, node2_score, node3_score, node4_score, node5_score, node6_score, box1_btn, box2_btn, box3_btn, box4_btn, box5_btn, box6_btn, curScoreLbl, remainTimeLbl, middleLbl, scrollview, grid);
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backButton].onClick = OnBackBtnClick;

        Trans[box1_btn].onClick = () => OnBoxBtnClick(box1_btn);
        Trans[box2_btn].onClick = () => OnBoxBtnClick(box2_btn);
        Trans[box3_btn].onClick = () => OnBoxBtnClick(box3_btn);
        Trans[box4_btn].onClick = () => OnBoxBtnClick(box4_btn);
        Trans[box5_btn].onClick = () => OnBoxBtnClick(box5_btn);
        Trans[box6_btn].onClick = () => OnBoxBtnClick(box6_btn);
        Trans[box7_btn].onClick = () => OnBoxBtnClick(box7_btn);
        Trans[box8_btn].onClick = () => OnBoxBtnClick(box8_btn);

        // Paired with the removal in OnPreClose, so a closed window stops receiving ticks.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
    }

    void Start()
    {
        SetTitleName(nameLabel, "DailyTask");//每日任务
    }

    void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // The callback updates timeInfo in place; once IsTimeEnd is set, the label keeps its last
        // value.
        func(ref timeInfo);
        if (!timeInfo.IsTimeEnd)
        {
            UpdateTimeRemain(timeInfo.RemainTime);
        }
    }

    /// <summary>
    /// 更新时间文本显示
    /// </summary>
    public void UpdateTimeRemain(int remainTime)
    {
        Trans[remainTimeLbl].text = DataUtil.SecondsFormat(remainTime);
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    public void InitWindow(DailyTaskVO vo)
    {
        Trans[curScoreLbl].text = UIUtil.XLAT("GoldActivity_Title01", false, false) + "：" + vo.total_score.ToString();
        Trans[remainTimeDesLbl].text = UIUtil.XLAT("LeftTime", false, false);
        Trans[middleLbl].text = UIUtil.XLAT("Mission");
        totalScore = vo.total_score;
        UpdateBoxButtonState();

        timeInfo.StartTime = vo.open_time;
        // Example: open 1000 and end 87400 give a TotalTime of 86400 seconds.
        timeInfo.TotalTime = vo.end_time - vo.open_time;
        Singleton<TimeDataMgr>.Instance.GetProgress(ref timeInfo);

        List<DailyTaskRewardPB> rewardList = TableDataMgr.GetTable<DailyTaskRewardTable>().GetAllData();
        //初始化节点上的积分数
        for (int i = 0; i < rewardList.Count; i++)
        {
            // Duplicates are skipped; for example Points 20, 20, 50 across levels give [20, 50],
            // and node k shows the k-th value.
            if (!rewardScoreList.Contains(rewardList[i].Points))
                rewardScoreList.Add(rewardList[i].Points);
        }
        for (int k = 0; k < rewardScoreList.Count; k++)
        {
            Trans[nodeStr[k]].text = rewardScoreList[k].ToString();
        }

        List<DailyTaskPB> taskList = TableDataMgr.GetTable<DailyTaskTable>().GetAllData();
        //已完成的任务排在后面
        List<int> lineyijiesuo = new List<int>();
        // Unfinished tasks are attached first in table order, and finished ones are attached in a
        // second pass, so they sit at the end of the grid.
        for (int i = 0; i < taskList.Count; i++)
        {
            int num = Singleton<DailyTaskDataCenter>.Instance.GetDicData(taskList[i].ID);
            // A task counts as finished once its count reaches Num; a missing count reads as 0, so
            // the task stays unfinished.
            if (taskList[i].Num > num)
            {
                GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/DailyTask/dailytaskItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
                obj.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].scrollView;
                obj.transform.GetComponent<ItemDailyTask>().InitItem(taskList[i]);
            }
            else
            {
                lineyijiesuo.Add(i);
            }
        }
        for (int j = 0; j < lineyijiesuo.Count; j++)
        {
            GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/DailyTask/dailytaskItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
            obj.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].scrollView;
            obj.transform.GetComponent<ItemDailyTask>().InitItem(taskList[lineyijiesuo[j]]);
        }

        // The bar fraction is total score over the last reward row's Points; for example 60 of 120
        // gives 0.5.
        Trans[taskSlider].progressBarValue = (float)vo.total_score / rewardList[rewardList.Count - 1].Points;
        Vector3 v3 = Trans[jinduSpr].transform.localPosition;
        // The marker moves along the foreground sprite; for example width 400 at 0.5 puts it at x
        // 200.
        Trans[jinduSpr].transform.localPosition = new Vector3(Trans[foreGround].sprite.width * Trans[taskSlider].progressBarValue, v3.y, v3.z);

        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    public void UpdateBoxButtonState()
    {
        // Box thresholds come from level-1 rows only, whatever the castle level.
        List<DailyTaskRewardPB> rewardList = TableDataMgr.GetTable<DailyTaskRewardTable>().GetDataByLevel(1);
        for (int i = 0; i < rewardList.Count; i++)
        {
            pointList.Add(rewardList[i].Points);
        }
        int index = 0;
        // index ends at the count of leading thresholds at or below the score; for example [20,
        // 50, 100] with a score of 60 gives 2.
        for (; index < pointList.Count; index++)
        {
            //如果积分值此时小于礼包所配置要达到的积分——>宝箱状态为未达到
            if (pointList[index] > totalScore)
            {
                //此宝箱状态未达到
                break;
            }
        }

        for (int i = 0; i < boxString.Length; i++)
        {
            // Reached boxes get the reached sprite and the glow effect; the rest get the other
            // sprite and lose the effect.
            if (i < index)
            {
                Trans[boxString[i]].spriteName = "TY_HuoYueBXiang_02";
                SingletonMB<EffectMgr>.Instance.AddEffect("Prefabs/Effect/UI/EF_UI_dailytaskeffect", Trans[boxString[i]].transform, Vector3.zero);
            }
            else
            {
                Trans[boxString[i]].spriteName = "TY_HuoYueBXiang_03";
                //隐藏特效
                SingletonMB<EffectMgr>.Instance.RemoveEffect("Prefabs/Effect/UI/EF_UI_dailytaskeffect", Trans[boxString[i]].transform);
            }
            //给数据中心已经领取过的宝箱状态赋值
            bool state = Singleton<DailyTaskDataCenter>.Instance.GetBoxState(i + 1);
            if (state)
            {
                Trans[boxString[i]].spriteName = "TY_HuoYueBXiang_01";
                SingletonMB<EffectMgr>.Instance.RemoveEffect("Prefabs/Effect/UI/EF_UI_dailytaskeffect", Trans[boxString[i]].transform);
            }
        }
    }

    void OnBoxBtnClick(string boxStr)
    {
        // Finds the slot of the clicked button path in boxString.
        int i = 0;
        for (; i < boxStr.Length; i++)
        {
            if (boxString[i].Equals(boxStr))
                break;
        }

        //boxID的值同时也等于积分数
        int boxID = rewardScoreList[i];
        // Reward rows are picked by castle level and box points, and only the first match is
        // broadcast; no match does nothing.
        CityEntity ce = CityMgr.GetEntitySingle(BuildType.Castle);

        List<DailyTaskRewardPB> resourcesList = TableDataMgr.GetTable<DailyTaskRewardTable>().GetDataByLevelAndPoint(ce.EntityVO.Level, boxID);
        if (resourcesList.Count == 0)
        {
            return;
        }
        AppFacade.Instance.SendNotification<DailyTaskRewardPB>("show_box_reward_detail_window", resourcesList[0]);
    }

    public override void OnPreClose()
    {
        // The lists are cleared so the next InitWindow rebuilds them, and PreClose is broadcast
        // last so the mediator clears View after cleanup.
        rewardScoreList.Clear();
        pointList.Clear();
        ReleaseToPool();
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        Broadcast(PreClose);
    }

    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[grid].transform, false);
    }

}
