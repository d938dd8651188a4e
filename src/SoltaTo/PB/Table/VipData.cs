/*
 * Wraps a table of VipPB rows as one protobuf message, a repeated field at tag 1. The list is
 * built in the constructor and is get-only, so deserialization fills it in place.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="VipData")]
  public class VipData : IExtensible
  {
    private readonly List<VipPB> _vipPB;
    private IExtension extensionObject;

    public VipData()
    {
      _vipPB = new List<VipPB>();
    }

    [ProtoMember(1, DataFormat=DataFormat.Default, Name="vipPB")]
    public List<VipPB> vipPB
    {
      get
      {
        return _vipPB;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
