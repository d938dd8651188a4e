/*
 * Wraps a table of WorldButtonPB rows as one protobuf message, a repeated field at tag 1. The list
 * is built once in the constructor and filled in place by deserialization through the get-only
 * property.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="WorldButtonData")]
  public class WorldButtonData : IExtensible
  {
    private readonly List<WorldButtonPB> _worldButtonPB;
    private IExtension extensionObject;

    public WorldButtonData()
    {
      _worldButtonPB = new List<WorldButtonPB>();
    }

    [ProtoMember(1, DataFormat=DataFormat.Default, Name="worldButtonPB")]
    public List<WorldButtonPB> worldButtonPB
    {
      get
      {
        return _worldButtonPB;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
