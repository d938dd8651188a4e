/*
 * Describes one protobuf message of five required fields: int ID and Icon at tags 1 and 2, and
 * strings StartCondition, WishingTips and Pos at tags 3 to 5. Each property is a plain get/set
 * over its backing field.
 */
using ProtoBuf;
using System;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="WishTreeTypePB")]
  public class WishTreeTypePB : IExtensible
  {
    private int _ID;
    /// <summary>
    /// Icon is an int here, unlike the string Icon fields of the other row types in this namespace,
    /// so it is encoded as a varint at tag 2.
    /// </summary>
    private int _Icon;
    private string _StartCondition;
    private string _WishingTips;
    /// <summary>
    /// Pos is a plain string, not a nested message. Its text is stored as decoded and is never
    /// parsed in this class.
    /// </summary>
    private string _Pos;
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
    
    [ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Icon")]
    public int Icon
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
    
    [ProtoMember(3, IsRequired=true, DataFormat=DataFormat.Default, Name="StartCondition")]
    public string StartCondition
    {
      get
      {
        return _StartCondition;
      }
      set
      {
        _StartCondition = value;
      }
    }

    [ProtoMember(4, IsRequired=true, DataFormat=DataFormat.Default, Name="WishingTips")]
    public string WishingTips
    {
      get
      {
        return _WishingTips;
      }
      set
      {
        _WishingTips = value;
      }
    }
    
    [ProtoMember(5, IsRequired=true, DataFormat=DataFormat.Default, Name="Pos")]
    public string Pos
    {
      get
      {
        return _Pos;
      }
      set
      {
        _Pos = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
