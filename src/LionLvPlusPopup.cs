/*
 * Shows a two-column table of lion levels and their extra-effect percentages for the current
 * lion's character type. OnInit binds the sheet and title nodes. Start looks up the current lion
 * and its calculated character row, rebuilds the type id from that row's last digit, filters the
 * level table to that type and draws a header row plus one row per entry. A missing lion or
 * character row, or a null level list, ends Start before anything is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SoltaTo.PB.Table;

public class LionLvPlusPopup : UIPopup
{
    private const string sheetView = "popBg/sheetView";
    private const string title = "popBg/title";
    private SheetView sheet;
    private int activeIndex;
    protected override void OnInit()
    {
        Trans.Init(sheetView, title);
        sheet = Trans[sheetView].GetComponent<SheetView>();
    }

    private void Start()
    {
        Trans[title].text = UIUtil.XLAT("LevelEffect_Details");
        LionData curLion = Singleton<LionDataCenter>.Instance.GetCurLion();
        if (curLion == null)
        {
            return;
        }
        LionCharacterPB lionCharacterPB = curLion.GetEvilTypeByCalc();
        if (lionCharacterPB == null)
        {
            return;
        }

        // Only the last digit of the character ID is kept, and "20" is put in front of it: ID 203
        // gives index 3 and type 203.
        activeIndex = lionCharacterPB.ID % 10;
        var evilType = Int32.Parse("20" + activeIndex);
        var evilCfgs = GetEvilLvCfgsByType(evilType);
        if (evilCfgs == null)
        {
            return;
        }
        string[,] dataList = new string[evilCfgs.Count + 1, 2];
        dataList[0, 0] = UIUtil.XLAT("LionLevel");
        dataList[0, 1] = UIUtil.XLAT("ExtraEffect");
        for (int i = 0; i < evilCfgs.Count; i++)
        {
            var col = evilCfgs[i];
            var minLv = col.MinLv;
            // ExtraAdd is stored in ten-thousandths, so 1500 becomes 0.15 and is shown as "15%".
            var addPercent = col.ExtraAdd * 1.0f / 10000;
            dataList[i + 1, 0] = minLv.ToString();
            dataList[i + 1, 1] = string.Format("{0}%", addPercent * 100);
        }
        sheet.DrawSheet(dataList);
    }

    List<LionCharacterLvPB> GetEvilLvCfgsByType(int evilType)
    {
        List<LionCharacterLvPB> allCfgs = TableDataMgr.GetTable<LionCharacterLvTable>().GetAllData();
        if (allCfgs == null)
        {
            return null;
        }
        return allCfgs.Where(x => x.Type == evilType).ToList();
    }
}
