/*
 * Carries a whole table as repeated WorldBuildPB messages under tag 1, in a field named
 * worldbuilds rather than after the row type. The readonly list is made in the constructor and
 * exposed get-only, so protobuf-net appends decoded rows into it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="WorldBuildData")]
  public class WorldBuildData : IExtensible
  {
    private readonly List<WorldBuildPB> _worldbuilds;
    private IExtension extensionObject;

    public WorldBuildData()
    {
      _worldbuilds = new List<WorldBuildPB>();
    }
    
    [ProtoMember(1, DataFormat=DataFormat.Default, Name="worldbuilds")]
    public List<WorldBuildPB> worldbuilds
    {
      get
      {
        return _worldbuilds;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
