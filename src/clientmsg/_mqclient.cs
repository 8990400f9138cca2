/*
 * Declares protobuf-net message contracts in namespace clientmsg for jewel wash, save, recoin and
 * fuse exchanges and for engagement notify, help, data, fight and fight-end exchanges. Each class
 * is a bag of properties over private backing fields, with no logic of its own. protobuf-net reads
 * and writes those properties by their ProtoMember numbers, skips any value equal to its
 * DefaultValue, and passes unknown field numbers to a per-instance extension object so they
 * survive a read-then-write. XmlElement Order mirrors the same numbers for XmlSerializer. Some
 * classes share layouts, but a same-named property can carry a different field number in different
 * classes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace clientmsg
{
	/// <summary>
	/// Six optional fields, one of them a nested SingleAttrVal. JewelID is field 4 here but field 3
	/// in the save, recoin and fuse classes. Code that copies values between these classes must
	/// therefore go by property, not by field number.
	/// </summary>
	[Serializable, ProtoContract(Name=@"msgAckWashJewel")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgAckWashJewel")]
	  public class msgAckWashJewel : IExtensible
  {
    /// <summary>
    /// A bool with DefaultValue(false) costs nothing on the wire when false. When true, field 1 is
    /// written as tag byte 0x08 ((1&lt;&lt;3)|0, varint wire type) followed by 0x01.
    /// </summary>
    private bool _master;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"master", Order = 1)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private uint _id;
    /// <summary>
    /// TwosComplement on a uint is a plain varint. A value of 0 equals the DefaultValue and is
    /// skipped. id = 5 encodes as 0x10 0x05 because (2&lt;&lt;3)|0 = 16. Values up to 127 take one
    /// payload byte, while 300 takes two (0xAC 0x02).
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"id", Order = 2)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private WashJewelType _type;
    /// <summary>
    /// The enum goes out as its integer varint and is omitted when it equals Wash_Invalid. A
    /// message read without this field leaves _type as the constructor left it, which is the enum's
    /// zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"type", Order = 3)]
    [System.ComponentModel.DefaultValue(WashJewelType.Wash_Invalid)]
    public WashJewelType type
    {
      get { return _type; }
      set { _type = value; }
    }
private uint _JewelID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"JewelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"JewelID", Order = 4)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint JewelID
    {
      get { return _JewelID; }
      set { _JewelID = value; }
    }
    private SingleAttrVal _last_attrval;
    /// <summary>
    /// DefaultValue(null) means a null reference writes nothing. A non-null value is written as a
    /// length-delimited sub-message: tag 0x2A ((5&lt;&lt;3)|2), then a length prefix, then the
    /// SingleAttrVal bytes. Code reading this property must allow null, because the field may be
    /// absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"last_attrval", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"last_attrval", Order = 5)]
    [System.ComponentModel.DefaultValue(null)]
    public SingleAttrVal last_attrval
    {
      get { return _last_attrval; }
      set { _last_attrval = value; }
    }
    private uint _finalJewelPower;
    /// <summary>
    /// Zero is skipped on write. On read, an explicit 0 and a missing field both leave the property
    /// at 0 and cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"finalJewelPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"finalJewelPower", Order = 6)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint finalJewelPower
    {
      get { return _finalJewelPower; }
      set { _finalJewelPower = value; }
    }
    /// <summary>
    /// Holds fields whose numbers this class does not declare. It stays null until the extension
    /// helper is asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This explicit interface implementation is reachable only through an IExtensible
		/// reference. It passes the field by ref, so the helper can allocate the buffer into it
		/// when createIfMissing is true. When createIfMissing is false and nothing is stored, the
		/// result is null.
		/// </summary>
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Fields 1 to 3 (master, id, JewelID) have the same numbers and types as the first three
    /// fields of msgAckSaveWashJewel. Bytes written by one class therefore parse into those
    /// properties of the other.
    /// </summary>
    [Serializable, ProtoContract(Name=@"msgReqSaveWashJewel")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgReqSaveWashJewel")]
	  public class msgReqSaveWashJewel : IExtensible
  {
    private bool _master;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"master", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private uint _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"id", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _JewelID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"JewelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"JewelID", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint JewelID
    {
      get { return _JewelID; }
      set { _JewelID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    /// <summary>
    /// Repeats the three fields of msgReqSaveWashJewel and adds last_attrval at number 4. In
    /// msgAckWashJewel that property is number 5, so its tag here is 0x22 rather than 0x2A.
    /// </summary>
    [Serializable, ProtoContract(Name=@"msgAckSaveWashJewel")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgAckSaveWashJewel")]
	  public class msgAckSaveWashJewel : IExtensible
  {
    private bool _master;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"master", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private uint _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"id", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _JewelID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"JewelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"JewelID", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint JewelID
    {
      get { return _JewelID; }
      set { _JewelID = value; }
    }
    /// <summary>
    /// A null value writes nothing. A reader that receives no field 4 leaves this property null.
    /// </summary>
    private SingleAttrVal _last_attrval;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_attrval", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"last_attrval", Order = 4)]
    [global::System.ComponentModel.DefaultValue(null)]
    public SingleAttrVal last_attrval
    {
      get { return _last_attrval; }
      set { _last_attrval = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Same three-field layout as msgReqSaveWashJewel and msgAckRecoinJewel: master 1, id 2,
    /// JewelID 3. Only the contract name differs.
    /// </summary>
    [Serializable, ProtoContract(Name=@"msgReqRecoinJewel")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgReqRecoinJewel")]
	  public class msgReqRecoinJewel : IExtensible
  {
    private bool _master;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"master", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private uint _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"id", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _JewelID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"JewelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"JewelID", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint JewelID
    {
      get { return _JewelID; }
      set { _JewelID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    /// <summary>
    /// Field layout identical to msgReqRecoinJewel, so the same bytes deserialize into either
    /// class.
    /// </summary>
    [Serializable, ProtoContract(Name=@"msgAckRecoinJewel")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgAckRecoinJewel")]
	  public class msgAckRecoinJewel : IExtensible
  {
    private bool _master;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"master", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private uint _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"id", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _JewelID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"JewelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"JewelID", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint JewelID
    {
      get { return _JewelID; }
      set { _JewelID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Extends the three-field layout with grid_id at number 4. A grid_id of 0 is not written and
    /// cannot be told apart from a missing field.
    /// </summary>
    [Serializable, ProtoContract(Name=@"msgReqFuseJewel")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgReqFuseJewel")]
	  public class msgReqFuseJewel : IExtensible
  {
    private bool _master;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"master", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private uint _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"id", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _JewelID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"JewelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"JewelID", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint JewelID
    {
      get { return _JewelID; }
      set { _JewelID = value; }
    }
    private uint _grid_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"grid_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"grid_id", Order = 4)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint grid_id
    {
      get { return _grid_id; }
      set { _grid_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Fields 1 to 4 match msgReqFuseJewel exactly, and jewelInfo is added at number 5. A reader of
  /// the request class would set aside field 5 as unknown data in its extension object.
  /// </summary>
  [Serializable, ProtoContract(Name=@"msgAckFuseJewel")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgAckFuseJewel")]
	  public class msgAckFuseJewel : IExtensible
  {
    private bool _master;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"master", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"master", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private uint _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"id", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _JewelID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"JewelID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"JewelID", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint JewelID
    {
      get { return _JewelID; }
      set { _JewelID = value; }
    }
    private uint _grid_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"grid_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"grid_id", Order = 4)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint grid_id
    {
      get { return _grid_id; }
      set { _grid_id = value; }
    }
    /// <summary>
    /// A nested sub-message with DefaultValue(null). It is written only when non-null, as tag 0x2A,
    /// a length prefix and the JewelInfo bytes.
    /// </summary>
    private JewelInfo _jewelInfo;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"jewelInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"jewelInfo", Order = 5)]
    [global::System.ComponentModel.DefaultValue(null)]
    public JewelInfo jewelInfo
    {
      get { return _jewelInfo; }
      set { _jewelInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    /// <summary>
    /// A flat message of five integer fields and one bool, with no nested messages. Each field is
    /// skipped when it is zero or false, so an all-default instance serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"msgNotifyEngagement")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgNotifyEngagement")]
	  public class msgNotifyEngagement : IExtensible
  {
    private uint _lastCount;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"lastCount", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lastCount
    {
      get { return _lastCount; }
      set { _lastCount = value; }
    }
    /// <summary>
    /// This 64-bit field, unlike the uint fields next to it, can need up to ten varint bytes, where
    /// a uint needs at most five. Assigning it to a uint property such as lastChangeTime needs an
    /// explicit cast. In an unchecked context that cast drops the high 32 bits.
    /// </summary>
    private ulong _lastBeginTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"lastBeginTime", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong lastBeginTime
    {
      get { return _lastBeginTime; }
      set { _lastBeginTime = value; }
    }
    private uint _reqHelpCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reqHelpCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"reqHelpCount", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint reqHelpCount
    {
      get { return _reqHelpCount; }
      set { _reqHelpCount = value; }
    }
    private uint _lastChangeTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastChangeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"lastChangeTime", Order = 4)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lastChangeTime
    {
      get { return _lastChangeTime; }
      set { _lastChangeTime = value; }
    }
    private uint _lastChangeCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastChangeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"lastChangeCount", Order = 5)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lastChangeCount
    {
      get { return _lastChangeCount; }
      set { _lastChangeCount = value; }
    }
    /// <summary>
    /// False is omitted, so a receiver sees false both when the sender set false and when the
    /// sender left the field unset.
    /// </summary>
    private bool _show;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"show", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"show", Order = 6)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool show
    {
      get { return _show; }
      set { _show = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    /// <summary>
    /// Declares no fields, so an instance serializes to zero bytes unless its extension object
    /// holds unknown fields picked up from an earlier read.
    /// </summary>
    [Serializable, ProtoContract(Name=@"msgReqEngagementHelp")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgReqEngagementHelp")]
	  public class msgReqEngagementHelp : IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"msgAckEngagementHelp")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgAckEngagementHelp")]
	  public class msgAckEngagementHelp : IExtensible
  {
    /// <summary>
    /// The DefaultValue is R_Succ, whose value is 0, the same as the backing field's initial value.
    /// A success result is therefore never written, and a missing field reads back as R_Succ. For
    /// example, R_Fail_CostLimit encodes as 0x08 0x02, while R_Succ encodes as nothing.
    /// </summary>
    private msgAckEngagementHelp.Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"result", Order = 1)]
    [global::System.ComponentModel.DefaultValue(msgAckEngagementHelp.Result.R_Succ)]
    public msgAckEngagementHelp.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// The data sub-message sits at number 2 here, behind result. In msgAckEngagementData and
    /// msgAckEngagementFight, data is number 1.
    /// </summary>
    private toUserPVPFightData _data;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"data", Order = 2)]
    [global::System.ComponentModel.DefaultValue(null)]
    public toUserPVPFightData data
    {
      get { return _data; }
      set { _data = value; }
    }
      /// <summary>
      /// A nested enum. The wire carries the ProtoEnum Value integers 0, 1 and 2, not the member
      /// names. Renaming a member leaves the encoding unchanged, but changing a Value changes what
      /// existing peers decode.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"Result")]
      [global::System.Xml.Serialization.XmlType(TypeName=@"Result")]
      public enum Result
      {
            
        [global::ProtoBuf.ProtoEnum(Name=@"R_Succ", Value=0)]
        [global::System.Xml.Serialization.XmlEnum(Name=@"R_Succ")]
        R_Succ = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"R_Fail_FriendLimit", Value=1)]
        [global::System.Xml.Serialization.XmlEnum(Name=@"R_Fail_FriendLimit")]
        R_Fail_FriendLimit = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"R_Fail_CostLimit", Value=2)]
        [global::System.Xml.Serialization.XmlEnum(Name=@"R_Fail_CostLimit")]
        R_Fail_CostLimit = 2
      }
  
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"msgReqEngagementData")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgReqEngagementData")]
	  public class msgReqEngagementData : IExtensible
  {
    /// <summary>
    /// matchCharid is field 1 here and also in msgReqEngagementFight.
    /// </summary>
    private uint _matchCharid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"matchCharid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"matchCharid", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint matchCharid
    {
      get { return _matchCharid; }
      set { _matchCharid = value; }
    }
    /// <summary>
    /// lastCount is field 2 in this class and field 1 in msgNotifyEngagement, so the two properties
    /// do not share a tag.
    /// </summary>
    private uint _lastCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"lastCount", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lastCount
    {
      get { return _lastCount; }
      set { _lastCount = value; }
    }
    /// <summary>
    /// helperid is field 3 here but field 2 in msgReqEngagementFight. Serialized bytes of one class
    /// do not map helperid onto the other.
    /// </summary>
    private uint _helperid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"helperid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"helperid", Order = 3)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint helperid
    {
      get { return _helperid; }
      set { _helperid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"msgAckEngagementData")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgAckEngagementData")]
	  public class msgAckEngagementData : IExtensible
  {
    /// <summary>
    /// The layout is data at 1 and helper at 2, both toUserPVPFightData. msgAckEngagementFight has
    /// the same layout, so identical bytes parse into either class. A null value for either field
    /// is skipped on write.
    /// </summary>
    private toUserPVPFightData _data;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"data", Order = 1)]
    [global::System.ComponentModel.DefaultValue(null)]
    public toUserPVPFightData data
    {
      get { return _data; }
      set { _data = value; }
    }
    private toUserPVPFightData _helper;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"helper", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"helper", Order = 2)]
    [global::System.ComponentModel.DefaultValue(null)]
    public toUserPVPFightData helper
    {
      get { return _helper; }
      set { _helper = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"msgReqEngagementFight")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgReqEngagementFight")]
	  public class msgReqEngagementFight : IExtensible
  {
    /// <summary>
    /// Two uint fields. Both are skipped when 0, so a request with matchCharid and helperid both at
    /// 0 serializes to zero bytes.
    /// </summary>
    private uint _matchCharid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"matchCharid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"matchCharid", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint matchCharid
    {
      get { return _matchCharid; }
      set { _matchCharid = value; }
    }
    private uint _helperid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"helperid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"helperid", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint helperid
    {
      get { return _helperid; }
      set { _helperid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"msgAckEngagementFight")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgAckEngagementFight")]
	  public class msgAckEngagementFight : IExtensible
  {
    /// <summary>
    /// Same field numbers and types as msgAckEngagementData: data 1, helper 2. Each sub-message is
    /// length-delimited, with tag 0x0A for data and 0x12 for helper.
    /// </summary>
    private toUserPVPFightData _data;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"data", Order = 1)]
    [global::System.ComponentModel.DefaultValue(null)]
    public toUserPVPFightData data
    {
      get { return _data; }
      set { _data = value; }
    }
    private toUserPVPFightData _helper;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"helper", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"helper", Order = 2)]
    [global::System.ComponentModel.DefaultValue(null)]
    public toUserPVPFightData helper
    {
      get { return _helper; }
      set { _helper = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [Serializable, ProtoContract(Name=@"msgReqEngagementFightEnd")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgReqEngagementFightEnd")]
	  public class msgReqEngagementFightEnd : IExtensible
  {
    /// <summary>
    /// A uint field that is skipped when 0, so a receiver cannot tell a zero value from an absent
    /// field.
    /// </summary>
    private uint _checkRandom;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"checkRandom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement(@"checkRandom", Order = 1)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint checkRandom
    {
      get { return _checkRandom; }
      set { _checkRandom = value; }
    }
    /// <summary>
    /// win is field 2 in this class and in msgAckEngagementFightEnd, encoded as 0x10 0x01 when true
    /// and omitted when false.
    /// </summary>
    private bool _win;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"win", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"msgAckEngagementFightEnd")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"msgAckEngagementFightEnd")]
	  public class msgAckEngagementFightEnd : IExtensible
  {
    /// <summary>
    /// A repeated sub-message field with no DefaultValue. Each element is written as its own entry
    /// (tag 0x0A, a length, then the DropItemInfo bytes). An empty list writes nothing. The field
    /// initializer keeps the list non-null, so deserialization adds decoded items to it.
    /// Deserializing into an instance that already holds items appends to them instead of replacing
    /// them.
    /// </summary>
    private global::System.Collections.Generic.List<DropItemInfo> _drop = new global::System.Collections.Generic.List<DropItemInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"drop", Order = 1)]
    public global::System.Collections.Generic.List<DropItemInfo> drop
    {
      get { return _drop; }
      set { _drop = value; }
    }
  
    /// <summary>
    /// Shares field number 2 and the bool encoding with msgReqEngagementFightEnd.win. False is
    /// omitted.
    /// </summary>
    private bool _win;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement(@"win", Order = 2)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    /// <summary>
    /// Collects field numbers other than 1 and 2 seen while reading, so that writing the same
    /// instance back re-emits them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
