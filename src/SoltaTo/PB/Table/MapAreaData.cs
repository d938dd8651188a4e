/*
 * Holds a MapAreaPB table as one protobuf-net message. Unlike the pbs-named tables, its list
 * property and wire name are mapAreaPB, though it still uses field 1.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapAreaData")]
  public partial class MapAreaData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly, so rows decoded from the wire are appended to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MapAreaPB> _mapAreaPB = new global::System.Collections.Generic.List<MapAreaPB>();
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"mapAreaPB")]
    public global::System.Collections.Generic.List<MapAreaPB> mapAreaPB
    {
      get { return _mapAreaPB; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
