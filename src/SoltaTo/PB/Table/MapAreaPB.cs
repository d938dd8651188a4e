/*
 * Describes one MapAreaPB row as a protobuf-net message with four required fields: an int ID, a
 * string Name and two int settings.
 */
namespace SoltaTo.PB.Table
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapAreaPB")]
  public partial class MapAreaPB : global::ProtoBuf.IExtensible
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
    private int _EdgeDistance;
    /// <summary>
    /// EdgeDistance and ChangeSpeed are whole numbers written as varints; a value of 300 takes two
    /// bytes (0xAC 0x02) after its key byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"EdgeDistance")]
    public int EdgeDistance
    {
      get { return _EdgeDistance; }
      set { _EdgeDistance = value; }
    }
    private int _ChangeSpeed;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"ChangeSpeed")]
    public int ChangeSpeed
    {
      get { return _ChangeSpeed; }
      set { _ChangeSpeed = value; }
    }
    /// <summary>
    /// Holds any tags outside 1 to 4 met while reading, so writing the row back out keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
