/*
 * Holds a LionLvPB table as one protobuf-net message whose field 1 repeats for each row; rows are
 * added to pbs in the order they appear on the wire.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionLvData")]
  public partial class LionLvData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Getter-only and never reassigned, so code must change this list's contents rather than
    /// replace it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LionLvPB> _pbs = new global::System.Collections.Generic.List<LionLvPB>();
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"pbs")]
    public global::System.Collections.Generic.List<LionLvPB> pbs
    {
      get { return _pbs; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
