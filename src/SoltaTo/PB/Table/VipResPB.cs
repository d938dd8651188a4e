/*
 * Describes one protobuf message with a required int ID at tag 1 and two required strings, Attri
 * and Icon, at tags 2 and 3. The properties only store and return their fields.
 */
using ProtoBuf;
using System;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="VipResPB")]
  public class VipResPB : IExtensible
  {
    private int _ID;
    private string _Attri;
    private string _Icon;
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
    
    /// <summary>
    /// Attri is kept as a raw string exactly as decoded, and nothing in this class parses or checks
    /// its contents.
    /// </summary>
    [ProtoMember(2, IsRequired=true, DataFormat=DataFormat.Default, Name="Attri")]
    public string Attri
    {
      get
      {
        return _Attri;
      }
      set
      {
        _Attri = value;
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

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
