/*
 * Brings the client up against a GameServer on a loopback port, or against raw TCP listeners, and
 * checks sign-in, login, archive, activation code and framing. The port is published in
 * GAME_SERVER_PORT before the client connects. Replies arrive on real sockets while the engine
 * advances in frames, so Net sleeps a millisecond per frame while it waits. Every frame on the
 * wire is an 8-byte header, the body length and then the command number as 4-byte integers,
 * followed by the body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FENVILIA.Manager;
using ProtoCmd;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class NetworkTests
{
    /// <summary>
    /// Created only for a new player and kept by a restart, so the restarted client meets the same
    /// server and its saved state.
    /// </summary>
    GameServer server;

    /// <summary>A new player against a fresh server stand-in (or a restart of the same player and server): boot, Start, SDK sign-in, connect, first ping.</summary>
    void EnterMainCity(bool restart = false)
    {
        if (restart)
        {
            Frames.Restart();
        }
        else
        {
            Frames.NewPlayer();
            // Port 0 lets the system choose a free port; Start returns it, and it is written to
            // GAME_SERVER_PORT, the variable the other tests set for their own listeners.
            server = new GameServer(Path.Combine(Frames.Repo, "data", "tables"), null,
                new Dictionary<uint, DateTime> { [3] = new DateTime(2020, 12, 31) });
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Start(0).ToString());
        }
        Frames.Boot();
        Frames.Until(() => GameObject.Find("UIRoot/Top/AssetCheckUI/StarButton") != null);
        Click("UIRoot/Top/AssetCheckUI/StarButton");
        // The asset check window goes away only after the network steps that follow Start have
        // finished.
        Net(() => GameObject.Find("UIRoot/Top/AssetCheckUI") == null);
    }

    // Network replies arrive in real time while frames step on the engine's clock: give each frame a moment.
    static void Net(Func<bool> done) { Frames.Until(() => { Thread.Sleep(1); return done(); }); }

    /// <summary>
    /// Fails with the missing path instead of clicking on null.
    /// </summary>
    static void Click(string path) { EventSystem.Click(GameObject.Find(path) ?? throw new Exception("not shown: " + path)); }

    /// <summary>
    /// Matches any Text under UIRoot whose content contains the given text, so tips anywhere in the
    /// UI count.
    /// </summary>
    static bool Shows(string text) { return GameObject.Find("UIRoot").GetComponentsInChildren<Text>().Any(t => t.text.Contains(text)); }

    [Fact]
    public void StartSignsInConnectsAndTheFirstPingOpensTheMainCityWithTheServerTime()
    {
        EnterMainCity();
        Assert.Equal(GameState.InGame, GameStateData.GetGameState());
        Assert.NotNull(GameObject.Find("UIRoot/Windows/MainCityUI"));
        Assert.NotNull(GameObject.Find("UIRoot/Windows/GuidanceUI"));
        // The synchronised time must lie within the last five seconds of the real clock.
        Assert.InRange(TimeSynchMgr.GetInstance().GetCurSecond(), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        Assert.Equal(1, ActivityMgr.Instance().LoginDay);
        // Reaching the main city does not log in; login is a separate step, checked in the
        // dropped-line test.
        Assert.False(NetworkManager.Instance.IsLoginSuccess());
    }

    [Fact]
    public void ADroppedLineIsReportedAndALoginConnectsAgainAndLogsIn()
    {
        EnterMainCity();
        server.DropConnections();
        Net(() => NetworkManager.Instance.mOfflineType == OfflineType.DisConenctByServer);
        Assert.False(NetworkManager.Instance.IsConnectServer);

        // ConnectServer(true) reconnects and also logs in, unlike the plain connect at boot.
        NetworkManager.Instance.ConnectServer(true);
        Net(() => NetworkManager.Instance.IsLoginSuccess());
        Assert.True(Shows("账号登录成功"));
    }

    [Fact]
    public void ALoginTheServerRefusesIsNotShownAsASuccess()
    {
        Frames.MainCity();
        TcpListener refusing = new TcpListener(IPAddress.Loopback, 0);
        refusing.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", ((IPEndPoint)refusing.LocalEndpoint).Port.ToString());
        NetworkManager.Instance.ConnectServer(true);
        // Blocks until the client has connected to the listener.
        Socket peer = refusing.AcceptSocket();
        NetworkStream stream = new NetworkStream(peer, true);
        byte[] head = new byte[8];
        do
        {
            // The header is read only once all 8 of its bytes are available; the body read then
            // waits for the length taken from bytes 0 to 3.
            Net(() => peer.Available >= 8);
            stream.ReadExactly(head);
            stream.ReadExactly(new byte[BitConverter.ToInt32(head, 0)]);
        } while ((CmdNumber)BitConverter.ToInt32(head, 4) != CmdNumber.RequestLoginCmd);
        MemoryStream body = new MemoryStream();
        // The refusal is a RespondLoginCmd with LOGIN_FORBID, framed with the same length and
        // command header.
        ProtoBuf.Serializer.Serialize(body, new RespondLoginCmd { Code = (uint)LoginCode.LOGIN_FORBID });
        stream.Write(BitConverter.GetBytes((int)body.Length));
        stream.Write(BitConverter.GetBytes((int)CmdNumber.RespondLoginCmd));
        stream.Write(body.ToArray());
        // Closing the stream also closes the peer socket it owns, so the client sees the server
        // end the line.
        stream.Close();

        // A line that ends has handed on all it received first.
        Net(() => NetworkManager.Instance.mOfflineType == OfflineType.DisConenctByServer);
        // The refusal must not produce the success text the dropped-line test waits for.
        Assert.False(Shows("账号登录成功"));
        refusing.Stop();
    }

    [Fact]
    public void ArchiveUploadThenDownloadRestoresTheSavesOncePerHourAcrossARestart()
    {
        EnterMainCity();
        int diamonds = GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond);
        Click("UIRoot/Windows/MainCityUI/IconBtnList6");
        Click("UIRoot/Windows/SettingUI/RechargeButton");
        Click("UIRoot/Windows/ArchiveUI/UpButton");
        Click("UIRoot/Windows/UpDownUI/SureButton");
        Net(() => Shows("上传成功"));
        // A successful upload closes its confirm window.
        Assert.Null(GameObject.Find("UIRoot/Windows/UpDownUI"));

        GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Diamond, 500);
        Click("UIRoot/Windows/ArchiveUI/DownButton");
        Click("UIRoot/Windows/UpDownUI/SureButton");
        Net(() => Shows("下载成功"));
        // The 500 diamonds added after the upload are gone: the download restored the uploaded
        // count.
        Assert.Equal(diamonds, GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond));

        EnterMainCity(restart: true);
        Click("UIRoot/Windows/MainCityUI/IconBtnList6");
        Click("UIRoot/Windows/SettingUI/RechargeButton");
        Click("UIRoot/Windows/ArchiveUI/UpButton");
        // After the restart the upload window shows no confirm button and its context holds the
        // refusal text.
        Assert.Null(GameObject.Find("UIRoot/Windows/UpDownUI/SureButton"));
        Assert.Contains("上传存档不能太频繁", GameObject.Find("UIRoot/Windows/UpDownUI/Context").GetComponent<Text>().text);
    }

    [Fact]
    public void ActivationCodeGrantsItsRewardOnceAndOtherCodesShowTheirTips()
    {
        EnterMainCity();
        Click("UIRoot/Windows/MainCityUI/IconBtnList18");
        Click("UIRoot/Windows/ActivityUI/mScroll/itemPrefab(Clone)8");
        InputField field = GameObject.Find("UIRoot/Windows/ActivityCode/field").GetComponent<InputField>();
        int diamonds = GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond);

        field.text = "WELCOME";
        Click("UIRoot/Windows/ActivityCode/GetButton");
        // The first use of WELCOME adds 10 diamonds and one item 1105 and shows an item tip.
        Net(() => GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond) == diamonds + 10);
        Assert.Single(ItemDataMgr.Instance().GetItemListByID(1105));
        Assert.NotNull(GameObject.Find("UIRoot/Tips").GetComponentInChildren<GetItemTips>());

        // Each code must produce its own tip; WELCOME is tried again to show that a code works
        // only once.
        foreach (var (code, tip) in new[] { ("WELCOME", "激活码已经被领取"), ("WELCOME2", "已经兑换过的激活码"), ("NOPE", "激活码不存在"), ("SPRING2020", "激活码已过有效期") })
        {
            field.text = code;
            Click("UIRoot/Windows/ActivityCode/GetButton");
            Net(() => Shows(tip));
        }
        // None of the later codes adds diamonds.
        Assert.Equal(diamonds + 10, GameDataMgr.Instance().GetMoneyByType(MoneyType.MoneyType_Diamond));
    }

    [Fact]
    public void FramesSplitAcrossReadsAndEmptyBodiesArriveWhole()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        SocketClient client = new SocketClient();
        client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        using Socket peer = listener.AcceptSocket();
        MemoryStream body = new MemoryStream();
        ProtoBuf.Serializer.Serialize(body, new RespondPingCmd { Time = 1234567 });
        // Room for two frames: the ping frame, then an 8-byte header with no body.
        byte[] frame = new byte[8 + body.Length + 8];
        BitConverter.TryWriteBytes(frame.AsSpan(0), (uint)body.Length);
        BitConverter.TryWriteBytes(frame.AsSpan(4), (int)CmdNumber.RespondPingCmd);
        body.ToArray().CopyTo(frame, 8);
        // The second header's length stays 0 from the new array, so only its command is written,
        // at 8 + length + 4.
        BitConverter.TryWriteBytes(frame.AsSpan(12 + (int)body.Length), (int)CmdNumber.RespondRechargeConfirmCmd);
        // Sent as bytes 0 to 2, then 3 to 8, then the rest: the first header is split across
        // reads, and the second piece ends on the body's first byte.
        foreach (int[] piece in new[] { new[] { 0, 3 }, new[] { 3, 6 }, new[] { 9, frame.Length - 9 } })
        {
            peer.Send(frame, piece[0], piece[1], SocketFlags.None);
            Thread.Sleep(20);
        }

        List<ProtoCmd.Message> got = new List<ProtoCmd.Message>();
        // Polls up to 200 times, 5 ms apart, until both messages are popped.
        for (int i = 0; i < 200 && got.Count < 2; i++) { Thread.Sleep(5); if (client.PopMsg() is ProtoCmd.Message m) got.Add(m); }
        Assert.Equal(CmdNumber.RespondPingCmd, got[0].msgkey);
        Assert.Equal(1234567u, ProtoBuf.Serializer.Deserialize<RespondPingCmd>(new MemoryStream(got[0].msgData)).Time);
        Assert.Equal(CmdNumber.RespondRechargeConfirmCmd, got[1].msgkey);
        // A header with length 0 still yields a message, with an empty body.
        Assert.Empty(got[1].msgData);
        client.DestoryThread();
        listener.Stop();
    }

    [Fact]
    public void UnansweredHeartbeatPingsEndTheConnection()
    {
        Frames.NewPlayer();
        TcpListener mute = new TcpListener(IPAddress.Loopback, 0);
        mute.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", ((IPEndPoint)mute.LocalEndpoint).Port.ToString());
        Frames.Boot();
        NetworkManager.Instance.ConnectServer(false);
        // The mute listener accepts but never answers, so only the heartbeat can end the line.
        Net(() => NetworkManager.Instance.IsConnectServer);
        using Socket peer = mute.AcceptSocket();

        // A ping after 200 s, then five more 5 s apart: the fifth unanswered one ends the line.
        Frames.Run(30 * 215);
        Assert.True(NetworkManager.Instance.IsConnectServer);
        // Up to 30 * 20 = 600 more frames, 20 s at that rate, for the line to close.
        Frames.Until(() => !NetworkManager.Instance.IsConnectServer, 30 * 20);
        mute.Stop();
    }
}
