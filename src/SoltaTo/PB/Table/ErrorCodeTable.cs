/*
 * Loads ErrorCodePB rows and turns an error code ID into its Content text through the base lookup
 * by ID.
 */
namespace SoltaTo.PB.Table
{
    public class ErrorCodeTable : TableBase<ErrorCodePB, ErrorCodeData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "ErrorCodePB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(ErrorCodeData data)
        {
            base.Init(data.errorCodePB);
        }

        public string GetContentByID(int id)
        {
            ErrorCodePB data = base.GetData(id);
            // A missing ID yields null instead of a field access on the row; this method logs
            // nothing itself.
            if (data == null)
            {
                return null;
            }
            return data.Content;
        }
    }
}
