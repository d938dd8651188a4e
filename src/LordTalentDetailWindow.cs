/*
 * Popup that shows one talent of the current group, its level, attribute gain and unlock
 * conditions, and sends study requests. InitWindow pulls config for the talent and its learned
 * state from LordTalentDataCenter, then shows one of three states: studyable, maxed, or locked
 * with its prerequisite talents. Attribute text comes from level rows keyed by talent id times 100
 * plus level. Study clicks are broadcast as studyTalent with a target level, and after the server
 * replies UpdateStudyTalentResult redraws from the data center's studyTalentLevel.
 */
using UnityEngine;
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

class LordTalentDetailWindow : UIPopup
{
    //标题
    private const string titleLabel = "TopSpr/TitleLabel";
    //中部
    private const string nameSpr = "LordTalentItem";
    private const string nameLabel = "LordTalentItem/NameSpr/NameLabel";
    private const string numLabel = "LordTalentItem/NumLabel";
    private const string desLabel = "Middle/DesLabel";
    private const string curLevelLabel = "Middle/TalentStudyContainer/CurLevelLabel";
    private const string nextLevelLabel = "Middle/TalentStudyContainer/NextLevelLabel";
    private const string progressBar = "Middle/TalentStudyContainer/ProgressBar";
    private const string progressLabel = "Middle/TalentStudyContainer/ProgressBar/ProgressLabel";
    private const string attrNameLabel = "Middle/TalentStudyContainer/ProgressBar/AttrNameLabel";
    private const string allAddButton = "Middle/TalentStudyContainer/AllAddButton";
    private const string allAddButtonLabel = "Middle/TalentStudyContainer/AllAddButton/Label";
    private const string studyButton = "Middle/TalentStudyContainer/StudyButton";
    private const string studyButtonLabel = "Middle/TalentStudyContainer/StudyButton/Label";
    private const string unlockDesLabel = "Middle/UnlockConditionContainer/UnlockDesLabel";
    private const string talentStudyContainer = "Middle/TalentStudyContainer";
    private const string unlockConditionContainer = "Middle/UnlockConditionContainer";
    private const string unlockConditionGrid = "Middle/UnlockConditionContainer/Grid";
    private const string arrowSpr = "Middle/TalentStudyContainer/ArrowSpr";

    private int talentID;

    /// <summary>
    /// Event name the mediator listens for; the broadcast carries the talent id and the target
    /// level.
    /// </summary>
    public const string studyTalent = "study_talent";

    /// <summary>
    /// Learned state of the shown talent in the current group, null when it is locked; data holds
    /// its config row.
    /// </summary>
    private SoltaTo.PB.Proto.TalentTechInfo serverData = new SoltaTo.PB.Proto.TalentTechInfo();
    private TalentTechTypePB data = new TalentTechTypePB();

    protected override void OnInit()
    {
        Trans.Init(new[]
        {
            titleLabel,desLabel,curLevelLabel,nextLevelLabel,progressBar,progressLabel,
            allAddButton,allAddButtonLabel,studyButton,studyButtonLabel,unlockDesLabel
        });

        Trans[studyButton].onClick = OnStudyButtonClick;
        Trans[allAddButton].onClick = OnAllAddButtonClick;
    }

