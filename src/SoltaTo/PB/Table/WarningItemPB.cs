/*
 * Describes one protobuf message of thirteen required int fields, at tags 1 to 13 in declaration
 * order, each a plain get/set property over its backing field. Because every field is required,
 * all thirteen are written even when they hold zero, so a row serialized from this class always
 * carries the full set. Nothing here relates the fields to one another or bounds their values.
 */
using ProtoBuf;
using System;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="WarningItemPB")]
  public class WarningItemPB : IExtensible
  {
    private int _ID;
    private int _Lv;
    private int _BasicInfo;
    private int _Countdown;
    private int _SoldierNum;
    private int _SoldierInfo;
    private int _AllyInfo;
    private int _PlayerLv;
    private int _PetLv;
    private int _PetAttr;
    private int _HeroAttr;
    private int _ScieAttr;
    private int _EquipAttr;
    /// <summary>
    /// Backs the IExtensible hook below. Decoded fields whose tags this class does not declare are
    /// kept here, so writing the object back out does not drop them.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// The tag numbers are the wire contract. Reordering these properties is harmless, but changing
    /// a number makes previously serialized data decode into the wrong property.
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

    [ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Lv")]
    public int Lv
    {
      get
      {
        return _Lv;
      }
      set
      {
        _Lv = value;
      }
    }
    
    [ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="BasicInfo")]
    public int BasicInfo
    {
      get
      {
        return _BasicInfo;
      }
      set
      {
        _BasicInfo = value;
      }
    }
    
    /// <summary>
    /// Countdown is stored as a bare int; this class defines no unit and no special meaning for
    /// zero or negative values.
    /// </summary>
    [ProtoMember(4, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Countdown")]
    public int Countdown
    {
      get
      {
        return _Countdown;
      }
      set
      {
        _Countdown = value;
      }
    }
    
    [ProtoMember(5, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="SoldierNum")]
    public int SoldierNum
    {
      get
      {
        return _SoldierNum;
      }
      set
      {
        _SoldierNum = value;
      }
    }
    
    [ProtoMember(6, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="SoldierInfo")]
    public int SoldierInfo
    {
      get
      {
        return _SoldierInfo;
      }
      set
      {
        _SoldierInfo = value;
      }
    }
    
    [ProtoMember(7, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="AllyInfo")]
    public int AllyInfo
    {
      get
      {
        return _AllyInfo;
      }
      set
      {
        _AllyInfo = value;
      }
    }
    
    [ProtoMember(8, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="PlayerLv")]
    public int PlayerLv
    {
      get
      {
        return _PlayerLv;
      }
      set
      {
        _PlayerLv = value;
      }
    }
    
    [ProtoMember(9, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="PetLv")]
    public int PetLv
    {
      get
      {
        return _PetLv;
      }
      set
      {
        _PetLv = value;
      }
    }
    
    [ProtoMember(10, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="PetAttr")]
    public int PetAttr
    {
      get
      {
        return _PetAttr;
      }
      set
      {
        _PetAttr = value;
      }
    }
    
    [ProtoMember(11, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="HeroAttr")]
    public int HeroAttr
    {
      get
      {
        return _HeroAttr;
      }
      set
      {
        _HeroAttr = value;
      }
    }
    
    [ProtoMember(12, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="ScieAttr")]
    public int ScieAttr
    {
      get
      {
        return _ScieAttr;
      }
      set
      {
        _ScieAttr = value;
      }
    }

    [ProtoMember(13, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="EquipAttr")]
    public int EquipAttr
    {
      get
      {
        return _EquipAttr;
      }
      set
      {
        _EquipAttr = value;
      }
    }

    /// <summary>
    /// Passes the field by ref so the helper can create and store the extension object on the first
    /// request made with createIfMissing set to true. With false, no object is created.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
