/*
 * Holds a list of PVPDBData entries as repeated protobuf field 1 and as XML elements, and
 * msgRankRefresh and msgToGameRankRefreshRes both carry it as their refresh field.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace clientmsg
{
	[Serializable, XmlType(TypeName="RankRefresh"), ProtoContract(Name="RankRefresh")]
	public class RankRefresh : IExtensible
	{
		/// <summary>
		/// Starts as an empty list rather than null, so readers can iterate data without a null
		/// check unless the setter stores null.
		/// </summary>
		private List<PVPDBData> _data = new List<PVPDBData>();
		private IExtension extensionObject;
		[XmlElement("data", Order=1), ProtoMember(1, Name="data", DataFormat=DataFormat.Default)]
		public List<PVPDBData> data
		{
			get
			{
				return this._data;
			}
			set
			{
				this._data = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
