/*
 * Defines the protobuf-net shape of a table of NewbieGuidePB rows, collected under tag 1 of
 * NewbieGuideData. Each row mixes required ints, which are written even when zero, with a repeated
 * int list Item and one optional KvField, ParametTwo. ParametTwo is left out of the output while
 * it is null. Reading a stream fills the row list, and each row's Item list, in wire order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "NewbieGuideData")]
  [global::System.Serializable]
  public class NewbieGuideData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<NewbieGuidePB> _newbieGuidePB = new global::System.Collections.Generic.List<NewbieGuidePB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "newbieGuidePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<NewbieGuidePB> newbieGuidePB {
      get { return _newbieGuidePB; }
    }

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

  [global::ProtoBuf.ProtoContractAttribute(Name = "NewbieGuidePB")]
  [global::System.Serializable]
  public class NewbieGuidePB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Item has no IsRequired flag and no setter, so an empty list writes nothing. Because IsPacked
    /// is not set, each element goes out as its own tag-2 entry: [3, 5] becomes two fields rather
    /// than one packed block.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _Item = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name = "Item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Item {
      get { return _Item; }
    }

    private int _Group;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Group
    {
      get { return _Group; }
      set { _Group = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = "Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    private int _Scene;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = "Scene", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Scene
    {
      get { return _Scene; }
      set { _Scene = value; }
    }
    private int _ParametOne;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = "ParametOne", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ParametOne
    {
      get { return _ParametOne; }
      set { _ParametOne = value; }
    }
    private KvField _ParametTwo;
    /// <summary>
    /// With DefaultValue(null) and IsRequired = false, protobuf-net skips tag 7 when ParametTwo is
    /// null. A stream without tag 7 leaves the property null after reading, so callers must check
    /// for null before using it.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = "ParametTwo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KvField ParametTwo
    {
      get { return _ParametTwo; }
      set { _ParametTwo = value; }
    }
    /// <summary>
    /// Holds fields with tags this class does not declare, so they are written back unchanged. This
    /// store belongs to each row and is separate from the one on NewbieGuideData.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  }
  #endregion
}
