/*
 * Groups WarningItemPB rows into one protobuf message as a repeated field at tag 1. Because the
 * list is readonly, created in the constructor and exposed get-only, protobuf-net appends each
 * decoded row to it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [ProtoContract(Name="WarningItemData"), Serializable]
  public class WarningItemData : IExtensible
  {
    private readonly List<WarningItemPB> _warningItemPB;
    private IExtension extensionObject;

    public WarningItemData()
    {
      _warningItemPB = new List<WarningItemPB>();
    }
    
    [ProtoMember(1, DataFormat=DataFormat.Default, Name="warningItemPB")]
    public List<WarningItemPB> warningItemPB
    {
      get
      {
        return _warningItemPB;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
