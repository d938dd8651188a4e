/*
 * Loads FirstNamePB rows and picks one Name uniformly at random from all the loaded rows.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using SoltaTo;
    using SoltaTo.Util;

    public class FirstNameTable : TableBase<FirstNamePB, FirstNameData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "FirstNamePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(FirstNameData data)
        {
            base.Init(data.firstNamePB);
        }

        public string Rand()
        {
            int count = base.GetCount();
            // An empty table is logged through Debuger and returns null before any index is drawn.
            if (count == 0)
            {
                Debuger.LogError("FirstNameTable Rand() Data Count Less Than 1", new object[0]);
                return null;
            }
            // Unity's integer Random.Range excludes its upper bound, so with 5 rows the index runs
            // from 0 to 4.
            int index = UnityEngine.Random.Range(0, count);
            return base.GetAllData()[index].Name;
        }
    }
}
