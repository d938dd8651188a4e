/*
 * Describes one MessageGroupPB row as a protobuf-net message of ten required fields, four strings
 * and six ints. Unrecognised tags read from the wire are kept in extensionObject and serialized
 * again, so a round trip keeps them.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MessageGroupPB")]
  public partial class MessageGroupPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ID")]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Name")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _Type;
    /// <summary>
    /// Type and ContentType are plain ints with no enum behind them here. Any value, including a
    /// negative one, is stored and written as a varint, with negatives taking ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"Type")]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _ContentType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ContentType")]
    public int ContentType
    {
      get { return _ContentType; }
      set { _ContentType = value; }
    }
    private string _Title;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"Title")]
    public string Title
    {
      get { return _Title; }
      set { _Title = value; }
    }
    private string _MinInfo;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"MinInfo")]
    public string MinInfo
    {
      get { return _MinInfo; }
      set { _MinInfo = value; }
    }
    private int _IsCollection;
    /// <summary>
    /// IsCollection and IsShare are ints rather than bools, so values other than 0 and 1 survive a
    /// round trip unchanged; their meaning is left to the code that reads them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"IsCollection")]
    public int IsCollection
    {
      get { return _IsCollection; }
      set { _IsCollection = value; }
    }
    private int _IsShare;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"IsShare")]
    public int IsShare
    {
      get { return _IsShare; }
      set { _IsShare = value; }
    }
    private string _IconName;
    /// <summary>
    /// IconName is a length-delimited UTF-8 string under key byte (9 &lt;&lt; 3) | 2 = 74.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name=@"IconName")]
    public string IconName
    {
      get { return _IconName; }
      set { _IconName = value; }
    }
    private int _SaveNum;
    /// <summary>
    /// Tag 10 gives key byte (10 &lt;&lt; 3) | 0 = 80. Because it is required, SaveNum is written
    /// even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"SaveNum")]
    public int SaveNum
    {
      get { return _SaveNum; }
      set { _SaveNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
