/*
 * Wraps a table of VipResPB rows as a single protobuf message with one repeated field at tag 1.
 * The constructor creates the list, and deserialization adds to it through the get-only property.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="VipResData")]
  public class VipResData : IExtensible
  {
    private readonly List<VipResPB> _vipResPB;
    private IExtension extensionObject;

    public VipResData()
    {
      _vipResPB = new List<VipResPB>();
    }

    [ProtoMember(1, DataFormat=DataFormat.Default, Name="vipResPB")]
    public List<VipResPB> vipResPB
    {
      get
      {
        return _vipResPB;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
