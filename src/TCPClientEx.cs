/*
 * Connects a TCP socket on a background thread and exchanges messages that carry a two-byte length
 * prefix. BeginConnect stores its outcome in rlt, and the caller's periodic Update reports it
 * through OnResult, so callbacks run on the thread that calls Update. Update reads available bytes
 * into header and body buffers and raises OnMsgReceived for each complete body. It closes the
 * socket after timeOut of accumulated delta with no traffic.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public class TCPClientEx
{
    /// <summary>
    /// Same units as the delta passed to Update; dur returns to 0 on each received chunk or
    /// successful send.
    /// </summary>
    const int timeOut = 30;
    /// <summary>
    /// Largest body that fits the ushort prefix, so Send rejects a 65536-byte message.
    /// </summary>
    const ushort pakSize = ushort.MaxValue;//UInt16.MaxValue 65535

    public Action<bool> OnResult;
    public Action OnDisconnected;
    public Action<byte[]> OnMsgReceived;

    private Socket client;
    public bool Connected { get { return client != null && client.Connected; } }

    /// <summary>
    /// Set by the connect thread, then cleared to 0 by Update, so each result is reported once.
    /// </summary>
    int rlt; // 1-成功，-1失败
    public void Disconnect()
    {
        client.Close();
        if (OnDisconnected != null) OnDisconnected();
    }

    public void BeginConnect(IPAddress addr, int port)
    {
        Thread thread = new Thread(() =>
        {
            try
            {
                if (Connected) throw new Exception("重复连接!");
                client = new Socket(addr.AddressFamily, SocketType.Stream, ProtocolType.Tcp)
                { NoDelay = true, ReceiveBufferSize = 65536, SendBufferSize = 65536 };
                client.Connect(addr, port);
                BeforeReceive();
                rlt = 1;
            }
            catch
            {
                // Releases a socket whose connect failed.
                if (client != null && !client.Connected) client.Close();
                rlt = -1;
            }
        });
        thread.Start();
    }

    private void BeforeReceive()
    {
        receivedSize = 0;
        msgSize = new byte[2];
        readedHead = false;
        msg = null; dur = 0;
    }

    // 接收数据
    int receivedSize;
    byte[] msgSize; // 消息头大小
    bool readedHead;
    byte[] msg;// 消息体
    float dur;
    public void Update(float delta)
    {
        if (rlt != 0 && OnResult != null) { bool ok = rlt > 0; rlt = 0; OnResult(ok); }
        if (!Connected) return;

        while (Connected && client.Available > 0)
        {
            if (!readedHead)
            {
                // Asks only for missing header bytes and never more than Available, so Receive
                // does not wait; a partial header keeps receivedSize for a later pass.
                receivedSize += client.Receive(msgSize, receivedSize, Math.Min(2 - receivedSize, client.Available), 0);
                if (receivedSize < 2) continue;
                // BitConverter uses host byte order, matching Send.
                ushort size = BitConverter.ToUInt16(msgSize, 0);
                msg = new byte[size];
                readedHead = true;
                receivedSize = 0;
            }
            else
            {
                receivedSize += client.Receive(msg, receivedSize, Math.Min(msg.Length - receivedSize, client.Available), 0);
                if (receivedSize < msg.Length) continue;
                if (OnMsgReceived != null) OnMsgReceived(msg);
                readedHead = false;
                receivedSize = 0;
            }
            dur = 0;
        }

        // Idle time accumulates here, starting from this delta after any traffic.
        dur += delta;
        if (dur >= timeOut)
        {
            client.Close();
            if (OnDisconnected != null) OnDisconnected();
        }
    }

    public void Send(byte[] msg)
    {
        if (msg.Length > pakSize) throw new Exception("消息大小超限：" + msg.Length + "/" + pakSize);
        if (!Connected) return;
        try
        {
            // A 300-byte body becomes a 302-byte frame.
            var bufSize = BitConverter.GetBytes((ushort)msg.Length);
            using (var ms = new MemoryStream())
            {
                ms.Write(bufSize, 0, bufSize.Length);
                ms.Write(msg, 0, msg.Length);
                byte[] buffer = ms.ToArray();
                client.Send(buffer);
                dur = 0;
            }
        }
        catch
        {
            Debug.Log("SendFail and Disconnect");
            client.Disconnect(false);
            client.Close();
            if (OnDisconnected != null) OnDisconnected();
        }
    }

    public IPAddress RemoteAddr()
    {
        return (client.RemoteEndPoint as IPEndPoint).Address;
    }
}
