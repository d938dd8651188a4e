/*
 * Describes a table of rows for protobuf-net. MonthCardData is the root message: its only field,
 * tag 1, is a repeated list of MonthCardPB rows, and each row carries four ints and a KvList.
 * Deserializing a stream fills that list in wire order, and serializing writes each row back as a
 * nested message under tag 1. Each class keeps fields it does not recognise in its own
 * extensionObject, so they survive a read-and-write cycle.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "MonthCardData")]
  [global::System.Serializable]
  public class MonthCardData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list is readonly and exposed only through a getter, so protobuf-net adds decoded rows to
    /// this instance instead of assigning a new list. Merging a second stream into the same object
    /// therefore appends rows rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MonthCardPB> _monthCardPB = new global::System.Collections.Generic.List<MonthCardPB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "monthCardPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MonthCardPB> monthCardPB {
      get { return _monthCardPB; }
    }

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContractAttribute(Name = "MonthCardPB")]
  [global::System.Serializable]
  public class MonthCardPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    /// <summary>
    /// IsRequired = true makes protobuf-net write the ID even when it is 0. TwosComplement stores
    /// it as a plain varint, so a negative value such as -1 costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Time;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    private KvList _Reward;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KvList Reward
    {
      get { return _Reward; }
      set { _Reward = value; }
    }
    private int _Title;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = "Title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Title
    {
      get { return _Title; }
      set { _Title = value; }
    }
    private int _Pic;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = "Pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Pic
    {
      get { return _Pic; }
      set { _Pic = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

  #endregion
}
