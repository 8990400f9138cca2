/*
 * Holds a time window as a protobuf-net message: a TimeType plus begin and end bounds as uints.
 * CheckItem embeds it as its optional timeRange.
 */
namespace clientmsg
{
	using System;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeRange")]
	[global::System.Xml.Serialization.XmlType(TypeName="TimeRange")]
	public class TimeRange : global::ProtoBuf.IExtensible
	{
		public TimeRange()
		{
		}
		
		/// <summary>
		/// Unlike the CheckType fields, this is set to a named member rather than left at 0. It
		/// matches DefaultValue, so a range of this type writes nothing for tag 1, and an absent
		/// tag 1 reads back as this member.
		/// </summary>
		private clientmsg.TimeType _type = clientmsg.TimeType.TimeType_SinceOpenActivity;
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(clientmsg.TimeType.TimeType_SinceOpenActivity)]
		[global::System.Xml.Serialization.XmlElement("type", Order = 1)]
		public clientmsg.TimeType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		/// <summary>
		/// This class does not order begin and end. A message with begin 10 and end 5 reads and
		/// writes unchanged.
		/// </summary>
		private uint _begin = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"begin", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("begin", Order = 2)]
		public uint begin
		{
			get
			{
				return this._begin;
			}
			set
			{
				this._begin = value;
			}
		}

		/// <summary>
		/// Like begin, a value of 0 is the default and is omitted from the output.
		/// </summary>
		private uint _end = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"end", DataFormat=global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlElement("end", Order = 3)]
		public uint end
		{
			get
			{
				return this._end;
			}
			set
			{
				this._end = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

}
