/*
 * Defines wire contracts for mine queries and digging, buying produce energy, and a position-based
 * camp fight: joining, moving, querying one position, reading the overall camp state and leaving.
 * Each class only holds data, which protobuf-net serializes through its ProtoMember tags and
 * XmlSerializer through its XmlElement names and Order values. Requests that need no parameters
 * are empty classes whose type alone carries the meaning. Replies wrap nested messages such as
 * ProduceInfo, MineGrid or CampFightPos, which stay null until set. Each class keeps an extension
 * slot so that undeclared fields survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace clientmsg
{
/// <summary>
/// This request is empty, so its encoded body is zero bytes and a receiver recognises it only by
/// the type it decodes into.
/// </summary>
[Serializable, ProtoContract(Name = @"msgReqMineInfo")]
[XmlType(TypeName = "msgReqMineInfo")]
public class msgReqMineInfo : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// The reply's single member is a nested message under tag 1.
/// </summary>
[Serializable, ProtoContract(Name = @"msgAckMineInfo")]
[XmlType(TypeName = "msgAckMineInfo")]
public class msgAckMineInfo : IExtensible
{
	/// <summary>
	/// This is null on a new instance and after decoding a message that lacked tag 1, so consumers
	/// need a null check before reading it.
	/// </summary>
	private MineInfo _mineInfo = null;
	[XmlElement(ElementName = "mineInfo", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"mineInfo", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	public MineInfo mineInfo
	{
        get { return _mineInfo; }
        set { _mineInfo = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// Has no parameters and encodes to zero bytes.
/// </summary>
[Serializable, ProtoContract(Name = @"msgReqBuyProduceEnergy")]
[XmlType(TypeName = "msgReqBuyProduceEnergy")]
public class msgReqBuyProduceEnergy : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// The reply uses the same ProduceInfo type as msgAckProduceInfo, so both replies decode into one
/// shape.
/// </summary>
[Serializable, ProtoContract(Name = @"msgAckBuyProduceEnergy")]
[XmlType(TypeName = "msgAckBuyProduceEnergy")]
public class msgAckBuyProduceEnergy : IExtensible
{
	private ProduceInfo _cur_produce_info = null;
	[XmlElement(ElementName = "cur_produce_info", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"cur_produce_info", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	public ProduceInfo cur_produce_info
	{
        get { return _cur_produce_info; }
        set { _cur_produce_info = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// The request carries a single varint under tag 1.
/// </summary>
[Serializable, ProtoContract(Name = @"msgReqMine")]
[XmlType(TypeName = "msgReqMine")]
public class msgReqMine : IExtensible
{
	/// <summary>
	/// A value of 0 equals the default and is not sent, so a receiver cannot tell gridNum 0 from a
	/// message that omitted gridNum.
	/// </summary>
	private uint _gridNum = default(uint);
	[XmlElement(ElementName = "gridNum", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"gridNum", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint gridNum
	{
        get { return _gridNum; }
        set { _gridNum = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// Every member of this reply is optional, so any subset may arrive: missing numbers read as 0 and
/// missing nested messages as null. For example, a reply holding only level 3 decodes with level 3,
/// exp 0 and mineGrid null.
/// </summary>
[Serializable, ProtoContract(Name = @"msgAckMine")]
[XmlType(TypeName = "msgAckMine")]
public class msgAckMine : IExtensible
{
	/// <summary>
	/// This nested message is written length-prefixed under tag 1 and must be null-checked after
	/// decoding.
	/// </summary>
	private MineGrid _mineGrid = null;
	[XmlElement(ElementName = "mineGrid", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"mineGrid", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	public MineGrid mineGrid
	{
        get { return _mineGrid; }
        set { _mineGrid = value; }
    }

	private uint _level = default(uint);
	[XmlElement(ElementName = "level", Order = 2)]
	[ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint level
	{
        get { return _level; }
        set { _level = value; }
    }

	private uint _exp = default(uint);
	[XmlElement(ElementName = "exp", Order = 3)]
	[ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint exp
	{
        get { return _exp; }
        set { _exp = value; }
    }

	private uint _exploitCount = default(uint);
	[XmlElement(ElementName = "exploitCount", Order = 4)]
	[ProtoMember(4, IsRequired = false, Name = @"exploitCount", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint exploitCount
	{
        get { return _exploitCount; }
        set { _exploitCount = value; }
    }

	/// <summary>
	/// Tag 5 reuses ProduceInfo, the type msgAckBuyProduceEnergy sends, so a dig reply reports that
	/// state in the same shape.
	/// </summary>
	private ProduceInfo _cur_produce_info = null;
	[XmlElement(ElementName = "cur_produce_info", Order = 5)]
	[ProtoMember(5, IsRequired = false, Name = @"cur_produce_info", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	public ProduceInfo cur_produce_info
	{
        get { return _cur_produce_info; }
        set { _cur_produce_info = value; }
    }

	/// <summary>
	/// A value of 0 is omitted like every other default, so grid 0 and an unset value encode the
	/// same way.
	/// </summary>
	private uint _lastExploitGridNum = default(uint);
	[XmlElement(ElementName = "lastExploitGridNum", Order = 6)]
	[ProtoMember(6, IsRequired = false, Name = @"lastExploitGridNum", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint lastExploitGridNum
	{
        get { return _lastExploitGridNum; }
        set { _lastExploitGridNum = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// This request and msgWexinRes below are both empty; each encodes to zero bytes, and they differ
/// only by type.
/// </summary>
[Serializable, ProtoContract(Name = @"msgWexin")]
[XmlType(TypeName = "msgWexin")]
public class msgWexin : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

[Serializable, ProtoContract(Name = @"msgWexinRes")]
[XmlType(TypeName = "msgWexinRes")]
public class msgWexinRes : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// The join request and msgJoinRes both carry no fields, so they can differ only by type.
/// </summary>
[Serializable, ProtoContract(Name = @"msgCampJoin")]
[XmlType(TypeName = "msgCampJoin")]
public class msgCampJoin : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

[Serializable, ProtoContract(Name = @"msgCampJoinRes")]
[XmlType(TypeName = "msgCampJoinRes")]
public class msgCampJoinRes : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// The move request and msgCampMoveRes share one layout: a single pos varint under tag 1. A pos of
/// 0 is the default and adds no bytes.
/// </summary>
[Serializable, ProtoContract(Name = @"msgCampMove")]
[XmlType(TypeName = "msgCampMove")]
public class msgCampMove : IExtensible
{
	private uint _pos = default(uint);
	[XmlElement(ElementName = "pos", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint pos
	{
        get { return _pos; }
        set { _pos = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

[Serializable, ProtoContract(Name = @"msgCampMoveRes")]
[XmlType(TypeName = "msgCampMoveRes")]
public class msgCampMoveRes : IExtensible
{
	private uint _pos = default(uint);
	[XmlElement(ElementName = "pos", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint pos
	{
        get { return _pos; }
        set { _pos = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// Has no parameters; the reply below holds all of the data.
/// </summary>
[Serializable, ProtoContract(Name = @"msgCampInfo")]
[XmlType(TypeName = "msgCampInfo")]
public class msgCampInfo : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// The aggregate camp state, with every member optional and decoded independently.
/// </summary>
[Serializable, ProtoContract(Name = @"msgCampInfoRes")]
[XmlType(TypeName = "msgCampInfoRes")]
public class msgCampInfoRes : IExtensible
{
	/// <summary>
	/// Each CampFightPosBase is written as its own length-prefixed tag-1 entry. On read,
	/// protobuf-net appends decoded entries to this list, which starts empty on a new instance.
	/// </summary>
	private List<CampFightPosBase>  _base_data = new List<CampFightPosBase>();
	[XmlElement(ElementName = "base_data", Order = 1)]
	[ProtoMember(1, Name = @"base_data", DataFormat = DataFormat.Default)]
	public List<CampFightPosBase> base_data
    {
        get { return _base_data; }
        set { _base_data = value; }
    }

	/// <summary>
	/// This counter and lm_res_points are independent varints under tags 2 and 3, and either reads
	/// as 0 when it was not sent.
	/// </summary>
	private uint _bl_res_points = default(uint);
	[XmlElement(ElementName = "bl_res_points", Order = 2)]
	[ProtoMember(2, IsRequired = false, Name = @"bl_res_points", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint bl_res_points
	{
        get { return _bl_res_points; }
        set { _bl_res_points = value; }
    }

	private uint _lm_res_points = default(uint);
	[XmlElement(ElementName = "lm_res_points", Order = 3)]
	[ProtoMember(3, IsRequired = false, Name = @"lm_res_points", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint lm_res_points
	{
        get { return _lm_res_points; }
        set { _lm_res_points = value; }
    }

	/// <summary>
	/// A nested message left null unless the sender sets it.
	/// </summary>
	private CampFightPlayInfo _self_data = null;
	[XmlElement(ElementName = "self_data", Order = 4)]
	[ProtoMember(4, IsRequired = false, Name = @"self_data", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	public CampFightPlayInfo self_data
	{
        get { return _self_data; }
        set { _self_data = value; }
    }

	/// <summary>
	/// The enum is sent as its numeric value in varint form. The initializer and DefaultValue must
	/// keep naming the same member: if they differed, a value equal to DefaultValue would be
	/// skipped on write and read back as the initializer instead.
	/// </summary>
	private enumClashResults _fight_results = enumClashResults.enumClashResults_NOOPEN;
	[XmlElement(ElementName = "fight_results", Order = 5)]
	[ProtoMember(5, IsRequired = false, Name = @"fight_results", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(enumClashResults.enumClashResults_NOOPEN)]
	public enumClashResults fight_results
	{
        get { return _fight_results; }
        set { _fight_results = value; }
    }

	/// <summary>
	/// Like self_data, this is a nested message that stays null when absent.
	/// </summary>
	private CampNumBuff _buff = null;
	[XmlElement(ElementName = "buff", Order = 6)]
	[ProtoMember(6, IsRequired = false, Name = @"buff", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	public CampNumBuff buff
	{
        get { return _buff; }
        set { _buff = value; }
    }

	/// <summary>
	/// Travels only when true, because false is the default and is omitted.
	/// </summary>
	private bool _b_end_turn = default(bool);
	[XmlElement(ElementName = "b_end_turn", Order = 7)]
	[ProtoMember(7, IsRequired = false, Name = @"b_end_turn", DataFormat = DataFormat.Default)]
	[DefaultValue(default(bool))]
	public bool b_end_turn
	{
        get { return _b_end_turn; }
        set { _b_end_turn = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// An empty notice whose type is its only content.
/// </summary>
[Serializable, ProtoContract(Name = @"msgExitCampFight")]
[XmlType(TypeName = "msgExitCampFight")]
public class msgExitCampFight : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// Asks for one position. Because 0 is not sent, a receiver sees pos 0 both when 0 was chosen and
/// when pos was left unset.
/// </summary>
[Serializable, ProtoContract(Name = @"msgReqPosInfo")]
[XmlType(TypeName = "msgReqPosInfo")]
public class msgReqPosInfo : IExtensible
{
	private uint _pos = default(uint);
	[XmlElement(ElementName = "pos", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint pos
	{
        get { return _pos; }
        set { _pos = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// The reply holds only pos_data and does not repeat the requested pos as a separate field.
/// </summary>
[Serializable, ProtoContract(Name = @"msgReqPosInfoRes")]
[XmlType(TypeName = "msgReqPosInfoRes")]
public class msgReqPosInfoRes : IExtensible
{
	/// <summary>
	/// Null when tag 1 is absent, so check it before reading.
	/// </summary>
	private CampFightPos _pos_data = null;
	[XmlElement(ElementName = "pos_data", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"pos_data", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	public CampFightPos pos_data
	{
        get { return _pos_data; }
        set { _pos_data = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

    	

/// <summary>
/// A parameterless request that encodes to zero bytes.
/// </summary>
[Serializable, ProtoContract(Name = @"msgReqCampAllPlay")]
[XmlType(TypeName = "msgReqCampAllPlay")]
public class msgReqCampAllPlay : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
