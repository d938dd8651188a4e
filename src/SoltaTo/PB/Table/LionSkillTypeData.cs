/*
 * Holds a LionSkillTypePB table as one protobuf-net message in which field 1 repeats once per row
 * and is decoded into pbs in order.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionSkillTypeData")]
  public partial class LionSkillTypeData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly and allocated up front, so pbs is never null, even for an empty table where field 1
    /// never appears.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LionSkillTypePB> _pbs = new global::System.Collections.Generic.List<LionSkillTypePB>();
    [global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"pbs")]
    public global::System.Collections.Generic.List<LionSkillTypePB> pbs
    {
      get { return _pbs; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
