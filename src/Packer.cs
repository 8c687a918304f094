using System;
using Google.Protobuf;
using Msg;

/// <summary>
/// 消息打包: a frame body is the MsgType (4 bytes, in BitConverter's order, as TCPClientEx writes
/// its length prefix) followed by the message's protobuf bytes.
/// </summary>
public static class Packer
{
    private const int TypeSize = 4;

    public static byte[] PackMsg<T>(T msg, MsgType t) where T : IMessage
    {
        byte[] body = msg.ToByteArray();
        byte[] bmsg = new byte[TypeSize + body.Length];
        BitConverter.GetBytes((int)t).CopyTo(bmsg, 0);
        body.CopyTo(bmsg, TypeSize);
        return bmsg;
    }

    public static MsgType UnpackMsgType(byte[] bmsg)
    {
        return (MsgType)BitConverter.ToInt32(bmsg, 0);
    }

    /// <summary>Merges the message bytes after the type into msg.</summary>
    public static void UnpackMsg<T>(byte[] bmsg, T msg) where T : IMessage
    {
        msg.MergeFrom(new CodedInputStream(bmsg, TypeSize, bmsg.Length - TypeSize));
    }
}