    public void InitWindow(int id)
    {
        talentID = id;
        data = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TalentTechTypeTable>().GetData(id);
        Trans[titleLabel].text = UIUtil.XLAT("Talent_Title1", true);
        Trans[desLabel].text = UIUtil.XLAT(data.DescKey);
        // Looks the talent up in curGroupID, so the same id can be learned in one group and locked
        // in another.
        serverData = Singleton<LordTalentDataCenter>.Instance.GetTalentDicDataByID(Singleton<LordTalentDataCenter>.Instance.curGroupID, id);
        if (serverData != null)
        {
            Trans[talentStudyContainer].gameObject.SetActive(true);
            Trans[unlockConditionContainer].gameObject.SetActive(false);
            // A learned talent below MaxLv gets the study controls; at or above MaxLv it switches
            // to the maxed layout.
            if (serverData.level < data.MaxLv)
            {
                Trans[studyButton].gameObject.SetActive(true);
                Trans[allAddButton].gameObject.SetActive(true);
                Trans[curLevelLabel].gameObject.SetActive(true);
                Trans[nextLevelLabel].gameObject.SetActive(true);
                Trans[arrowSpr].gameObject.SetActive(true);
                Trans[curLevelLabel].text = "Lv:" + serverData.level;
                Trans[nextLevelLabel].text = "Lv:" + (serverData.level + 1);
                Trans[progressBar].progressBar.value = (float)serverData.level / data.MaxLv;
                Trans[numLabel].text = "(" + serverData.level + "/" + (data.MaxLv) + ")";
                // Level rows are keyed by talent id times 100 plus level: talent 205 at level 3
                // gives 20503, and the next level's row is 20504.
                int levelID = id * 100 + serverData.level;
                // Level 0 has no row to read, so the current value shows as "0" and the gain is
                // level 1's full value instead of a difference.
                string curAttrText = serverData.level == 0 ? "0" : GetCurLevelAttr(levelID);
                string nextAttrText = serverData.level == 0
                                          ? GetCurLevelAttr(levelID + 1)
                                          : GetNextLevelAttr(levelID);
                Trans[progressLabel].text = UIUtil.GetBoldBBCodeString(curAttrText + "+" + nextAttrText);
                // At level 0 the attribute name is taken from the level 1 row for the same reason.
                Trans[attrNameLabel].text = UIUtil.GetBoldBBCodeString((serverData.level == 0
                                                                            ? GetAttrName(levelID + 1)
                                                                            : GetAttrName(levelID)) + "：");
            }
            else
            {
                TalentAchieveMaxLv();
            }
        }
        else
        {
            // Locked branch: level and study controls are hidden and the prerequisite talents are
            // listed instead.
            Trans[numLabel].activeSelf = false;
            Trans[talentStudyContainer].activeSelf = false;
            Trans[unlockConditionContainer].activeSelf = true;
            Trans[unlockDesLabel].text = UIUtil.XLAT("Talent_Txt8");
            // FatherNode is a '|'-separated list of talent ids; each must parse as an int, or
            // int.Parse throws.
            string[] fatherList = data.FatherNode.Split('|');
            // Releases items from an earlier InitWindow before adding new ones, so a reused window
            // does not stack old prerequisites.
            UIUtil.ReleaseUIObj(Trans[unlockConditionGrid].transform);
            for (int i = 0; i < fatherList.Length; i++)
            {
                GameObject fatherItemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/LordTalent/LordTalentItem", ResourceMgr.PoolType.ui, LoadType.Resources);
                ComUtil.AttachIdentity(Trans[unlockConditionGrid].transform, fatherItemObj.transform);
                TalentTechTypePB pb = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TalentTechTypeTable>().GetData(int.Parse(fatherList[i]));
                fatherItemObj.GetComponent<LordTalentItem>().InitFatherItem(pb);
            }
            Trans[unlockConditionGrid].grid.Reposition();
        }

        Trans[nameLabel].text = LocalizationMgr.GetLanguage(data.NameKey);
        Trans[nameSpr].sprite.spriteName = data.Icon;

        Trans[allAddButtonLabel].text = UIUtil.XLAT("Talent_button1", true);
        Trans[studyButtonLabel].text = UIUtil.XLAT("Talent_button2", true);
    }

    /// <summary>
    /// Returns the absolute attribute value stored in a level row, or an empty string when the row
    /// or its attribute is missing.
    /// </summary>
    private string GetCurLevelAttr(int levelID)
    {
        TalentTechLevelPB pb = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TalentTechLevelTable>().GetData(levelID);
        if (pb == null)
        {
            return string.Empty;
        }
        // Attr is "attribute key,value"; the key selects the AttributeTable row and the value is
        // shown as stored or as a percent.
        string[] strArr = pb.Attr.Split(',');
        AttributePB atb = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.AttributeTable>().GetDataByIndex(strArr[0]);
        if (atb == null)
        {
            return string.Empty;
        }
        if (atb.IsPercent == 0)
        {
            return strArr[1];
        }
        // Percent values are stored times 100: a stored 1550 shows as "15.5%".
        return ((float.Parse(strArr[1]) / 100f) + "%");
    }

    /// <summary>
    /// Returns the gain from levelID to the next level, using the attribute type of the current row
    /// only.
    /// </summary>
    private string GetNextLevelAttr(int levelID)
    {
        TalentTechLevelPB curData = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TalentTechLevelTable>().GetData(levelID);
        TalentTechLevelPB nextData = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TalentTechLevelTable>().GetData(levelID + 1);
        if (curData == null || nextData == null)
        {
            return string.Empty;
        }
        string[] curStrArr = curData.Attr.Split(',');
        string[] nextStrArr = nextData.Attr.Split(',');
        AttributePB atb = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.AttributeTable>().GetDataByIndex(curStrArr[0]);
        if (atb == null)
        {
            return string.Empty;
        }
        if (atb.IsPercent == 0)
        {
            // Flat gain is next minus current: 200 then 350 shows "150"; the percent path turns
            // 500 then 800 into "3%".
            return (float.Parse(nextStrArr[1]) - float.Parse(curStrArr[1])).ToString();
        }
        return (((float.Parse(nextStrArr[1]) - float.Parse(curStrArr[1])) / 100f) + "%");
    }

    /// <summary>
    /// Returns the localized name of the row's attribute, found by using the attribute's Index as
    /// the text key.
    /// </summary>
    private string GetAttrName(int levelID)
    {
        TalentTechLevelPB pb = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TalentTechLevelTable>().GetData(levelID);
        if (pb == null)
        {
            return string.Empty;
        }
        string[] strArr = pb.Attr.Split(',');
        AttributePB atb = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.AttributeTable>().GetDataByIndex(strArr[0]);

        if (atb == null)
        {
            return string.Empty;
        }

        return UIUtil.XLAT(atb.Index);
    }

