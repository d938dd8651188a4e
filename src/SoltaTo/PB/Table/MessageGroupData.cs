/*
 * Holds a MessageGroupPB table as one protobuf-net message whose field 1, named messageGroupPB,
 * repeats once per row.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MessageGroupData")]
  public partial class MessageGroupData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Never null and never replaced. Reading into an existing instance appends rows, so using a
    /// fresh instance per load avoids duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MessageGroupPB> _messageGroupPB = new global::System.Collections.Generic.List<MessageGroupPB>();
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"messageGroupPB")]
    public global::System.Collections.Generic.List<MessageGroupPB> messageGroupPB
    {
      get { return _messageGroupPB; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
