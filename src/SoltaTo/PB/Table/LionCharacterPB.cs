/*
 * Describes one LionCharacterPB row as a protobuf-net message with ten numbered fields: ints are
 * plain varints, while strings and the nested AddAttributeList and ItemField messages are
 * length-delimited. Rows arrive through LionCharacterData.pbs, and tags the contract does not
 * declare are kept in extensionObject, so a read-then-write round trip keeps them.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionCharacterPB")]
  public partial class LionCharacterPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// The number in ProtoMember is the wire tag, so renumbering breaks reading data written
    /// earlier. Field 1 as a varint starts with key byte (1 &lt;&lt; 3) | 0 = 8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ID")]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Name;
    /// <summary>
    /// Strings are length-delimited (wire type 2), so field 2 starts with key byte (2 &lt;&lt; 3) |
    /// 2 = 18, followed by the UTF-8 byte count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Name")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _Effect;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Effect")]
    public string Effect
    {
      get { return _Effect; }
      set { _Effect = value; }
    }
    private string _Texture;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Texture")]
    public string Texture
    {
      get { return _Texture; }
      set { _Texture = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Icon")]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private int _MinFerocious;
    /// <summary>
    /// TwosComplement writes a plain varint: 100 takes one byte, but any negative value, such as
    /// -1, takes ten because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"MinFerocious")]
    public int MinFerocious
    {
      get { return _MinFerocious; }
      set { _MinFerocious = value; }
    }
    private int _MaxFerocious;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"MaxFerocious")]
    public int MaxFerocious
    {
      get { return _MaxFerocious; }
      set { _MaxFerocious = value; }
    }
    private string _Desc;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Desc")]
    public string Desc
    {
      get { return _Desc; }
      set { _Desc = value; }
    }
    private AddAttributeList _Attribute = null;
    /// <summary>
    /// The only optional field in this row: with DefaultValue(null), a null Attribute is left off
    /// the wire, and a missing field 9 leaves it null after reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Attribute")]
    [global::System.ComponentModel.DefaultValue(null)]
    public AddAttributeList Attribute
    {
      get { return _Attribute; }
      set { _Attribute = value; }
    }
    private ItemField _ChangeItem = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"ChangeItem")]
    public ItemField ChangeItem
    {
      get { return _ChangeItem; }
      set { _ChangeItem = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
