/*
 * Describes one LionTypePB row as a protobuf-net message of eleven required fields: three strings
 * and eight ints, all scalar, with no nested messages. Unknown tags read from the wire are held in
 * extensionObject and emitted again on serialization, so a round trip keeps them.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LionTypePB")]
  public partial class LionTypePB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ID")]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Name, Icon and ModelName are length-delimited UTF-8 strings under tags 2, 3 and 5.
    /// </summary>
    private string _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Name")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Icon")]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    /// <summary>
    /// MaxLv is a varint like the other ints here; a value up to 127 fits in one byte after its
    /// key.
    /// </summary>
    private int _MaxLv;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"MaxLv")]
    public int MaxLv
    {
      get { return _MaxLv; }
      set { _MaxLv = value; }
    }
    private string _ModelName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"ModelName")]
    public string ModelName
    {
      get { return _ModelName; }
      set { _ModelName = value; }
    }
    private int _InitEvil;
    /// <summary>
    /// InitEvil, MinEvil and MaxEvil are stored exactly as given; the class neither clamps InitEvil
    /// into the Min–Max range nor checks the order of Min and Max.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"InitEvil")]
    public int InitEvil
    {
      get { return _InitEvil; }
      set { _InitEvil = value; }
    }
    private int _MinEvil;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"MinEvil")]
    public int MinEvil
    {
      get { return _MinEvil; }
      set { _MinEvil = value; }
    }
    private int _MaxEvil;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"MaxEvil")]
    public int MaxEvil
    {
      get { return _MaxEvil; }
      set { _MaxEvil = value; }
    }
    private int _DeductEvilInterval;
    /// <summary>
    /// DeductEvilInterval and DeductEvil travel as two separate varints; the class holds no timer
    /// or arithmetic that combines them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"DeductEvilInterval")]
    public int DeductEvilInterval
    {
      get { return _DeductEvilInterval; }
      set { _DeductEvilInterval = value; }
    }
    private int _DeductEvil;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"DeductEvil")]
    public int DeductEvil
    {
      get { return _DeductEvil; }
      set { _DeductEvil = value; }
    }
    private int _InitCharacter;
    /// <summary>
    /// Tag 11 is encoded with key byte (11 &lt;&lt; 3) | 0 = 88, still a single byte, since keys
    /// stay one byte long up to tag 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"InitCharacter")]
    public int InitCharacter
    {
      get { return _InitCharacter; }
      set { _InitCharacter = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
