/*
 * Loads GiftGradePB rows and exposes the base lookup by ID under the name GetDataById; Destroy
 * adds nothing beyond the base cleanup.
 */
namespace SoltaTo.PB.Table
{
    public class GiftGradeTable : TableBase<GiftGradePB, GiftGradeData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "GiftGradePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(GiftGradeData data)
        {
            base.Init(data.giftGradePB);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public GiftGradePB GetDataById(int id)
        {
            // Does no scan and logs no error here; any handling of a miss is left to the base.
            return base.GetData(id);
        }
    }
}
