/*
 * Holds the root message of the PveStageRoad table. PveStageRoadData collects PveStageRoadPB rows
 * under tag 1 and keeps unknown fields in its extensionObject.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "PveStageRoadData")]
  [global::System.Serializable]
  public class PveStageRoadData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net fills this list by adding items to it. The list starts empty and stays empty
    /// when the stream lacks tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PveStageRoadPB> _pveStageRoadPB = new global::System.Collections.Generic.List<PveStageRoadPB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "pveStageRoadPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PveStageRoadPB> pveStageRoadPB {
      get { return _pveStageRoadPB; }
    }

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

              #endregion
}
