/*
 * TCP client polled by Update. ConnectSocket starts an asynchronous connect, and GetState turns
 * the finished task into Connected or Disconnect. Send only appends to SendBuffer, while Update
 * flushes it and moves the bytes after RecvReadPosition to the front before appending new input.
 * Shutdown closes the socket, clears both buffers and marks the client disconnected.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;

public class CSocket
{
    public byte[] SendBuffer = new byte[1 << 16];
    public int SendWritePosition;
    public byte[] RecvBuffer = new byte[1 << 20];
    public int RecvReadPosition;
    public int RecvWritePosition;

    Socket m_Socket;
    Task m_Connect;
    SocketState m_State = SocketState.StateNone;

    public void ConnectSocket(string ip, int port)
    {
        // Drops any earlier socket and any buffered data before the new attempt.
        Shutdown();
        m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        m_Connect = m_Socket.ConnectAsync(ip, port);
        m_State = SocketState.StateConnecting;
    }

    public SocketState GetState()
    {
        if (m_State == SocketState.StateConnecting && m_Connect.IsCompleted)
        {
            // State stays Connecting until some GetState call sees the task done.
            m_State = m_Connect.IsCompletedSuccessfully ? SocketState.StateConnected : SocketState.StateDisconnect;
        }
        return m_State;
    }

    public void Send(byte[] data, int offset, int size)
    {
        if (SendWritePosition + size > SendBuffer.Length)
        {
            // Doubles, or grows to the exact need if that is larger: 65536 bytes holding 60000,
            // plus 10000 more, grows to 131072.
            Array.Resize(ref SendBuffer, Math.Max(SendBuffer.Length * 2, SendWritePosition + size));
        }
        Buffer.BlockCopy(data, offset, SendBuffer, SendWritePosition, size);
        SendWritePosition += size;
    }

    public void Update()
    {
        try
        {
            if (SendWritePosition > 0)
            {
                m_Socket.Send(SendBuffer, 0, SendWritePosition, SocketFlags.None);
                SendWritePosition = 0;
            }
            // Bytes before RecvReadPosition are treated as consumed and dropped: read 100 of 300
            // written leaves 200 bytes at offset 0.
            Buffer.BlockCopy(RecvBuffer, RecvReadPosition, RecvBuffer, 0, RecvWritePosition - RecvReadPosition);
            RecvWritePosition -= RecvReadPosition;
            RecvReadPosition = 0;
            if (m_Socket.Available > 0)
            {
                if (RecvWritePosition + m_Socket.Available > RecvBuffer.Length)
                {
                    // Grows to exactly what is needed and never shrinks back.
                    Array.Resize(ref RecvBuffer, RecvWritePosition + m_Socket.Available);
                }
                RecvWritePosition += m_Socket.Receive(RecvBuffer, RecvWritePosition, m_Socket.Available, SocketFlags.None);
            }
            else if (m_Socket.Poll(0, SelectMode.SelectRead) && m_Socket.Available == 0) // readable with nothing to read: closed
            {
                Shutdown();
            }
        }
        catch (SocketException)
        {
            Shutdown();
        }
    }

    public void Shutdown()
    {
        if (m_Socket != null)
        {
            m_Socket.Close();
            m_Socket = null;
        }
        SendWritePosition = RecvReadPosition = RecvWritePosition = 0;
        m_State = SocketState.StateDisconnect;
    }
}
