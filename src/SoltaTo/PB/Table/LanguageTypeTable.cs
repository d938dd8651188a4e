/*
 * Loads LanguageTypePB rows and forwards GetDataById to the base lookup by ID; the Destroy
 * override only calls the base, so this class owns no extra state.
 */
namespace SoltaTo.PB.Table
{
    public class LanguageTypeTable : TableBase<LanguageTypePB, LanguageTypeData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "LanguageTypePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(LanguageTypeData data)
        {
            base.Init(data.languageTypePB);
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public LanguageTypePB GetDataById(int id)
        {
            // There is no Error call here on a miss.
            return base.GetData(id);
        }
    }
}
