/*
 * Contract for a message handler: Process reads a message from a stream, and MessageKey returns
 * the handler's string key.
 */
using System.IO;

public interface IMessageHandler
{
    void Process(Stream stream);
    string MessageKey();
}
