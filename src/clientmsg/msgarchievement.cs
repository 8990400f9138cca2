/*
 * Defines the wire contracts for requests and replies exchanged with a server: an achievement
 * report with placement data, grade shop award claims, an oid lookup for a product, a newbie-guide
 * skip notice and a produce-info query. Each class only holds data. protobuf-net serializes it by
 * the numbered ProtoMember tags, and XmlSerializer by the XmlElement names and Order values, so
 * both formats share one property set. A sender fills the properties and passes the object to a
 * serializer, and a receiver reads them after deserializing. Every class keeps a private extension
 * slot, so fields it does not declare survive a read followed by a rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace clientmsg
{
/// <summary>
/// Tags 1 to 9 fix the wire layout. Renaming a property is harmless, but renumbering a ProtoMember
/// breaks compatibility with any peer built from the same schema.
/// </summary>
[Serializable, ProtoContract(Name = @"msgReqArchievementReach")]
[XmlType(TypeName = "msgReqArchievementReach")]
public class msgReqArchievementReach : IExtensible
{
	/// <summary>
	/// The field initializer and DefaultValue must agree. protobuf-net does not write a
	/// non-required member whose value equals DefaultValue, and on read an absent member keeps the
	/// initializer. So an id of 0 is sent as nothing and arrives as 0.
	/// </summary>
	private uint _id = default(uint);
	[XmlElement(ElementName = "id", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]

	public uint id
	{
        get { return _id; }
        set { _id = value; }
    }
	/// <summary>
	/// This property is declared second but carries tag 5 and Order 5. Both serializers go by those
	/// numbers, not by declaration order. The list starts empty so callers can Add to it directly.
	/// Because it is repeated and not packed, each element is written as its own tag-5 varint, so
	/// three grids cost three tag headers.
	/// </summary>
	private List<uint>  _lstgrid = new List<uint>();
	[XmlElement(ElementName = "lstgrid", Order = 5)]
	[ProtoMember(5, Name = @"lstgrid", DataFormat = DataFormat.TwosComplement)]
	public List<uint> lstgrid
    {
        get { return _lstgrid; }
        set { _lstgrid = value; }
    }

	private uint _formation_index = default(uint);
	[XmlElement(ElementName = "formation_index", Order = 2)]
	[ProtoMember(2, IsRequired = false, Name = @"formation_index", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint formation_index
	{
        get { return _formation_index; }
        set { _formation_index = value; }
    }

	private uint _proindex = default(uint);
	[XmlElement(ElementName = "proindex", Order = 3)]
	[ProtoMember(3, IsRequired = false, Name = @"proindex", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint proindex
	{
        get { return _proindex; }
        set { _proindex = value; }
    }

	private uint _grid = default(uint);
	[XmlElement(ElementName = "grid", Order = 4)]
	[ProtoMember(4, IsRequired = false, Name = @"grid", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint grid
	{
        get { return _grid; }
        set { _grid = value; }
    }

	private uint _pro_type = default(uint);
	[XmlElement(ElementName = "pro_type", Order = 6)]
	[ProtoMember(6, IsRequired = false, Name = @"pro_type", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint pro_type
	{
        get { return _pro_type; }
        set { _pro_type = value; }
    }

	private uint _pet_id = default(uint);
	[XmlElement(ElementName = "pet_id", Order = 7)]
	[ProtoMember(7, IsRequired = false, Name = @"pet_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint pet_id
	{
        get { return _pet_id; }
        set { _pet_id = value; }
    }

	private uint _pro_id = default(uint);
	[XmlElement(ElementName = "pro_id", Order = 8)]
	[ProtoMember(8, IsRequired = false, Name = @"pro_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	public uint pro_id
	{
        get { return _pro_id; }
        set { _pro_id = value; }
    }

	/// <summary>
	/// A bool travels as a varint of 0 or 1, and since DefaultValue is false, only true is written.
	/// </summary>
	private bool _master = default(bool);
	[XmlElement(ElementName = "master", Order = 9)]
	[ProtoMember(9, IsRequired = false, Name = @"master", DataFormat = DataFormat.Default)]
	[DefaultValue(default(bool))]
	public bool master
	{
        get { return _master; }
        set { _master = value; }
    }
  /// <summary>
  /// Holds fields read from the stream whose tags this class does not declare. protobuf-net writes
  /// them back on serialization, so data from a peer with a wider schema is not lost when this
  /// object is forwarded.
  /// </summary>
  private IExtension extensionObject;
  /// <summary>
  /// Implemented explicitly, so the method stays off the public surface. The helper returns the
  /// stored object, and when createIfMissing is true and none exists, it creates one and stores it
  /// through the ref parameter.
  /// </summary>
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
//成就触发.
[Serializable, ProtoContract(Name = @"msgAckArchievementReach")]
[XmlType(TypeName = "msgAckArchievementReach")]
public class msgAckArchievementReach : IExtensible
{
	/// <summary>
	/// Carries only the id. With id 0 and no extension data, the encoded message is empty yet still
	/// decodes as a valid instance.
	/// </summary>
	private uint _id = default(uint);
	[XmlElement(ElementName = "id", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]

	public uint id
	{
        get { return _id; }
        set { _id = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// The award request and its reply share the same single tag-1 layout, so bytes from one decode
/// cleanly into the other. Only the type the receiver chooses to decode into tells them apart.
/// </summary>
[Serializable, ProtoContract(Name = @"msgReqGradeShopAward")]
[XmlType(TypeName = "msgReqGradeShopAward")]
public class msgReqGradeShopAward : IExtensible
{
	private uint _id = default(uint);
	[XmlElement(ElementName = "id", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]

	public uint id
	{
        get { return _id; }
        set { _id = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

[Serializable, ProtoContract(Name = @"msgAckGradeShopAward")]
[XmlType(TypeName = "msgAckGradeShopAward")]
public class msgAckGradeShopAward : IExtensible
{
	private uint _id = default(uint);
	[XmlElement(ElementName = "id", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]

	public uint id
	{
        get { return _id; }
        set { _id = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// Sends productid as a length-prefixed UTF-8 string under tag 1.
/// </summary>
[Serializable, ProtoContract(Name = @"msgReqPayOid")]
[XmlType(TypeName = "msgReqPayOid")]
public class msgReqPayOid : IExtensible
{
	private string _productid = "";
	[XmlElement(ElementName = "productid", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"productid", DataFormat = DataFormat.Default)]
	[DefaultValue("")]
	public string productid
	{
        get { return _productid; }
        set { _productid = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// Tag 1 matches msgReqPayOid's productid, so a reply can be paired with its request by comparing
/// the two strings.
/// </summary>
[Serializable, ProtoContract(Name = @"msgAckPayOid")]
[XmlType(TypeName = "msgAckPayOid")]
public class msgAckPayOid : IExtensible
{
	private string _productid = "";
	[XmlElement(ElementName = "productid", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"productid", DataFormat = DataFormat.Default)]
	[DefaultValue("")]
	public string productid
	{
        get { return _productid; }
        set { _productid = value; }
    }

	/// <summary>
	/// Follows the same rule as productid: a value equal to the declared default is not written,
	/// and it reads back as that default.
	/// </summary>
	private string _oid = "";
	[XmlElement(ElementName = "oid", Order = 2)]
	[ProtoMember(2, IsRequired = false, Name = @"oid", DataFormat = DataFormat.Default)]
	[DefaultValue("")]
	public string oid
	{
        get { return _oid; }
        set { _oid = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// Has no data members, so the message type alone is the content and it encodes to zero bytes
/// unless extension data was captured.
/// </summary>
[Serializable, ProtoContract(Name = @"msgNotifySkipNewbieGuide")]
[XmlType(TypeName = "msgNotifySkipNewbieGuide")]
public class msgNotifySkipNewbieGuide : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

[Serializable, ProtoContract(Name = @"msgReqProduceInfo")]
[XmlType(TypeName = "msgReqProduceInfo")]
public class msgReqProduceInfo : IExtensible
{
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	

/// <summary>
/// Its reply nests produceInfo as a length-prefixed message under tag 1.
/// </summary>
[Serializable, ProtoContract(Name = @"msgAckProduceInfo")]
[XmlType(TypeName = "msgAckProduceInfo")]
public class msgAckProduceInfo : IExtensible
{
	/// <summary>
	/// Stays null when the sender leaves it unset, so readers must check for null before using it.
	/// </summary>
	private ProduceInfo _produceInfo = null;
	[XmlElement(ElementName = "produceInfo", Order = 1)]
	[ProtoMember(1, IsRequired = false, Name = @"produceInfo", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	public ProduceInfo produceInfo
	{
        get { return _produceInfo; }
        set { _produceInfo = value; }
    }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
