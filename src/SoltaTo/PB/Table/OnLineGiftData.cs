/*
 * Binds the OnLineGift table to protobuf-net. OnLineGiftData gathers OnLineGiftPB rows under tag
 * 1, and each row has the required int fields ID, Time and Level and a required KvList Gift.
 * Serialization writes the members in tag order, so Level at tag 4 follows Gift at tag 3. Unknown
 * fields read into either class are held in its extensionObject and written out again.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "OnLineGiftData")]
  [global::System.Serializable]
  public class OnLineGiftData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<OnLineGiftPB> _onLineGiftPB = new global::System.Collections.Generic.List<OnLineGiftPB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "onLineGiftPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OnLineGiftPB> onLineGiftPB {
      get { return _onLineGiftPB; }
    }

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

  [global::ProtoBuf.ProtoContractAttribute(Name = "OnLineGiftPB")]
  [global::System.Serializable]
  public class OnLineGiftPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// TwosComplement writes Time as an ordinary varint: 60 takes one byte, 300 takes two, and any
    /// negative value takes ten.
    /// </summary>
    private int _Time;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    /// <summary>
    /// Gift is a reference type with no initializer, so a new row holds null here until a KvList is
    /// assigned or decoded.
    /// </summary>
    private KvList _Gift;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "Gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KvList Gift
    {
      get { return _Gift; }
      set { _Gift = value; }
    }
    private int _Level;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = "Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level; }
      set { _Level = value; }
    }

    /// <summary>
    /// This field is declared without an access modifier, so it is private like the others. It
    /// belongs to each row and is separate from the one on OnLineGiftData.
    /// </summary>
    global::ProtoBuf.IExtension extensionObject;

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  #endregion
}
