/*
 * Describes one protobuf message with a required int ID at tag 1 and three required strings, Name,
 * Icon and Message, at tags 2 to 4. Each property only stores and returns its backing field.
 */
using ProtoBuf;
using System;
namespace SoltaTo.PB.Table
{
  [ProtoContract(Name="WorldButtonPB"), Serializable]
  public class WorldButtonPB : IExtensible
  {
    private int _ID;
    /// <summary>
    /// The string fields are null on a fresh instance and are stored exactly as decoded; this class
    /// does not check them for emptiness or format.
    /// </summary>
    private string _Name;
    private string _Icon;
    private string _Message;
    private IExtension extensionObject;
    
    [ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="ID")]
    public int ID
    {
      get
      {
        return _ID;
      }
      set
      {
        _ID = value;
      }
    }
    
    [ProtoMember(2, IsRequired=true, DataFormat=DataFormat.Default, Name="Name")]
    public string Name
    {
      get
      {
        return _Name;
      }
      set
      {
        _Name = value;
      }
    }
    
    [ProtoMember(3, IsRequired=true, DataFormat=DataFormat.Default, Name="Icon")]
    public string Icon
    {
      get
      {
        return _Icon;
      }
      set
      {
        _Icon = value;
      }
    }

    [ProtoMember(4, IsRequired=true, DataFormat=DataFormat.Default, Name="Message")]
    public string Message
    {
      get
      {
        return _Message;
      }
      set
      {
        _Message = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
