/*
 * Owns the socket to the game server and the table of parse functions. HandleMsg runs on the main
 * thread (NetworkManager.Update): it reports the connect outcome, hands every received message to
 * the functions registered for its command, and then reports a line the server closed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoCmd;
using FENVILIA.Manager;

public class NetProcessor
{
    public SocketClient socket = null;

    Dictionary<CmdNumber, ParseCommand> mParseFuns = new Dictionary<CmdNumber, ParseCommand>();
    List<Message> mNoSendMsgs = new List<Message>();   //发送失败的消息
    Action mOnConnected;
    Action mOnConnectFailed;
    bool mIsConnected = false;
    bool mIsClosed = false;

    public NetProcessor(Action onConnected, Action onConnectFailed)
    {
        mOnConnected = onConnected;
        mOnConnectFailed = onConnectFailed;
    }

    /// <summary>
    /// The ip the caller names is not dialled: the host is GAME_SERVER_HOST from the environment,
    /// 127.0.0.1 when unset; the port is GAME_SERVER_PORT, the caller's when unset.
    /// </summary>
    public void ConnectPlatformServer(string ip, int port)
    {
        string host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST");
        if (string.IsNullOrEmpty(host))
        {
            host = "127.0.0.1";
        }
        string setPort = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
        if (!string.IsNullOrEmpty(setPort))
        {
            port = int.Parse(setPort);
        }
        Debug.Log("connect server " + host + ":" + port);
        mIsConnected = false;
        mIsClosed = false;
        socket = new SocketClient();
        socket.Connect(host, port);
    }

    /// <summary>
    /// A failed message is kept for PopNoSendMsg and the NetworkManager is told it is offline.
    /// </summary>
    public bool Send(Message msg)
    {
        if (socket != null && socket.Send(msg))
        {
            return true;
        }
        mNoSendMsgs.Add(msg);
        NetworkManager.Instance.SetOffline(OfflineType.SendMsgFail);
        return false;
    }

    public void PopNoSendMsg()
    {
        List<Message> msgs = mNoSendMsgs;
        mNoSendMsgs = new List<Message>();
        foreach (Message msg in msgs)
        {
            Send(msg);
        }
    }

    /// <summary>
    /// Every function registered for a command runs, in the order registered.
    /// </summary>
    public void RegParseFun(ParseCommand fun, CmdNumber cmd)
    {
        ParseCommand funs;
        mParseFuns.TryGetValue(cmd, out funs);
        mParseFuns[cmd] = funs + fun;
    }

    public void HandleMsg()
    {
        if (socket == null)
        {
            return;
        }
        // The state is read before the queue is emptied: a line that has ended has already queued
        // all it received.
        SocketState state = socket.state;
        if (state == SocketState.Connect && !mIsConnected)
        {
            mIsConnected = true;
            mOnConnected();
        }

        Message msg;
        while ((msg = socket.PopMsg()) != null)
        {
            NetworkManager.Instance.OnRecvAnyMsg(msg.msgkey);
            ParseCommand fun;
            if (mParseFuns.TryGetValue(msg.msgkey, out fun))
            {
                fun(msg);
            }
            else
            {
                Debug.LogError("no parse function for " + msg.msgkey);
            }
        }

        if (state == SocketState.Disconnect && !mIsClosed)
        {
            mIsClosed = true;
            if (mIsConnected)
            {
                NetworkManager.Instance.SetOffline(OfflineType.DisConenctByServer);
            }
            else
            {
                mOnConnectFailed();
            }
        }
    }
}
