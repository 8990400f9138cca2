/*
 * Defines a protobuf-net and XmlSerializer message that pairs a heroid with an exp value, under
 * tags 1 and 2, both uint varints left out when zero.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using global::ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name="HeroExpInfo"), XmlType(TypeName="HeroExpInfo"), Serializable]
	public class HeroExpInfo : IExtensible
	{
		private uint _heroid;
		private uint _exp;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=false, Name="heroid", DataFormat=DataFormat.TwosComplement), XmlElement("heroid", Order=1), DefaultValue(0L)]
		public uint heroid
		{
			get
			{
				return this._heroid;
			}
			set
			{
				this._heroid = value;
			}
		}
		/// <summary>
		/// exp holds 0 to 4294967295. The setter stores whatever it is given, with no range check.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement), DefaultValue(0L), XmlElement("exp", Order=2)]
		public uint exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
