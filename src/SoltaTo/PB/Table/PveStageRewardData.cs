/*
 * Describes the PveStageReward table for protobuf-net. PveStageRewardData carries PveStageRewardPB
 * rows under tag 1. Each row has the required ints ID, Section, Star, Drops and ConditionValue and
 * the required strings ConditionNote and Reward. Nothing here links a row to a PveStagePB row or
 * validates its values; the classes only hold and encode what the stream contains.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "PveStageRewardData")]
  [global::System.Serializable]
  public class PveStageRewardData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list instance is created once and never replaced. References handed out earlier
    /// therefore see later additions, including rows added by a second deserialization into the
    /// same object.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PveStageRewardPB> _pveStageRewardPB = new global::System.Collections.Generic.List<PveStageRewardPB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "pveStageRewardPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PveStageRewardPB> pveStageRewardPB {
      get { return _pveStageRewardPB; }
    }

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

  [global::ProtoBuf.ProtoContractAttribute(Name = "PveStageRewardPB")]
  [global::System.Serializable]
  public class PveStageRewardPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Section;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "Section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Section
    {
      get { return _Section; }
      set { _Section = value; }
    }
    /// <summary>
    /// Star is an int with no range check. Any value from int.MinValue to int.MaxValue is accepted
    /// and round-trips unchanged.
    /// </summary>
    private int _Star;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "Star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Star
    {
      get { return _Star; }
      set { _Star = value; }
    }
    private int _Drops;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = "Drops", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Drops
    {
      get { return _Drops; }
      set { _Drops = value; }
    }
    private string _ConditionNote;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = "ConditionNote", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ConditionNote
    {
      get { return _ConditionNote; }
      set { _ConditionNote = value; }
    }
    private int _ConditionValue;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = "ConditionValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ConditionValue
    {
      get { return _ConditionValue; }
      set { _ConditionValue = value; }
    }
    /// <summary>
    /// Reward here is a string, unlike the KvList Reward in MonthCardPB, so the two fields cannot
    /// be decoded with the same message type.
    /// </summary>
    private string _Reward;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name = "Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Reward
    {
      get { return _Reward; }
      set { _Reward = value; }
    }
    /// <summary>
    /// Each row keeps its own unknown-field store, so extra tags found on a row survive into the
    /// re-serialized output.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  #endregion
}
