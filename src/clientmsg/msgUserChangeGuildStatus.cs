/*
 * Describes a guild status change for one character: char_id, guild_id, an enumGuildPosition,
 * guild_lv and an OrderProcDBType, as optional protobuf fields 1 to 5 with the same XML order.
 * Each field has a zero or None default that is not written, so a receiver cannot tell an explicit
 * zero from a field that was not sent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgUserChangeGuildStatus"), ProtoContract(Name="msgUserChangeGuildStatus")]
	public class msgUserChangeGuildStatus : IExtensible
	{
		private uint _char_id;
		private uint _guild_id;
		private enumGuildPosition _position;
		private uint _guild_lv;
		private OrderProcDBType _db_type;
		private IExtension extensionObject;
		/// <summary>
		/// Each unsigned id ranges from 0 to uint.MaxValue, and zero equals the default, so a
		/// char_id of zero is not written.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="char_id", DataFormat=DataFormat.TwosComplement), XmlElement("char_id", Order=1), DefaultValue(0L)]
		public uint char_id
		{
			get
			{
				return this._char_id;
			}
			set
			{
				this._char_id = value;
			}
		}
		[XmlElement("guild_id", Order=2), DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="guild_id", DataFormat=DataFormat.TwosComplement)]
		public uint guild_id
		{
			get
			{
				return this._guild_id;
			}
			set
			{
				this._guild_id = value;
			}
		}
		/// <summary>
		/// The enum is sent as its integer value, and enumGuildPosition_None is the default.
		/// </summary>
		[DefaultValue(enumGuildPosition.enumGuildPosition_None), XmlElement("position", Order=3), ProtoMember(3, IsRequired=false, Name="position", DataFormat=DataFormat.TwosComplement)]
		public enumGuildPosition position
		{
			get
			{
				return this._position;
			}
			set
			{
				this._position = value;
			}
		}
		/// <summary>
		/// Unsigned, and zero is the default, so a guild_lv of zero never appears on the wire.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name="guild_lv", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("guild_lv", Order=4)]
		public uint guild_lv
		{
			get
			{
				return this._guild_lv;
			}
			set
			{
				this._guild_lv = value;
			}
		}
		/// <summary>
		/// Field 5 and last in both orders, and its default enumOrderDB_None is not written.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name="db_type", DataFormat=DataFormat.TwosComplement), DefaultValue(OrderProcDBType.enumOrderDB_None), XmlElement("db_type", Order=5)]
		public OrderProcDBType db_type
		{
			get
			{
				return this._db_type;
			}
			set
			{
				this._db_type = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
