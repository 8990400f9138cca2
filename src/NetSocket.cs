/*
 * Wraps a CSocket to send protobuf messages as framed packets and to parse and dispatch received
 * frames. Update is polled: while connected, it pumps the socket and drains complete frames, then
 * reports any state change through DelegateOnState. A frame is a 4-byte total length, mark byte 6,
 * a 4-byte name length, the UTF-8 type name, a zero byte and the payload.
 */
using System;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

public class NetSocket
{
	public delegate void DelegateSocketState (SocketState state);

	CSocket m_socket = new CSocket ();
	private SocketState LastState;
	public  DelegateSocketState DelegateOnState;

	public DateTime LastTime = DateTime.MinValue;

	public NetSocket()
	{
	}

	public SocketState GetSocketState()
	{
		return m_socket.GetState();
	}
  
	public void CloseSocket()
	{
		m_socket.Shutdown();
		LastState = SocketState.StateDisconnect;
	}

	public void Connect(string Ip,int port)
	{
		LastState = SocketState.StateNone;
		m_socket.ConnectSocket(Ip, port);
	}

	public void Send( ProtoBuf.IExtensible msg)
	{
		using (MemoryStream stream = new MemoryStream()) {
			ProtoBuf.Serializer.Serialize (stream, msg);
			stream.Flush ();

			this.Send (msg, stream);
		}
	}

	protected void Send( ProtoBuf.IExtensible msg, MemoryStream stream)
	{
		byte[] msgname = System.Text.Encoding.UTF8.GetBytes (msg.GetType().ToString ());
		// The name length counts the trailing zero byte. For example, name "A.B" gives 4; with a
		// 10-byte payload, allLen = 9 + 4 + 10 = 23.
		int msglen = msgname.Length + 1;

		byte[] headerMark = new byte[1] { 6 };
		byte[] headerLen = BitConverter.GetBytes (msglen);
		int allLen = 9 + msglen + (int)stream.Length;
		byte[] headerAllLen = System.BitConverter.GetBytes (allLen);
		byte[] nullbyte = new byte[1];

		m_socket.Send (headerAllLen, 0, headerAllLen.Length);
		m_socket.Send (headerMark, 0, headerMark.Length);
		// Marks where the name length starts, so the encrypted span runs from here to the end of
		// the payload. The total length and mark byte stay plain because the receiver reads them
		// before decrypting.
		int encryptposition = m_socket.SendWritePosition;
		m_socket.Send (headerLen, 0, headerLen.Length);
		m_socket.Send (msgname, 0, msgname.Length);
		m_socket.Send (nullbyte, 0, nullbyte.Length);
		m_socket.Send (stream.GetBuffer (), 0, (int)stream.Length);
		NetCrypt.Encrypt (m_socket.SendBuffer, encryptposition, m_socket.SendWritePosition - encryptposition);
	}

	public void Update()
	{
		if (m_socket.GetState() == SocketState.StateConnected) {
			m_socket.Update ();
			RecvMsg ();
		}
		// Connect and CloseSocket reset LastState, so the next Update reports the socket's state
		// even if it matches the earlier one.
		if (LastState != m_socket.GetState ()) {
			LastState = m_socket.GetState ();
			if(DelegateOnState != null){
				DelegateOnState (m_socket.GetState ());
			}
		}
	}

	void ReadOffset (int offset)
	{
		m_socket.RecvReadPosition += offset;
	}

	void RecvMsg ()
	{
		lock (m_socket.RecvBuffer)
		{
			// More than 4 unread bytes means the total length plus at least the mark byte are
			// present.
			while (m_socket.RecvWritePosition - m_socket.RecvReadPosition > 4)
			{
				int allLen = 4;
				try
				{
					allLen = System.BitConverter.ToInt32(m_socket.RecvBuffer, m_socket.RecvReadPosition);
				}
				catch (Exception e) {
					TestinAgentHelper.LogHandledException(e);
					UnityEngine.Debug.LogError(e.Message + "\n" + e.StackTrace);
				}
				// Incomplete frame: stop without moving the read position and retry on a later
				// Update.
				if (m_socket.RecvWritePosition - m_socket.RecvReadPosition < allLen) {
					return;
				}
				try
				{
					int dataType = m_socket.RecvBuffer[m_socket.RecvReadPosition + 4];
					if (dataType == 6)
					{
						// Mirrors Send by decrypting everything after the mark byte.
						NetCrypt.Decrypt(m_socket.RecvBuffer, m_socket.RecvReadPosition + 5, allLen - 5);
						
						int msglen = System.BitConverter.ToInt32(m_socket.RecvBuffer, (m_socket.RecvReadPosition + 5));
						string msg = System.Text.Encoding.UTF8.GetString(m_socket.RecvBuffer, (m_socket.RecvReadPosition + 9), msglen);
						msg = msg.TrimEnd(new char[] { '\0' });
						
						// The payload follows 4 + 1 + 4 + msglen bytes. In the example, it starts
						// 13 bytes into a 23-byte frame and is 10 bytes long.
						int index = m_socket.RecvReadPosition + 9 + msglen;
						using (MemoryStream stream = new MemoryStream(m_socket.RecvBuffer, index, (m_socket.RecvReadPosition + allLen) - index))
						{
							MessageDispatcher.Dispatch(msg, stream);
						}
					}
				}
				catch (Exception e)
				{
					TestinAgentHelper.LogHandledException(e);
					UnityEngine.Debug.LogError(e.Message + "\n" + e.StackTrace);
				}
				LastTime = DateTimeHelper.Now;
				// Frames with another mark byte, or whose dispatch threw, are still skipped by
				// their full length.
				ReadOffset(allLen);
			}
		}
	}
}
