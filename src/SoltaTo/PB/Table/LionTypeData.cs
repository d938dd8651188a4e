/*
 * Holds a LionTypePB table as one protobuf-net message; field 1 repeats once per row, and rows
 * land in pbs in wire order.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionTypeData")]
  public partial class LionTypeData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Getter-only list, so deserializing twice into the same instance appends a second copy of
    /// each row.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LionTypePB> _pbs = new global::System.Collections.Generic.List<LionTypePB>();
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"pbs")]
    public global::System.Collections.Generic.List<LionTypePB> pbs
    {
      get { return _pbs; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
