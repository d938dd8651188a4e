/*
 * Holds WishTreeTypePB rows as a repeated protobuf field at tag 1. The readonly list is created by
 * the constructor and never replaced, so deserialization appends decoded rows to it through the
 * getter.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="WishTreeTypeData")]
  public class WishTreeTypeData : IExtensible
  {
    private readonly List<WishTreeTypePB> _wishTreeTypePB;
    private IExtension extensionObject;

    public WishTreeTypeData()
    {
      _wishTreeTypePB = new List<WishTreeTypePB>();
    }
    
    [ProtoMember(1, DataFormat=DataFormat.Default, Name="wishTreeTypePB")]
    public List<WishTreeTypePB> wishTreeTypePB
    {
      get
      {
        return _wishTreeTypePB;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
