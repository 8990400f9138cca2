/*
 * Carries a list of unsigned rank indexes as repeated protobuf field 1.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="msgToGameRankOtherIndex"), ProtoContract(Name="msgToGameRankOtherIndex")]
	public class msgToGameRankOtherIndex : IExtensible
	{
		private List<uint> _rank_index = new List<uint>();
		private IExtension extensionObject;
		/// <summary>
		/// No packing option is set, so each index is written as its own varint entry, and each
		/// value ranges from 0 to uint.MaxValue.
		/// </summary>
		[XmlElement("rank_index", Order=1), ProtoMember(1, Name="rank_index", DataFormat=DataFormat.TwosComplement)]
		public List<uint> rank_index
		{
			get
			{
				return this._rank_index;
			}
			set
			{
				this._rank_index = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
