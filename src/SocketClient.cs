/*
 * Chooses the address family for connecting to a server: getIPType passes host and port through
 * GetIPv6, splits the result on "&&", and switches to IPv6 with the first part as address only
 * when the second part is exactly "ipv6"; any other result, or an exception, leaves IPv4 and the
 * original address.
 * An instance is one TCP connection to the game server. Every frame, both ways, is a 4-byte
 * little-endian body length, a 4-byte little-endian command number and the protobuf body. A
 * background thread reads whole frames into a queue that the main thread empties through PopMsg.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Buffers.Binary;
using ProtoCmd;

public class SocketClient
{
    /** 网络服务对象 */
    public static Socket socketClient = null;

    const int HeadLength = 8;                   //包头：包体长度 + 命令号
    const int MaxBodyLength = 16 * 1024 * 1024;
    const float ConnTimeout = 10f;              //连接超时（秒）

    /// <summary>
    /// None while connecting, Connect once connected, Disconnect once the connect failed or timed
    /// out or the server closed the line. DestoryThread leaves it as it is.
    /// </summary>
    public SocketState state = SocketState.None;
    Socket mSocket = null;
    float mConnStartTime = 0f;
    readonly Queue<Message> mRecvQueue = new Queue<Message>();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern string getIPv6(string mHost, string mPort);

    public static string GetIPv6(string mHost, string mPort)
    {
        // Returns the host unchanged, so getIPType keeps IPv4 unless the host text itself carries
        // an "&&ipv6" part.
        return mHost;
    }

    /// <summary>
    /// 判断是否IPv6
    /// 可以自行传参数测试
    /// 正常IP 192.168.0.1
    /// IPV6 2600:1406:64:7c0::256e
    /// </summary>
    /// <param name="serverIp"></param>
    /// <param name="serverPorts"></param>
    /// <param name="newServerIp"></param>
    /// <param name="mIPType"></param>
    public static void getIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
    {
        mIPType = AddressFamily.InterNetwork;
        newServerIp = serverIp;
        try
        {
            string strDetail = GetIPv6(serverIp, serverPorts);
            if (!string.IsNullOrEmpty(strDetail))
            {
                string[] dbStr = Regex.Split(strDetail, "&&");
                if (dbStr != null && dbStr.Length >= 2)
                {

                    string valueStr = dbStr[1];
                    if (valueStr == "ipv6")
                    {
                        newServerIp = dbStr[0];
                        mIPType = AddressFamily.InterNetworkV6;
                    }
                }
            }
        }
        catch (Exception e)
        {

            UnityEngine.Debug.Log("GetIPv6 error:" + e);
        }
    }

    /// <summary>
    /// Starts connecting; the outcome shows in state. A connection still open from before is closed,
    /// so there is one at a time.
    /// </summary>
    public void Connect(string host, int port)
    {
        string newHost;
        AddressFamily ipType;
        getIPType(host, port.ToString(), out newHost, out ipType);
        if (socketClient != null)
        {
            socketClient.Close();
        }
        Socket s = new Socket(ipType, SocketType.Stream, ProtocolType.Tcp);
        mSocket = socketClient = s;
        mConnStartTime = Time.realtimeSinceStartup;
        try
        {
            s.BeginConnect(newHost, port, OnConnect, s);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("connect error:" + e.Message);
            SetState(s, SocketState.Disconnect);
        }
    }

    void OnConnect(IAsyncResult ar)
    {
        Socket s = (Socket)ar.AsyncState;
        try
        {
            s.EndConnect(ar);
        }
        catch (Exception e)
        {
            if (SetState(s, SocketState.Disconnect))
            {
                UnityEngine.Debug.LogError("connect fail:" + e.Message);
            }
            return;
        }
        // A connect that CheckConnTimeout has already given up stays closed.
        if (SetState(s, SocketState.Connect))
        {
            Thread recvThread = new Thread(ReceiveLoop);
            recvThread.IsBackground = true;
            recvThread.Start(s);
        }
        else
        {
            s.Close();
        }
    }

    /// <summary>
    /// Changes state only while s is still this client's socket and has not ended, so a socket
    /// closed by DestoryThread ends silently.
    /// </summary>
    bool SetState(Socket s, SocketState newState)
    {
        lock (mRecvQueue)
        {
            if (s != mSocket || state == SocketState.Disconnect)
            {
                return false;
            }
            state = newState;
            return true;
        }
    }

    void ReceiveLoop(object param)
    {
        Socket s = (Socket)param;
        byte[] head = new byte[HeadLength];
        try
        {
            while (true)
            {
                ReadFull(s, head);
                uint bodyLength = BinaryPrimitives.ReadUInt32LittleEndian(head);
                if (bodyLength > MaxBodyLength)
                {
                    throw new IOException("body too long:" + bodyLength);
                }
                byte[] body = new byte[bodyLength];
                ReadFull(s, body);
                CmdNumber key = (CmdNumber)BinaryPrimitives.ReadInt32LittleEndian(head.AsSpan(4));
                lock (mRecvQueue)
                {
                    mRecvQueue.Enqueue(new Message(key, body));
                }
            }
        }
        catch (Exception e)
        {
            if (SetState(s, SocketState.Disconnect))
            {
                UnityEngine.Debug.LogError("socket closed:" + e.Message);
                s.Close();
            }
        }
    }

    static void ReadFull(Socket s, byte[] buffer)
    {
        int offset = 0;
        while (offset < buffer.Length)
        {
            int n = s.Receive(buffer, offset, buffer.Length - offset, SocketFlags.None);
            if (n <= 0)
            {
                throw new IOException("closed by server");
            }
            offset += n;
        }
    }

    /// <summary>
    /// Writes one frame; false when not connected or the write fails.
    /// </summary>
    public bool Send(Message msg)
    {
        Socket s = mSocket;
        if (s == null || state != SocketState.Connect)
        {
            return false;
        }
        int bodyLength = msg.msgData == null ? 0 : msg.msgData.Length;
        byte[] frame = new byte[HeadLength + bodyLength];
        BinaryPrimitives.WriteUInt32LittleEndian(frame, (uint)bodyLength);
        BinaryPrimitives.WriteInt32LittleEndian(frame.AsSpan(4), (int)msg.msgkey);
        if (bodyLength > 0)
        {
            Buffer.BlockCopy(msg.msgData, 0, frame, HeadLength, bodyLength);
        }
        try
        {
            s.Send(frame);
            return true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("send error:" + e.Message);
            return false;
        }
    }

    /// <summary>
    /// The oldest received message, or null when none is waiting.
    /// </summary>
    public Message PopMsg()
    {
        lock (mRecvQueue)
        {
            return mRecvQueue.Count > 0 ? mRecvQueue.Dequeue() : null;
        }
    }

    public void CheckConnTimeout()
    {
        Socket s = mSocket;
        if (s != null && state == SocketState.None && Time.realtimeSinceStartup - mConnStartTime > ConnTimeout
            && SetState(s, SocketState.Disconnect))
        {
            UnityEngine.Debug.LogError("connect timeout");
            s.Close();
        }
    }

    /// <summary>
    /// Closes the socket; the receive thread ends on it without reporting anything.
    /// </summary>
    public void DestoryThread()
    {
        Socket s;
        lock (mRecvQueue)
        {
            s = mSocket;
            mSocket = null;
        }
        if (s != null)
        {
            s.Close();
            if (socketClient == s)
            {
                socketClient = null;
            }
        }
    }
}
