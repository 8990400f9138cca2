/*
 * Uses a TcpListener on loopback as the server. The client's NetSocket connects to it and is
 * pumped with Update until each condition holds. Frame builds replies in the layout ReadFrame
 * parses from requests: a 4-byte total length, the mark byte 6, then, encrypted from offset 5, a
 * 4-byte name length, the type name with a trailing NUL, and the protobuf body.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

// The client's own framing (NetSocket, CSocket, NetCrypt) against a peer on loopback, and MessageDispatcher's routing.
public class NetworkTests
{
    /// <summary>
    /// Polls done for up to five seconds of wall-clock time, 5 ms apart, and fails with "timed out"
    /// once the deadline passes.
    /// </summary>
    static void Until(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            System.Threading.Thread.Sleep(5);
        }
    }

    // The peer's half of the frame: total length, mark 6, then encrypted name length, name, NUL and body.
    static byte[] Frame(ProtoBuf.IExtensible msg)
    {
        var body = new MemoryStream();
        ProtoBuf.Serializer.Serialize(body, msg);
        byte[] name = Encoding.UTF8.GetBytes(msg.GetType().ToString());
        var frame = new MemoryStream();
        // The total counts every byte, its own four included: 4 + 1 + 4 header bytes, then the
        // name, its NUL and the body. A 29-byte name and a 4-byte body give 43.
        frame.Write(BitConverter.GetBytes(9 + name.Length + 1 + (int)body.Length), 0, 4);
        frame.WriteByte(6);
        frame.Write(BitConverter.GetBytes(name.Length + 1), 0, 4);
        frame.Write(name, 0, name.Length);
        frame.WriteByte(0);
        body.WriteTo(frame);
        byte[] bytes = frame.ToArray();
        // Encryption starts at offset 5, so the length and the mark stay readable before the frame
        // is decrypted.
        NetCrypt.Encrypt(bytes, 5, bytes.Length - 5);
        return bytes;
    }

    static T ReadFrame<T>(NetworkStream stream, out string name)
    {
        byte[] len = new byte[4];
        stream.ReadExactly(len, 0, 4);
        // The length includes its own four bytes, so the buffer holds the whole frame at its wire
        // offsets and decryption can start at the same offset 5.
        byte[] frame = new byte[BitConverter.ToInt32(len, 0)];
        Array.Copy(len, frame, 4);
        stream.ReadExactly(frame, 4, frame.Length - 4);
        Assert.Equal(6, frame[4]);
        NetCrypt.Decrypt(frame, 5, frame.Length - 5);
        // The name length counts the NUL, so the body starts at 9 + nameLen, and the NUL is
        // trimmed off the name.
        int nameLen = BitConverter.ToInt32(frame, 5);
        name = Encoding.UTF8.GetString(frame, 9, nameLen).TrimEnd('\0');
        return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(frame, 9 + nameLen, frame.Length - 9 - nameLen));
    }

    [Fact]
    public void RequestCrossesTheWireAndTheReplyReachesItsHandler()
    {
        Play.Boot();
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var socket = new NetSocket();
        socket.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        using TcpClient peer = listener.AcceptTcpClient();
        Until(() => { socket.Update(); return socket.GetSocketState() == SocketState.StateConnected; });

        socket.Send(new clientmsg.msgReqServerList { platform_account = "alice" });
        socket.Update();
        string name;
        clientmsg.msgReqServerList request = ReadFrame<clientmsg.msgReqServerList>(peer.GetStream(), out name);
        Assert.Equal("clientmsg.msgReqServerList", name);
        Assert.Equal("alice", request.platform_account);

        clientmsg.msgAckCenterUserNum got = null;
        // Kept in a variable so the same delegate can be removed in finally, because the
        // dispatcher's static event outlives this test.
        MessageHandler<clientmsg.msgAckCenterUserNum>.DelegateProcess handler = m => got = m;
        MessageDispatcher.msgAckCenterUserNum += handler;
        try
        {
            // two replies in one write, the second split across reads, both arrive whole
            byte[] a = Frame(new clientmsg.msgAckCenterUserNum { center_id = 3, user_num = 42 });
            byte[] b = Frame(new clientmsg.msgAckCenterUserNum { center_id = 4, user_num = 7 });
            peer.GetStream().Write(a, 0, a.Length);
            // Only the first 6 bytes of the second frame go out (its length, mark and one
            // encrypted byte), so it cannot be handled until the rest follows.
            peer.GetStream().Write(b, 0, 6);
            Until(() => { socket.Update(); return got != null; });
            Assert.Equal(42u, got.user_num);
            peer.GetStream().Write(b, 6, b.Length - 6);
            Until(() => { socket.Update(); return got.center_id == 4; });
            Assert.Equal(7u, got.user_num);
        }
        finally
        {
            MessageDispatcher.msgAckCenterUserNum -= handler;
            socket.CloseSocket();
            listener.Stop();
        }
    }
}
