/*
 * Describes one LionLvPB row as a protobuf-net message with nine fields, all marked required: six
 * ints and one string as scalars, plus the nested AddAttributeField and KvList messages. Unknown
 * tags read from the wire stay in extensionObject and are written back on serialization.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionLvPB")]
  public partial class LionLvPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ID")]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Lv;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"Lv")]
    public int Lv
    {
      get { return _Lv; }
      set { _Lv = value; }
    }
    private int _Exp;
    /// <summary>
    /// With TwosComplement, a value such as 1000 becomes a two-byte varint (0xE8 0x07). Wire size
    /// grows with magnitude, and any negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"Exp")]
    public int Exp
    {
      get { return _Exp; }
      set { _Exp = value; }
    }
    private string _UnlockSkillTxt;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"UnlockSkillTxt")]
    public string UnlockSkillTxt
    {
      get { return _UnlockSkillTxt; }
      set { _UnlockSkillTxt = value; }
    }
    private int _ModelProportion;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ModelProportion")]
    public int ModelProportion
    {
      get { return _ModelProportion; }
      set { _ModelProportion = value; }
    }
    /// <summary>
    /// Starts null and stays null until it is set in code or read from field 6, where the nested
    /// message is stored length-delimited.
    /// </summary>
    private AddAttributeField _Power = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Power")]
    public AddAttributeField Power
    {
      get { return _Power; }
      set { _Power = value; }
    }
    private int _UnlockSkillID;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"UnlockSkillID")]
    public int UnlockSkillID
    {
      get { return _UnlockSkillID; }
      set { _UnlockSkillID = value; }
    }
    /// <summary>
    /// Follows the same pattern as Power: null until it is assigned or decoded from tag 8.
    /// </summary>
    private KvList _Reward = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Reward")]
    public KvList Reward
    {
      get { return _Reward; }
      set { _Reward = value; }
    }
    private int _FreeExp;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"FreeExp")]
    public int FreeExp
    {
      get { return _FreeExp; }
      set { _FreeExp = value; }
    }
    /// <summary>
    /// Filled lazily by GetExtensionObject below. With createIfMissing false it can stay null;
    /// otherwise it holds any tags the contract above does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
