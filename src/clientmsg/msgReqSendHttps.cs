/*
 * Bundles a uniqueID, a url, a content body and a Method value under tags 1 to 4. The three
 * strings are length-prefixed and are left unwritten when null.
 */
using ProtoBuf;

namespace clientmsg
{
	[ProtoContract(Name = "msgReqSendHttps")]
	public class msgReqSendHttps : IExtensible
	{
		[ProtoMember(1, Name = "uniqueID", DataFormat = DataFormat.Default)] public string uniqueID { get; set; }
		[ProtoMember(2, Name = "url", DataFormat = DataFormat.Default)] public string url { get; set; }
		[ProtoMember(3, Name = "content", DataFormat = DataFormat.Default)] public string content { get; set; }
		/// <summary>
		/// Method is an enum nested in this class, so it travels as its integer value, and its
		/// contract name is scoped inside this message.
		/// </summary>
		[ProtoMember(4, Name = "method", DataFormat = DataFormat.TwosComplement)] public Method method { get; set; }
		[ProtoContract(Name = "Method")]
		public enum Method
		{
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
