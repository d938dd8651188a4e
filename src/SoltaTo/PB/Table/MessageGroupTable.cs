/*
 * Loads MessageGroupPB rows and names ContentType as the key field for the base, while keeping the
 * base's default key type because GetKeyType is not overridden.
 */
namespace SoltaTo.PB.Table
{
    public class MessageGroupTable : TableBase<MessageGroupPB, MessageGroupData>, ITable
    {
        public override string TablePath
        {
            get
            {
                return (GameDefine.AssetPath.TableData + "MessageGroupPB.data");
            }
            set
            {
            }
        }

        public override void LoadTable(MessageGroupData data)
        {
            base.Init(data.messageGroupPB);
        }

        protected override string GetKeyName()
        {
            return "ContentType";
        }
    }
}
