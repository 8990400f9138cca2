/*
 * Extension data read and written through streams, with each Begin call ended by its End call;
 * ending an append takes a commit flag, and GetLength reports a size.
 */
using System.IO;

namespace ProtoBuf
{
	public interface IExtension
	{
		Stream BeginAppend();

		void EndAppend(Stream stream, bool commit);

		Stream BeginQuery();

		void EndQuery(Stream stream);

		int GetLength();
	}
}
