/*
 * Gives protobuf-net the layout of the PveStage table. PveStageData lists PveStagePB rows under
 * tag 1, and each row has ten required members. ID, Group, Base, Time, RecLevel and UseEnergy are
 * ints, while BattleName, Mode, Monster and Postion are strings. Serialization writes the members
 * in tag order, from 1 to 10. Unknown tags on either class are kept in its extensionObject, so
 * they survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "PveStageData")]
  [global::System.Serializable]
  public class PveStageData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Rows are neither sorted nor checked for duplicate IDs here. The list keeps whatever order
    /// and duplicates the stream contains.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PveStagePB> _pveStagePB = new global::System.Collections.Generic.List<PveStagePB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "pveStagePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PveStagePB> pveStagePB {
      get { return _pveStagePB; }
    }

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

  [global::ProtoBuf.ProtoContractAttribute(Name = "PveStagePB")]
  [global::System.Serializable]
  public class PveStagePB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Group;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "Group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Group
    {
      get { return _Group; }
      set { _Group = value; }
    }
    private int _Base;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "Base", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Base
    {
      get { return _Base; }
      set { _Base = value; }
    }
    private int _Time;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = "Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    /// <summary>
    /// BattleName, Mode, Monster and Postion are plain strings with no initializer, so each is null
    /// on a new row. Once set, each is written as length-prefixed UTF-8, so an empty string still
    /// costs two bytes: the tag and a zero length.
    /// </summary>
    private string _BattleName;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = "BattleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BattleName
    {
      get { return _BattleName; }
      set { _BattleName = value; }
    }
    private string _Mode;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = "Mode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Mode
    {
      get { return _Mode; }
      set { _Mode = value; }
    }
    private string _Monster;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name = "Monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Monster
    {
      get { return _Monster; }
      set { _Monster = value; }
    }
    private int _RecLevel;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name = "RecLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int RecLevel
    {
      get { return _RecLevel; }
      set { _RecLevel = value; }
    }
    /// <summary>
    /// UseEnergy is a plain varint like the other ints here: a value of 6 costs one byte after the
    /// tag, while -6 would cost ten.
    /// </summary>
    private int _UseEnergy;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name = "UseEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UseEnergy
    {
      get { return _UseEnergy; }
      set { _UseEnergy = value; }
    }
    /// <summary>
    /// Tag 10 is still below 16, so its key fits in one byte. Tags from 16 onward need a two-byte
    /// key.
    /// </summary>
    private string _Postion;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name = "Postion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Postion
    {
      get { return _Postion; }
      set { _Postion = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  #endregion
}
