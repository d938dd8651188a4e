/*
 * Loads the ActivityDataPB table from its data file into the base list and ID dictionary.
 * GetDataById uses the dictionary lookup, and GetDataByState returns every row without filtering
 * by state.
 */
namespace SoltaTo.PB.Table
{
    public class ActivityDataTable : TableBase<ActivityDataPB, ActivityData>, ITable
    {
        public override string TablePath { get { return GameDefine.AssetPath.TableData + "ActivityDataPB.data"; } set{} }

        // 初始化数据
        public override void LoadTable(ActivityData tableData)
        {
            Init(tableData.ActivityDataPB);
        }

        // 释放数据
        public override void Destroy()
        {
            base.Destroy();
        }

        //查找数据
        public ActivityDataPB GetDataById(int id)
        {
            return GetData(id);
        }
        //查找出所有的功能状态
        public System.Collections.Generic.List<ActivityDataPB> GetDataByState()
        {
            return GetAllData();
        }
    }
}
