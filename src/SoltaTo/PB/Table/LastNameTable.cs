/*
 * Loads LastNamePB rows and draws random names, retrying until the length of the name's
 * UIUtil.XLAT result fits within a limit.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using SoltaTo;
    using SoltaTo.Util;

    public class LastNameTable : TableBase<LastNamePB, LastNameData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "LastNamePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(LastNameData data)
        {
            base.Init(data.lastNamePB);
        }

        public string RandLimit(int Limit)
        {
            int count = base.GetCount();
            if (count == 0)
            {
                Debuger.LogError("LastNameTable Rand() Data Count Less Than 1", new object[0]);
                return null;
            }
            List<LastNamePB> list = base.GetAllData();
            string name = string.Empty;
            int drawCount = 0;
            // Each pass draws a fresh index from 0 to count-1, so the same row may be drawn again.
            do
            {
                int index = UnityEngine.Random.Range(0, count);
                name = list[index].Name;
                drawCount++;
                // The count is checked before the limit test, so at most 100 drawn names are
                // tested. On the 101st pass the draw is replaced with a fixed key and the loop
                // exits, and that key is not checked against Limit.
                if (drawCount > 100)
                {
                    Debuger.LogError("LastNameTable RandLimit() Random More 100, Limit {0}", new object[] { drawCount });
                    name = "FirstName_091";
                    break;
                }
            }
            while (UIUtil.XLAT(name, false, false).Length > Limit);
            return name;
        }
    }
}
