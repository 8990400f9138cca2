/*
 * Defines a flat protobuf-net and XmlSerializer message of nine uint stats, tagged 1 to 9 in
 * declaration order, with matching XmlElement Order values. It has no lists and no nested
 * messages, and every property only stores and returns its backing field. All nine fields are left
 * off the wire when zero, so an all-zero instance encodes to an empty protobuf payload apart from
 * any retained extension data.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[Serializable]
	[ProtoContract(Name="CharFightInfo")]
	[XmlType(TypeName="CharFightInfo")]
	public class CharFightInfo : IExtensible
	{
		private uint _HP;
		private uint _Attack;
		private uint _Defence;
		private uint _Magic;
		/// <summary>
		/// MagicResisstance is used as both the XML element name and the protobuf Name, so changing
		/// its spelling changes the XML contract. Binary data stays readable, because protobuf-net
		/// matches on tag 5.
		/// </summary>
		private uint _MagicResisstance;
		private uint _CriticHurt;
		private uint _UltraEnergy;
		private uint _Hit;
		private uint _Dodge;
		private IExtension extensionObject;
		/// <summary>
		/// TwosComplement on a uint gives a plain varint: an HP of 100 takes one byte after its
		/// tag, and 300 takes two.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="HP", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlElement("HP", Order=1)]
		public uint HP
		{
			get
			{
				return this._HP;
			}
			set
			{
				this._HP = value;
			}
		}
		[ProtoMember(2, IsRequired=false, Name="Attack", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlElement("Attack", Order=2)]
		public uint Attack
		{
			get
			{
				return this._Attack;
			}
			set
			{
				this._Attack = value;
			}
		}
		[ProtoMember(3, IsRequired=false, Name="Defence", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlElement("Defence", Order=3)]
		public uint Defence
		{
			get
			{
				return this._Defence;
			}
			set
			{
				this._Defence = value;
			}
		}
		[ProtoMember(4, IsRequired=false, Name="Magic", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlElement("Magic", Order=4)]
		public uint Magic
		{
			get
			{
				return this._Magic;
			}
			set
			{
				this._Magic = value;
			}
		}
		[ProtoMember(5, IsRequired=false, Name="MagicResisstance", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlElement("MagicResisstance", Order=5)]
		public uint MagicResisstance
		{
			get
			{
				return this._MagicResisstance;
			}
			set
			{
				this._MagicResisstance = value;
			}
		}
		[ProtoMember(6, IsRequired=false, Name="CriticHurt", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlElement("CriticHurt", Order=6)]
		public uint CriticHurt
		{
			get
			{
				return this._CriticHurt;
			}
			set
			{
				this._CriticHurt = value;
			}
		}
		[ProtoMember(7, IsRequired=false, Name="UltraEnergy", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlElement("UltraEnergy", Order=7)]
		public uint UltraEnergy
		{
			get
			{
				return this._UltraEnergy;
			}
			set
			{
				this._UltraEnergy = value;
			}
		}
		[ProtoMember(8, IsRequired=false, Name="Hit", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlElement("Hit", Order=8)]
		public uint Hit
		{
			get
			{
				return this._Hit;
			}
			set
			{
				this._Hit = value;
			}
		}
		[ProtoMember(9, IsRequired=false, Name="Dodge", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlElement("Dodge", Order=9)]
		public uint Dodge
		{
			get
			{
				return this._Dodge;
			}
			set
			{
				this._Dodge = value;
			}
		}
		/// <summary>
		/// The extension store is created only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