    //学习天赋返回
    public void UpdateStudyTalentResult()
    {
        // Reads the new level from the data center's studyTalentLevel rather than serverData,
        // which keeps the level it had when the window opened. The attribute name label is left as
        // InitWindow set it.
        int maxLv = data.MaxLv;
        if (Singleton<LordTalentDataCenter>.Instance.studyTalentLevel < maxLv)
        {
            Trans[curLevelLabel].text = "Lv:" + Singleton<LordTalentDataCenter>.Instance.studyTalentLevel;
            Trans[nextLevelLabel].text = "Lv:" + (Singleton<LordTalentDataCenter>.Instance.studyTalentLevel + 1);
            Trans[progressBar].progressBar.value = (float)Singleton<LordTalentDataCenter>.Instance.studyTalentLevel / maxLv;
            Trans[numLabel].text = "(" + Singleton<LordTalentDataCenter>.Instance.studyTalentLevel + "/" + maxLv + ")";
            int levelID = talentID * 100 + Singleton<LordTalentDataCenter>.Instance.studyTalentLevel;
            string curAttrText = GetCurLevelAttr(levelID);
            string nextAttrText = GetNextLevelAttr(levelID);
            Trans[progressLabel].text = UIUtil.GetBoldBBCodeString(curAttrText + "+" + nextAttrText);
        }
        else
        {
            TalentAchieveMaxLv();
        }
    }

    /// <summary>
    /// Maxed layout: hides the level labels, arrow and both study buttons, fills the bar and shows
    /// only the absolute value of the top level.
    /// </summary>
    private void TalentAchieveMaxLv()
    {
        int maxLv = data.MaxLv;
        Trans[talentStudyContainer].gameObject.SetActive(true);
        Trans[progressBar].progressBar.value = 1;
        Trans[studyButton].gameObject.SetActive(false);
        Trans[allAddButton].gameObject.SetActive(false);
        Trans[curLevelLabel].gameObject.SetActive(false);
        Trans[nextLevelLabel].gameObject.SetActive(false);
        Trans[arrowSpr].gameObject.SetActive(false);
        Trans[numLabel].text = "(" + (maxLv) + "/" + (maxLv) + ")";
        Trans[numLabel].label.color = ConstColor.LightYellow;
        // Uses the MaxLv row, for example talent 205 with MaxLv 10 reads row 20510.
        int levelID = talentID * 100 + maxLv;
        string curAttrText = GetCurLevelAttr(levelID);
        Trans[attrNameLabel].text = UIUtil.GetBoldBBCodeString(GetAttrName(levelID));
        Trans[progressLabel].text = UIUtil.GetBoldBBCodeString(curAttrText);
    }

    /// <summary>
    /// Both study buttons sit in the container InitWindow shows only for learned talents, so info
    /// is expected to be set here.
    /// </summary>
    private void OnStudyButtonClick()
    {
        int curTalentPoint = Singleton<LordTalentDataCenter>.Instance.GetCurGroupTalentPoint(Singleton<LordTalentDataCenter>.Instance.curGroupID);
        TalentTechInfo info = Singleton<LordTalentDataCenter>.Instance.GetTalentDicDataByID(Singleton<LordTalentDataCenter>.Instance.curGroupID, talentID);

        // Zero points shows a message instead of sending a request; -1 from an unknown group
        // passes this check.
        if (curTalentPoint == 0)
        {
            string text = string.Format(UIUtil.XLAT("Talent_Txt11"));
            Singleton<UIMgr>.Instance.MsgBox(text, MB.NO_CANCEL_COMMON).OnConfirm(() => { });
        }
        else
        {
            // A single study asks for exactly one level above the learned one.
            Broadcast(studyTalent, talentID, info.level + 1);
        }
    }

    private void OnAllAddButtonClick()
    {
        int curTalentPoint = Singleton<LordTalentDataCenter>.Instance.GetCurGroupTalentPoint(Singleton<LordTalentDataCenter>.Instance.curGroupID);
        TalentTechInfo info = Singleton<LordTalentDataCenter>.Instance.GetTalentDicDataByID(Singleton<LordTalentDataCenter>.Instance.curGroupID, talentID);
        if (curTalentPoint == 0)
        {
            string text = string.Format(UIUtil.XLAT("Talent_Txt11"));
            Singleton<UIMgr>.Instance.MsgBox(text, MB.NO_CANCEL_COMMON).OnConfirm(() => { });
        }
        else
        {
            int maxLv = data.MaxLv;
            // Spends as many points as fit below MaxLv: MaxLv 10, level 4, 3 points gives 4 + 3 =
            // 7; with 8 points, 6 < 8, so the target is 10.
            int targetLevel = maxLv - info.level < curTalentPoint ? maxLv : info.level + curTalentPoint;
            Broadcast(studyTalent, talentID, targetLevel);
        }
    }

    /// <summary>
    /// Broadcasting PreClose lets the mediator unsubscribe and release its View reference.
    /// </summary>
    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }
}
