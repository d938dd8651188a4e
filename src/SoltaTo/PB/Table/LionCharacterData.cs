/*
 * Holds a whole LionCharacterPB table as one protobuf-net message: field 1 repeats once per row,
 * and each row is decoded into the list in wire order.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionCharacterData")]
  public partial class LionCharacterData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Created once and never replaced, so deserializing into an existing instance appends rows
    /// after those already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LionCharacterPB> _pbs = new global::System.Collections.Generic.List<LionCharacterPB>();
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"pbs")]
    public global::System.Collections.Generic.List<LionCharacterPB> pbs
    {
      get { return _pbs; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
