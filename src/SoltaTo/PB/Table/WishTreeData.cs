/*
 * Wraps a table of WishTreePB rows as one protobuf message, a repeated field at tag 1. The
 * get-only list made in the constructor is filled in place during deserialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="WishTreeData")]
  public class WishTreeData : IExtensible
  {
    private readonly List<WishTreePB> _wishTreePB;
    private IExtension extensionObject;

    public WishTreeData()
    {
      _wishTreePB = new List<WishTreePB>();
    }

    [ProtoMember(1, DataFormat=DataFormat.Default, Name="wishTreePB")]
    public List<WishTreePB> wishTreePB
    {
      get
      {
        return _wishTreePB;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
