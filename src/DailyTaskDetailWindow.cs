/*
 * Popup detailing one daily task: its localized texts, the finished count against the required
 * Num, the points earned against the points available, and a progress bar with a percent label.
 * The finished count comes from DailyTaskDataCenter, so it must be loaded before the popup opens.
 */
using UnityEngine;
using SoltaTo.PB.Table;


public class DailyTaskDetailWindow : UIPopup
{

    const string titleLbl = "BgTex/TitleLbl";
    const string iconSpr = "BgTex/IconSpr";
    const string featuresLbl = "BgTex/BG/FeaturesLbl";
    const string taskNoteLbl = "BgTex/BG/TaskNoteLbl";
    const string numLbl = "BgTex/BG/NumLbl";
    const string scoreLbl = "BgTex/BG/ScoreLbl";

    const string noteTitleLabel = "BgTex/BG/NoteTitleLabel";
    const string progressBar = "BgTex/ProgressBar";
    const string progressLabel = "BgTex/ProgressBar/ProgressLbl";

    protected override void OnInit()
    {
        Trans.Init(titleLbl, iconSpr, featuresLbl, taskNoteLbl, numLbl, scoreLbl);

    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }

    public void InitWindow(DailyTaskPB taskData)
    {
        Trans[noteTitleLabel].text = UIUtil.XLAT("Instruction");
        Trans[iconSpr].spriteName = taskData.Icon;
        Trans[titleLbl].text = UIUtil.XLAT(taskData.Name);
        Trans[featuresLbl].text = UIUtil.XLAT(taskData.FeaturesNote, false, false);
        Trans[taskNoteLbl].text = UIUtil.XLAT(taskData.TaskNote, false, false);
        //任务数量(数字以{0}开头)
        int num = Singleton<DailyTaskDataCenter>.Instance.GetDicData(taskData.ID);
        // Example: num 2, Num 5, SinglePoints 10 gives "2"/"5", a score line of 20 of 50, a bar of
        // 0.4 and a label of "40%".
        Trans[numLbl].text = string.Format(UIUtil.XLAT("DailyTask_Txt01", false, false), num, taskData.Num);
        //每日积分(数字以{0}开头,{1})
        Trans[scoreLbl].text = string.Format(UIUtil.XLAT("DailyTask_Txt02", false, false), taskData.SinglePoints * num, taskData.SinglePoints * taskData.Num);
        Trans[progressBar].progressBar.value = (float)num / taskData.Num;
        // Integer division truncates the percent; for example 1 of 3 shows "33%".
        Trans[progressLabel].text = UIUtil.GetBoldBBCodeString(100*num/taskData.Num + "%");
        // The highlight applies only when the count equals Num exactly.
        if(num == taskData.Num)
        {
            Trans[numLbl].label.color = ConstColor.LightYellow;
            Trans[scoreLbl].label.color = ConstColor.LightYellow;
        }
    }
}
