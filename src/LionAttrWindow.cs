/*
 * Popup listing a lion's attributes. RefreshView is called by LionAttrMediator with the response
 * and a category. It writes the character name and puts the common attributes as lines in one
 * label. It then adds one cloned label to a grid for each battle attribute of the chosen category,
 * and finally re-lays out the grid and scroll view.
 */
using System.Collections.Generic;
using SoltaTo.PB.Table;
using System;
using SoltaTo.PB.Proto;
using System.Text;

public class LionAttrWindow : UIPopup
{
    const string title_lbl = "bgSpr/titleLbl";
    const string grid = "bgSpr/scrollViewBg/scrollView/grid";
    const string scrollView = "bgSpr/scrollViewBg/scrollView";
    const string itemPrefab = "bgSpr/scrollViewBg/scrollView/attrLabel";
    const string characterLab = "bgSpr/characterLab";
    const string charcterAttrLab = "bgSpr/characterDi/charcterAttrLab";
    const string skillAttrLab = "bgSpr/skillAttrLab";
    public LionAttrWindow()
    {
    }

    protected override void OnInit()
    {
        Trans.Init(title_lbl,scrollView, grid, itemPrefab,
                   characterLab, charcterAttrLab, skillAttrLab);
    }
    void Start()
    {
        Trans[title_lbl].text = UIUtil.XLAT("Lion Attribute");
        Trans[skillAttrLab].text = UIUtil.XLAT("Skill Attribute");
    }

    public void RefreshView(List<int> lst)
    {
        
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void RefreshView(SoltaTo.PB.Proto.LionAttrResp resp, LionAttrType curShowType)
    {
        // An invalid response, with character ID 0, leaves the window unchanged.
        if (resp.character_id == 0)
        {
            return;
        }
        LionCharacterPB lionCharacterPB = TableDataMgr.GetTable<LionCharacterTable>().GetData(resp.character_id);
        if (lionCharacterPB != null)
        {
            Trans[characterLab].text = UIUtil.XLAT("Character") + UIUtil.XLAT(lionCharacterPB.Name);
        }

        StringBuilder lsb = new StringBuilder();
        List<AttrKV> commonLst = resp.common_attrs;

        for (int i= 0;i < commonLst.Count; ++i)
        {
            AttributePB attributePB = TableDataMgr.GetTable<AttributeTable>().GetData(commonLst[i].id);
            // Rows missing from the table and the Power and LionPower entries are skipped. Every
            // other common attribute becomes one line: its name, " +", and a value formatted for
            // its index and coloured with the [30d78b] BBCode.
            if(attributePB == null || attributePB.Index == "Power" || attributePB.Index == "LionPower")
            {
                continue;
            }

            string attrValue = UIUtil.GetAttrString(attributePB.Index, commonLst[i].value);
            string attrString = UIUtil.XLAT(attributePB.Name) + " +" + UIUtil.GetColorBBCodeString(attrValue, "[30d78b]");
            lsb.AppendLine(attrString);
        }

        Trans[charcterAttrLab].text = lsb.ToString();

        List<AttrKV> battleLst = resp.battle_attrs;

        for (int i = 0; i < battleLst.Count; ++i)
        {
            int attrID = battleLst[i].id;
            AttributePB attributePB = TableDataMgr.GetTable<AttributeTable>().GetData(attrID);
            if (attributePB == null)
            {
                continue;
            }

            // Only battle attributes whose table Type equals the numeric value of the requested
            // category are shown.
            if(attributePB.Type != (int)curShowType)
            {
                continue;
            }

            // Each shown attribute clones the template label, parents the clone under the grid and
            // activates it, whatever the template's own active state.
            UnityEngine.GameObject obj = UnityEngine.GameObject.Instantiate(Trans[itemPrefab].gameObject);
            UILabel lab = obj.GetComponent<UILabel>();
            ComUtil.AttachIdentity(Trans[grid].transform, obj.transform);
            obj.SetActive(true);
            string attrValue = UIUtil.GetAttrString(attributePB.Index, battleLst[i].value);
            lab.text = UIUtil.XLAT(attributePB.Name) + " " + UIUtil.GetColorBBCodeString(attrValue, "[30d78b]");
        }

        // Repositioning runs after all clones are added, then the scroll view is reset so the list
        // starts at its first entry.
        Trans[grid].grid.Reposition();

        Trans[scrollView].scrollView.ResetPosition();
    }
}
