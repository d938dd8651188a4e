/*
 * Describes one protobuf message with four required int fields at tags 1 to 4 and two required
 * nested messages: AddAttributeList at tag 5 and ItemList at tag 6. The properties only store and
 * return their backing fields. Nothing here checks the ranges of Level, UpgradeExp or DayExp, or
 * how they relate to each other.
 */
using ProtoBuf;
using System;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="VipPB")]
  public class VipPB : IExtensible
  {
    private int _ID;
    private int _Level;
    private int _UpgradeExp;
    private int _DayExp;
    /// <summary>
    /// This class creates neither nested message, so IncreaseAttributes and UpgradeReward are null
    /// on a fresh instance until they are assigned or decoded.
    /// </summary>
    private AddAttributeList _IncreaseAttributes;
    private ItemList _UpgradeReward;
    private IExtension extensionObject;
    
    /// <summary>
    /// TwosComplement writes ints as plain varints, so a negative ID costs ten bytes on the wire.
    /// Stored data is matched by the tag number, not the property name, so renumbering breaks
    /// existing data.
    /// </summary>
    [ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="ID")]
    public int ID
    {
      get
      {
        return _ID;
      }
      set
      {
        _ID = value;
      }
    }
    
    [ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Level")]
    public int Level
    {
      get
      {
        return _Level;
      }
      set
      {
        _Level = value;
      }
    }
    
    [ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="UpgradeExp")]
    public int UpgradeExp
    {
      get
      {
        return _UpgradeExp;
      }
      set
      {
        _UpgradeExp = value;
      }
    }
    
    [ProtoMember(4, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="DayExp")]
    public int DayExp
    {
      get
      {
        return _DayExp;
      }
      set
      {
        _DayExp = value;
      }
    }
    
    [ProtoMember(5, IsRequired=true, DataFormat=DataFormat.Default, Name="IncreaseAttributes")]
    public AddAttributeList IncreaseAttributes
    {
      get
      {
        return _IncreaseAttributes;
      }
      set
      {
        _IncreaseAttributes = value;
      }
    }
    
    [ProtoMember(6, IsRequired=true, DataFormat=DataFormat.Default, Name="UpgradeReward")]
    public ItemList UpgradeReward
    {
      get
      {
        return _UpgradeReward;
      }
      set
      {
        _UpgradeReward = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
