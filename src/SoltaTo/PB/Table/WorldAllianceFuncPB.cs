/*
 * Describes one protobuf message with five required int fields and one optional repeated int
 * field, Button, at tag 5; BiuldFinish follows it at tag 6. The scalar properties are plain
 * get/set pairs. Button is get-only over a list made in the constructor, so deserialization
 * appends decoded values to it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [ProtoContract(Name="WorldAllianceFuncPB"), Serializable]
  public class WorldAllianceFuncPB : IExtensible
  {
    private int _ID;
    private int _ObjectID;
    private int _Belong;
    private int _Occupy;
    /// <summary>
    /// Never null and never replaced. Because no IsPacked is set, each element is written under its
    /// own tag 5 key, and an empty list writes nothing.
    /// </summary>
    private readonly List<int> _Button;
    private int _BiuldFinish;
    private IExtension extensionObject;

    public WorldAllianceFuncPB()
    {
      _Button = new List<int>();
    }
    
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
    
    [ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="ObjectID")]
    public int ObjectID
    {
      get
      {
        return _ObjectID;
      }
      set
      {
        _ObjectID = value;
      }
    }
    
    [ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Belong")]
    public int Belong
    {
      get
      {
        return _Belong;
      }
      set
      {
        _Belong = value;
      }
    }

    [ProtoMember(4, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Occupy")]
    public int Occupy
    {
      get
      {
        return _Occupy;
      }
      set
      {
        _Occupy = value;
      }
    }

    [ProtoMember(5, DataFormat=DataFormat.TwosComplement, Name="Button")]
    public List<int> Button
    {
      get
      {
        return _Button;
      }
    }

    /// <summary>
    /// Required, so BiuldFinish is written even when it is zero. The member name is used as it
    /// stands in the contract.
    /// </summary>
    [ProtoMember(6, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="BiuldFinish")]
    public int BiuldFinish
    {
      get
      {
        return _BiuldFinish;
      }
      set
      {
        _BiuldFinish = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
