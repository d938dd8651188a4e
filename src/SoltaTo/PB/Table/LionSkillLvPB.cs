/*
 * Describes one LionSkillLvPB row as a protobuf-net message: three int fields followed by three
 * nested messages (ItemList, AddAttributeList, AddAttributeField), all marked required.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionSkillLvPB")]
  public partial class LionSkillLvPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// The ID, Type and Lv ints are plain varints, so any negative value costs ten bytes on the
    /// wire instead of one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ID")]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"Type")]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Lv;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"Lv")]
    public int Lv
    {
      get { return _Lv; }
      set { _Lv = value; }
    }
    /// <summary>
    /// The three message-typed fields start null. Each is filled either by assignment or by
    /// decoding its length-delimited tag (4 to 6), and those tag numbers must stay fixed for
    /// existing data to read back.
    /// </summary>
    private ItemList _LvUpNeed = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"LvUpNeed")]
    public ItemList LvUpNeed
    {
      get { return _LvUpNeed; }
      set { _LvUpNeed = value; }
    }
    private AddAttributeList _AddAttribute = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"AddAttribute")]
    public AddAttributeList AddAttribute
    {
      get { return _AddAttribute; }
      set { _AddAttribute = value; }
    }
    private AddAttributeField _LionPower = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"LionPower")]
    public AddAttributeField LionPower
    {
      get { return _LionPower; }
      set { _LionPower = value; }
    }
    /// <summary>
    /// Keeps any fields outside tags 1 to 6, so a read-then-write round trip does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
