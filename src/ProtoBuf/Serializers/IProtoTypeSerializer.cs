/*
 * Internal serializer that extends IProtoSerializer: it can be asked whether callbacks of a
 * TypeModel.CallbackType exist and can run them, and it reports whether it can create an instance
 * from a ProtoReader.
 */
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
	internal interface IProtoTypeSerializer : IProtoSerializer
	{
		bool HasCallbacks(TypeModel.CallbackType callbackType);

		bool CanCreateInstance();

		object CreateInstance(ProtoReader source);

		void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
	}
}
