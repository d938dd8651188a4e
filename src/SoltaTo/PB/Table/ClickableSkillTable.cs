/*
 * Loads ClickableSkillPB rows and lists the ones of a single Type, scanning the whole list each
 * time it is asked.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;
    using SoltaTo.Util;

    public class ClickableSkillTable : TableBase<ClickableSkillPB, ClickableSkillData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "ClickableSkillPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(ClickableSkillData data)
        {
            base.Init(data.clickableSkillPB);
        }

        public List<ClickableSkillPB> GetDataByType(int type)
        {
            // Results are not cached per type, so repeated calls scan the rows again.
            List<ClickableSkillPB> all = base.DataList.FindAll<ClickableSkillPB>(data => type == data.Type);
            // An empty result is logged through Error and returned as is, so callers should check
            // Count.
            if (all.Count == 0)
            {
                base.Error(new object[] { "Type", type });
            }
            return all;
        }
    }
}
