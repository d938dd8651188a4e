/*
 * Describes one LionSkillTypePB row as a protobuf-net message with eight required fields (four
 * strings and four ints), plus an extension store for tags it does not declare.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionSkillTypePB")]
  public partial class LionSkillTypePB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ID")]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Class;
    /// <summary>
    /// A string field is written as key byte (2 &lt;&lt; 3) | 2 = 18, then the length, then the
    /// UTF-8 bytes, so a three-letter ASCII value takes 1 + 1 + 3 = 5 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Class")]
    public string Class
    {
      get { return _Class; }
      set { _Class = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Name")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Icon")]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private int _IsWhole;
    /// <summary>
    /// Stored as an int, not a bool, so any value passes through unchanged. On the wire, 0 still
    /// costs two bytes (key 40 plus 0x00), because required members are written even at their
    /// default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"IsWhole")]
    public int IsWhole
    {
      get { return _IsWhole; }
      set { _IsWhole = value; }
    }
    private string _Txt;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Txt")]
    public string Txt
    {
      get { return _Txt; }
      set { _Txt = value; }
    }
    private int _UnlockNeedLv;
    /// <summary>
    /// UnlockNeedLv and MaxLv are read and written as independent ints; nothing in this class
    /// relates them to each other or to a level stored elsewhere.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"UnlockNeedLv")]
    public int UnlockNeedLv
    {
      get { return _UnlockNeedLv; }
      set { _UnlockNeedLv = value; }
    }
    private int _MaxLv;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"MaxLv")]
    public int MaxLv
    {
      get { return _MaxLv; }
      set { _MaxLv = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
