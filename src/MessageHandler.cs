/*
 * Reads one protobuf message of type TMessage from a stream and passes it to the callbacks
 * attached to this handler. Each instance hands itself to MessageDispatcher.Register when
 * constructed, and callbacks are attached through the constructor or the + and - operators.
 */
using System.IO;
using ProtoBuf;

/// <summary>
/// 超类消息处理
/// </summary>
public class MessageHandler<TMessage> : global::IMessageHandler
    where TMessage : global::ProtoBuf.IExtensible, new()
{
    /// <summary>
    /// 消息缺省响应函数
    /// </summary>
    public delegate void DelegateProcess(TMessage msg);
    /// <summary>
    /// Stays null until a callback is added and goes back to null when the last one is removed,
    /// which is why Process checks it first.
    /// </summary>
    DelegateProcess OnDelegate;

    /// <summary>
    /// 构造函数
    /// </summary>
    public MessageHandler()
    {
        MessageDispatcher.Register(this);
    }

    public MessageHandler( DelegateProcess function )
    {
    	this.OnDelegate	+= function;
        MessageDispatcher.Register( this );
    }

    /// <summary>
    /// 返回消息Key值
    /// </summary>
    /// <returns>消息Key</returns>
    public string MessageKey()
    {
        // The key is the type's full name, e.g. clientmsg.msgAckCheckAnysdk.
        return typeof(TMessage).ToString();
    }

    /// <summary>
    /// 处理消息
    /// </summary>
    /// <param name="stream">protobuf消息数据流</param>
    public void Process(Stream stream)
    {
        // The message is read even when no callback is attached, so the stream is consumed either
        // way.
        TMessage msg = ProtoBuf.Serializer.Deserialize<TMessage>(stream);
        if(this.OnDelegate != null)
        {
        	this.OnDelegate(msg);
        }
    }
    
    /// <summary>
    /// Returns the same instance rather than a new one, so handler += f changes the registered
    /// object.
    /// </summary>
    public static MessageHandler<TMessage> operator + (MessageHandler<TMessage> self, DelegateProcess function )
    {
    	self.OnDelegate	+= function;
    	return( self );
    }
    
    public static MessageHandler<TMessage> operator - (MessageHandler<TMessage> self, DelegateProcess function )
    {
    	self.OnDelegate	-= function;
    	return( self );
    }
}
