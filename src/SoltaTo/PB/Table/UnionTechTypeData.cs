/*
 * Carries repeated UnionTechTypePB messages under tag 1. The readonly list is created in the
 * constructor and exposed only through a getter, so protobuf-net adds each decoded row to that
 * same list instead of replacing it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="UnionTechTypeData")]
  public class UnionTechTypeData : IExtensible
  {
    private IExtension extensionObject;
    private readonly List<UnionTechTypePB> _unionTechTypePB;

    public UnionTechTypeData()
    {
      _unionTechTypePB = new List<UnionTechTypePB>();
    }
    
    [ProtoMember(1, DataFormat=DataFormat.Default, Name="unionTechTypePB")]
    public List<UnionTechTypePB> unionTechTypePB
    {
      get
      {
        return _unionTechTypePB;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
