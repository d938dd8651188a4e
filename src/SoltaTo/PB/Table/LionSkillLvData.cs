/*
 * Holds a LionSkillLvPB table as one protobuf-net message; each repetition of field 1 on the wire
 * becomes one entry in pbs, kept in wire order.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionSkillLvData")]
  public partial class LionSkillLvData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Storage for unrecognised tags, created only when protobuf-net asks with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<LionSkillLvPB> _pbs = new global::System.Collections.Generic.List<LionSkillLvPB>();
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"pbs")]
    public global::System.Collections.Generic.List<LionSkillLvPB> pbs
    {
      get { return _pbs; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
