/*
 * Main tab of the gold activity. It shows the player's points, a progress bar toward the last of
 * three reward boxes, box markers placed along that bar, and each box's look and draw state.
 * OnInit loads the login-reward rows, and the box labels, bar, marker positions and click handlers
 * all read them at slots 0, 1 and 2. UpdateView reads the activity response from ActivityDataMgr
 * and fills BoxDrawState, which the click handlers later pass on. A click remembers the box id and
 * sends show_box_award_win. UpdateBox later uses that remembered id to mark the box drawn.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class GoldActivityContainer : UIBase
{
    private const string integralLbl = "bottomBorderSpr/integralLbl";

    private const string integralNumLbl = "bottomBorderSpr/integralNumLbl";

    private const string progress = "progress";

    private const string treasureBox01 = "progress/jiantou01/treasureBox01";

    private const string treasureBoxNumLbl01 = "progress/jiantou01/treasureBox01/treasureBoxNumLbl01";

    private const string treasureBox02 = "progress/jiantou02/treasureBox02";

    private const string treasureBoxNumLbl02 = "progress/jiantou02/treasureBox02/treasureBoxNumLbl02";

    private const string treasureBox03 = "progress/jiantou03/treasureBox03";

    private const string treasureBoxNumLbl03 = "progress/jiantou03/treasureBox03/treasureBoxNumLbl03";

    private const string titleLbl = "scrollViewBg/titleLbl";

    private const string scrollView = "scrollViewBg/scrollView";

    private const string loopTool = "scrollViewBg/scrollView/loopTool";

    private const string jiantou01 = "progress/jiantou01";

    private const string jiantou02 = "progress/jiantou02";

    private const string jiantou03 = "progress/jiantou03";

    /// <summary>
    /// Id of the box last clicked (1001, 1002 or 1003), read by UpdateBox; it stays 0 until the
    /// first click.
    /// </summary>
    private int box_id;

    private GoldActivityResp resp;

    /// <summary>
    /// Reward rows for the three boxes in the order the table returns them; slots 0 to 2 line up
    /// with boxsStr and with BoxDrawState.
    /// </summary>
    private List<GoldActivityRewardPB> rewards = new List<GoldActivityRewardPB>();

    /// <summary>
    /// Widget paths of the three boxes, indexed the same way as rewards so that UpdateBoxView can
    /// loop over them.
    /// </summary>
    private string[] boxsStr = new string[3];

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            GoldActivityContainer.loopTool,
            GoldActivityContainer.treasureBox03,
            GoldActivityContainer.integralLbl,
            GoldActivityContainer.scrollView,
            GoldActivityContainer.treasureBoxNumLbl01,
            GoldActivityContainer.treasureBox02,
            GoldActivityContainer.treasureBoxNumLbl03,
            GoldActivityContainer.treasureBox01,
            GoldActivityContainer.titleLbl,
            GoldActivityContainer.treasureBoxNumLbl02,
            GoldActivityContainer.integralNumLbl,
            GoldActivityContainer.progress,
            GoldActivityContainer.jiantou01,
            GoldActivityContainer.jiantou02,
            GoldActivityContainer.jiantou03
        });
        InitEvent();
        // Loaded here in OnInit so that Start, UpdateView and the click handlers can read it
        // later.
        rewards = TableDataMgr.GetTable<GoldActivityRewardTable>().GetDataByState((int)GoldActivityBoxType.GoldActivityLogin);
        boxsStr[0] = GoldActivityContainer.treasureBox01;
        boxsStr[1] = GoldActivityContainer.treasureBox02;
        boxsStr[2] = GoldActivityContainer.treasureBox03;
    }

    private void Start()
    {
        this.Trans[GoldActivityContainer.integralLbl].text = string.Format("{0}:", UIUtil.XLAT("GoldActivity_Title01", false, false));
        this.Trans[GoldActivityContainer.titleLbl].text = UIUtil.XLAT("GoldActivity_Txt03", true, false);
        // Reads rewards[0] to rewards[2], so the table must supply at least three rows.
        if (rewards != null)
        {
            this.Trans[GoldActivityContainer.treasureBoxNumLbl01].text = rewards[0].RequiredPoint.ToString();
            this.Trans[GoldActivityContainer.treasureBoxNumLbl02].text = rewards[1].RequiredPoint.ToString();
            this.Trans[GoldActivityContainer.treasureBoxNumLbl03].text = rewards[2].RequiredPoint.ToString();
        }
    }

    public void UpdateView()
    {
        this.resp = Singleton<ActivityDataMgr>.Instance.MyGoldActivityInfo;
        if (resp != null)
        {
            // The number of activity rows for the player's subactivity sets how many entries the
            // scroll list holds.
            List<GoldActivityPB> dataByState = TableDataMgr.GetTable<GoldActivityTable>().GetDataByState(resp.subactivity);
            if (dataByState != null)
            {
                Refresh(dataByState.Count);
            }
            this.Trans[GoldActivityContainer.integralNumLbl].text = resp.my_integral.ToString();
            // Casts to float before dividing so the fraction is not cut down by integer division;
            // for example, 150 points toward a last threshold of 300 gives 0.5.
            this.Trans[GoldActivityContainer.progress].slider.value = (float)resp.my_integral / rewards[2].RequiredPoint;
            BoxPosition();
            UpdateBoxView();
        }
    }

    private void InitEvent()
    {
        this.Trans[GoldActivityContainer.treasureBox01].onClick = new EventDelegate.Callback(this.OnBox1Btn);
        this.Trans[GoldActivityContainer.treasureBox02].onClick = new EventDelegate.Callback(this.OnBox2Btn);
        this.Trans[GoldActivityContainer.treasureBox03].onClick = new EventDelegate.Callback(this.OnBox3Btn);
    }

    private void OnBox1Btn()
    {
        GoldActivityBoxInfo param = new GoldActivityBoxInfo();
        if (rewards[0] != null)
        {
            // box_id is set before the notification goes out, so that UpdateBox knows which box to
            // mark once the claim comes back.
            box_id = 1001;
            param.boxId = 1001;
            param.title = UIUtil.XLAT(rewards[0].Name, false, false);
            param.fields = rewards[0].Reward.Items;
            // Passes the state that UpdateBoxView last stored; before UpdateView has run, it is
            // whatever ActivityDataMgr already held.
            param.drawState = Singleton<ActivityDataMgr>.Instance.BoxDrawState[0];
            AppFacade.Instance.SendNotification("show_box_award_win", param);
        }
    }

    private void OnBox2Btn()
    {
        GoldActivityBoxInfo param = new GoldActivityBoxInfo();
        if (rewards[1] != null)
        {
            box_id = 1002;
            param.boxId = 1002;
            param.title = UIUtil.XLAT(rewards[1].Name, false, false);
            param.fields = rewards[1].Reward.Items;
            param.drawState = Singleton<ActivityDataMgr>.Instance.BoxDrawState[1];
            AppFacade.Instance.SendNotification("show_box_award_win", param);
        }
    }

    private void OnBox3Btn()
    {
        GoldActivityBoxInfo param = new GoldActivityBoxInfo();
        if (rewards[2] != null)
        {
            box_id = 1003;
            param.boxId = 1003;
            param.title = UIUtil.XLAT(rewards[2].Name, false, false);
            param.fields = rewards[2].Reward.Items;
            param.drawState = Singleton<ActivityDataMgr>.Instance.BoxDrawState[2];
            AppFacade.Instance.SendNotification("show_box_award_win", param);
        }
    }

    private void UpdateBoxView()
    {
        // Sets the state code for each box. Example: with 250 points, thresholds of 100, 200 and
        // 300, and box_draw_info holding {1001}, the states become 3, 2 and 1.
        for (int i = 0; i < 3; i++)
        {
            if (resp.my_integral >= rewards[i].RequiredPoint)
            {
                if (resp.box_draw_info.Contains(1001 + i))
                {
                    this.Trans[boxsStr[i]].sprite.spriteName = "TY_HuoYueBXiang_03";
                    Singleton<ActivityDataMgr>.Instance.BoxDrawState[i] = 3;
                }
                else
                {
                    this.Trans[boxsStr[i]].sprite.spriteName = "TY_HuoYueBXiang_02";
                    Singleton<ActivityDataMgr>.Instance.BoxDrawState[i] = 2;
                }
            }
            else
            {
                this.Trans[boxsStr[i]].sprite.spriteName = "TY_HuoYueBXiang_01";
                Singleton<ActivityDataMgr>.Instance.BoxDrawState[i] = 1;
            }
        }
    }

    /// <summary>
    /// Marks the remembered box as drawn without reading the response again. Any box_id other than
    /// 1001 or 1002, including 0, falls through to the third box.
    /// </summary>
    public void UpdateBox()
    {
        if (box_id == 1001)
        {
            this.Trans[GoldActivityContainer.treasureBox01].sprite.spriteName = "TY_HuoYueBXiang_03";
            Singleton<ActivityDataMgr>.Instance.BoxDrawState[0] = 3;
        }
        else if (box_id == 1002)
        {
            this.Trans[GoldActivityContainer.treasureBox02].sprite.spriteName = "TY_HuoYueBXiang_03";
            Singleton<ActivityDataMgr>.Instance.BoxDrawState[1] = 3;
        }
        else
        {
            this.Trans[GoldActivityContainer.treasureBox03].sprite.spriteName = "TY_HuoYueBXiang_03";
            Singleton<ActivityDataMgr>.Instance.BoxDrawState[2] = 3;
        }
    }

    public void Refresh(int count)
    {
        this.Trans[GoldActivityContainer.loopTool].GetComponent<LoopTool>().Init(count, null);
    }

    private void BoxPosition()
    {
        // The usable length is the bar widget's width minus 8.
        int num = this.Trans[GoldActivityContainer.progress].widget.width - 8;
        // Places markers relative to the bar's center: x = (required - last/2) / last * length,
        // where last/2 is integer division. Example: thresholds 100, 200 and 300 with a length of
        // 400 give -66.7 and +66.7. The third marker is not moved here.
        float x = (float)(rewards[0].RequiredPoint - rewards[2].RequiredPoint / 2) / rewards[2].RequiredPoint * num;
        float x2 = (float)(rewards[1].RequiredPoint - rewards[2].RequiredPoint / 2) / rewards[2].RequiredPoint * num;
        this.Trans[GoldActivityContainer.jiantou01].transform.localPosition = new Vector3(x, this.Trans[GoldActivityContainer.jiantou01].transform.localPosition.y, 0f);
        this.Trans[GoldActivityContainer.jiantou02].transform.localPosition = new Vector3(x2, this.Trans[GoldActivityContainer.jiantou02].transform.localPosition.y, 0f);
    }
}
