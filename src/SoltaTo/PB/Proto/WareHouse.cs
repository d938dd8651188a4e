/*
 * Declares the warehouse and troop messages that protobuf-net serializes, numbered 3011 to 3017:
 * requests for taking out soldiers, store information, training information and the training
 * queue, plus the responses to the first three. Every request carries only a required build_id at
 * tag 1. Each response repeats build_id at tag 1 before its own counters, so a reply names the
 * building it answers. All fields are required ints in TwosComplement varint form, so zeros are
 * always written.
 */
using ProtoBuf;

namespace SoltaTo.PB.Proto {
  // 取出兵力
  [global::System.Serializable, ProtoContract(Name = @"TakeSoldierNumReq")]
  public class TakeSoldierNumReq : IExtensible {
    private int _build_id;
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 3011)]
      ID = 3011
    }

    /// <summary>
    /// Required, so a building id of 0 is still written as key byte 0x08 then 0x00, and the field
    /// is never absent on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
    public int build_id {
      get { return _build_id; }
      set { _build_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 取出兵力
  [global::System.Serializable, ProtoContract(Name = @"TakeSoldierNumResp")]
  public class TakeSoldierNumResp : IExtensible {
    /// <summary>
    /// The response repeats build_id at the same tag 1 as the request, so both messages begin with
    /// the same bytes for the same building.
    /// </summary>
    private int _build_id;
    private int _queueNum;
    private int _queueLimitNum;
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 3012)]
      ID = 3012
    }

    [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
    public int build_id {
      get { return _build_id; }
      set { _build_id = value; }
    }

    /// <summary>
    /// queueNum and queueLimitNum sit at tags 2 and 3. With values 5 and 10 they encode as 0x10
    /// 0x05 0x18 0x0A. The class puts no bound between them, so a queueNum above queueLimitNum is
    /// encoded as given.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"queueNum", DataFormat = DataFormat.TwosComplement)]
    public int queueNum {
      get { return _queueNum; }
      set { _queueNum = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"queueLimitNum", DataFormat = DataFormat.TwosComplement)]
    public int queueLimitNum {
      get { return _queueLimitNum; }
      set { _queueLimitNum = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 仓库信息
  [global::System.Serializable, ProtoContract(Name = @"WareHouseStoreInfoReq")]
  public class WareHouseStoreInfoReq : IExtensible {
    private int _build_id;
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 3013)]
      ID = 3013
    }

    [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
    public int build_id {
      get { return _build_id; }
      set { _build_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 仓库信息
  [global::System.Serializable, ProtoContract(Name = @"WareHouseStoreInfoResp")]
  public class WareHouseStoreInfoResp : IExtensible {
    private int _build_id;
    private int _protectStoreNum;
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 3014)]
      ID = 3014
    }

    [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
    public int build_id {
      get { return _build_id; }
      set { _build_id = value; }
    }

    /// <summary>
    /// Tag 2 uses key byte 0x10 followed by the varint, so a protectStoreNum of 200 appears as 0x10
    /// 0xC8 0x01.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"protectStoreNum", DataFormat = DataFormat.TwosComplement)]
    public int protectStoreNum {
      get { return _protectStoreNum; }
      set { _protectStoreNum = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 招募军队信息
  [global::System.Serializable, ProtoContract(Name = @"TrainSoldierInfoReq")]
  public class TrainSoldierInfoReq : IExtensible {
    private int _build_id;
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 3015)]
      ID = 3015
    }

    [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
    public int build_id {
      get { return _build_id; }
      set { _build_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 征兵信息
  [global::System.Serializable, ProtoContract(Name = @"TrainSoldierInfoResp")]
  public class TrainSoldierInfoResp : IExtensible {
    private int _build_id;
    private int _nowTrainNum;
    private int _baseTrainNum;
    private int _appendTrainNum;
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 3016)]
      ID = 3016
    }

    [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
    public int build_id {
      get { return _build_id; }
      set { _build_id = value; }
    }

    /// <summary>
    /// nowTrainNum, baseTrainNum and appendTrainNum are three separate fields at tags 2 to 4. The
    /// class derives none of them from the others, so any relation between them has to be kept by
    /// whatever fills the message.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"nowTrainNum", DataFormat = DataFormat.TwosComplement)]
    public int nowTrainNum {
      get { return _nowTrainNum; }
      set { _nowTrainNum = value; }
    }

    [ProtoMember(3, IsRequired = true, Name = @"baseTrainNum", DataFormat = DataFormat.TwosComplement)]
    public int baseTrainNum {
      get { return _baseTrainNum; }
      set { _baseTrainNum = value; }
    }

    /// <summary>
    /// Tag 4 uses key byte 0x20. Because all four fields are required, a response with every value
    /// at 0 still encodes to eight bytes: one key and one zero byte per field.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"appendTrainNum", DataFormat = DataFormat.TwosComplement)]
    public int appendTrainNum {
      get { return _appendTrainNum; }
      set { _appendTrainNum = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  // 征兵队列信息
  [global::System.Serializable, ProtoContract(Name = @"SoldierListReq")]
  public class SoldierListReq : IExtensible {
    private int _build_id;
    private IExtension extensionObject;
    [ProtoContract(Name = @"DEF")]
    public enum DEF {
      [ProtoEnum(Name = @"ID", Value = 3017)]
      ID = 3017
    }

    /// <summary>
    /// Same single-field layout as the other requests in this file, so for the same building its
    /// bytes match theirs; only the DEF number, 3017, differs.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
    public int build_id {
      get { return _build_id; }
      set { _build_id = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
