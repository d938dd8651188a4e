/*
 * Loads NewbieGuidePB rows and searches them three ways: one row by type, scene and parameters, or
 * all the rows of a given Type or of a given Group. None of these searches logs through Error on a
 * miss.
 */
namespace SoltaTo.PB.Table
{
    using System;
    using System.Collections.Generic;

    public class NewbieGuideTable : TableBase<NewbieGuidePB, NewbieGuideData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "NewbieGuidePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(NewbieGuideData data)
        {
            base.Init(data.newbieGuidePB);
        }

        public NewbieGuidePB GetDataByTypeAndParamet(int type, int scene, int parametOne, KvField parametTwo)
        {
            // A row with Scene 0 matches any scene argument; otherwise Scene must equal the
            // argument. For example, a row with Type 3, Scene 0 and ParametOne 5 matches (3, 9, 5,
            // null), while a row with Scene 2 needs scene 2. A null parametTwo skips the
            // ParametTwo checks; otherwise its Key and Value must both match.
            return this.DataList.Find(delegate (NewbieGuidePB data) {
                if (parametTwo == null)
                {
                    if (data.Scene == 0)
                    {
                        return (type == data.Type) && (parametOne == data.ParametOne);
                    }
                    return ((type == data.Type) && (scene == data.Scene)) && (parametOne == data.ParametOne);
                }
                if (data.Scene == 0)
                {
                    return (((type == data.Type) && (parametOne == data.ParametOne)) && (parametTwo.Key == data.ParametTwo.Key)) && (parametTwo.Value == data.ParametTwo.Value);
                }
                return (((((type == data.Type) && (scene == data.Scene)) && (parametOne == data.ParametOne)) && (parametTwo.Key == data.ParametTwo.Key)) && (parametTwo.Value == data.ParametTwo.Value));
            });
        }

        public List<NewbieGuidePB> GetDataByType(int type)
        {
            // Returns every matching row, and an empty result is not logged.
            return this.DataList.FindAll(data => type == data.Type);
        }

        public List<NewbieGuidePB> GetDataByGroup(int group)
        {
            return this.DataList.FindAll(data => group == data.Group);
        }
    }
}
