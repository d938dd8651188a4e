/*
 * Wraps a table of WorldAllianceFuncPB rows as one protobuf message with a single repeated field
 * at tag 1. The list comes from the constructor and is exposed get-only, so protobuf-net adds
 * decoded rows into it rather than assigning a new list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [ProtoContract(Name="WorldAllianceFuncData"), Serializable]
  public class WorldAllianceFuncData : IExtensible
  {
    private readonly List<WorldAllianceFuncPB> _worldAllianceFuncPB;
    private IExtension extensionObject;

    public WorldAllianceFuncData()
    {
      _worldAllianceFuncPB = new List<WorldAllianceFuncPB>();
    }

    [ProtoMember(1, DataFormat=DataFormat.Default, Name="worldAllianceFuncPB")]
    public List<WorldAllianceFuncPB> worldAllianceFuncPB
    {
      get
      {
        return _worldAllianceFuncPB;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
