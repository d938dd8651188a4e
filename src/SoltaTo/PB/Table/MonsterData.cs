/*
 * Holds a MonsterPB table as one protobuf-net message whose field 1, named monsterPB, repeats once
 * per row and is decoded into the list in wire order.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterData")]
  public partial class MonsterData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly and allocated at construction, so an empty table still yields an empty list, never
    /// null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MonsterPB> _monsterPB = new global::System.Collections.Generic.List<MonsterPB>();
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"monsterPB")]
    public global::System.Collections.Generic.List<MonsterPB> monsterPB
    {
      get { return _monsterPB; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
