/*
 * Carries a CharacterOrder rank_type and a list of JJCOnlineNotice entries as protobuf fields 1
 * and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameJJCAward"), ProtoContract(Name="msgToGameJJCAward")]
	public class msgToGameJJCAward : IExtensible
	{
		private CharacterOrder _rank_type;
		/// <summary>
		/// Starts empty, so notices can be added without creating a list, and decoding adds each
		/// field 2 entry to this list.
		/// </summary>
		private List<JJCOnlineNotice> _notice = new List<JJCOnlineNotice>();
		private IExtension extensionObject;
		/// <summary>
		/// CharacterOrder.None is the default and is not written.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="rank_type", DataFormat=DataFormat.TwosComplement), DefaultValue(CharacterOrder.None), XmlElement("rank_type", Order=1)]
		public CharacterOrder rank_type
		{
			get
			{
				return this._rank_type;
			}
			set
			{
				this._rank_type = value;
			}
		}
		[XmlElement("notice", Order=2), ProtoMember(2, Name="notice", DataFormat=DataFormat.Default)]
		public List<JJCOnlineNotice> notice
		{
			get
			{
				return this._notice;
			}
			set
			{
				this._notice = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
