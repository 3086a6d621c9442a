/*
 * Keeps one scene-persistent NetworkManager that owns the NetProcessor and the heartbeat and runs
 * the connection flow. ConnectServer creates the processor and registers handlers, then Connect
 * starts the platform connection. Processor callbacks record the outcome through SetNetState, and
 * Update applies it on a later tenth frame: it sets connection flags, starts the heartbeat and
 * sends a ping. The ping reply moves a Login game state into the game. SendMessage serializes
 * protobuf commands and tracks failed sends. Incoming messages are dispatched from Update, and
 * OnRecvAnyMsg restores the online state whenever any message arrives during gameplay.
 */
using System;
using System.IO;
using UnityEngine;
using ProtoCmd;
using FENVILIA.Config;
using ProtoBuf.Meta;
using ProtoBuf;
using FENVILIA.UI;

namespace FENVILIA.Manager
{
    public class NetworkManager : MonoBehaviour
    {
        /// <summary>
        /// 重发失败最大次数，重发有点耗时，所以禁止了，server会回断线消息，走断线重连流程
        /// </summary>
        const int TotalReSendFailCounts = 1;
        const float ReSendFailInterval = 0.1f;

        public NetProcessor processor = null;
        public NetHearbeat hearbeat = null;
        /// <summary>
        /// Set through SetOffline; Update reads it while disconnected to pick the failure handling,
        /// and OnRecvAnyMsg resets it to None.
        /// </summary>
        public OfflineType mOfflineType = OfflineType.None;      //Offline status indicator 

        public bool IsGoingSwitchToAccessServer;    //Represent the status going to access server.

        bool mIsConnectServer = false;  //Represent the status connnect to server.
		/// <summary>
		/// When false, Login sends nothing, so a connect with login=false only opens the socket and
		/// pings.
		/// </summary>
		bool mIsLogin = true;			//是否发送登入请求

		public SendMessageCache SendMsgCache { get {return mSendMsgCache; } }

		public bool IsStopLoadingFlag { get; set; } = false;     //Fade out loading will judge this value, stop loading.

        SendMessageCache mSendMsgCache = null;  //Messages cached for send when send failed.

        bool mIsReconnect = false;              //Represent client is reconnecting server.

		//Net Flow
		public enum GameNetState
		{
			None = 0,
			ConnectPlatform,
			ConnectAccess,
			InGamePlay,
		}

		public enum StateDoing
		{
			None = 0,
			Doing,
			Succ,
			Failed,
		}

		GameNetState mGameNetState = GameNetState.None;
		StateDoing mDoingState = StateDoing.None;
		/// <summary>
		/// Set by SetNetState and cleared by Update after LateOnChangeNetState applies the recorded
		/// state.
		/// </summary>
		bool mHasChangedNetState = false;
        bool mIsLoginSuccess = false;

		public static bool mOnRecvSdkInfoFlag = false;

		public bool IsAccountMultiLogin { get; set; } = false;   //Account Multiple Login

		//Send failed handle
		Message mSendFailedMsg = null;
		bool mIsInUpdateSendMsgFailed = false;
		int mReSendFailCount = 0;
		float mSendMsgFailedStartTime = 0f;
        public bool IsConnectServer => mIsConnectServer;

        //Net just connect server to do.
        public bool IsLoginSuccess(){
			// Both flags must hold; a disconnect clears mIsConnectServer, so this turns false
			// without a new login response.
			return mIsLoginSuccess && mIsConnectServer;
		}


		/// <summary>
		/// Overwrites the AppConst connection settings and uses the device unique identifier as the
		/// account on every call. With no network it shows a tip and returns. If already connected
		/// it only logs in; otherwise it builds a new processor and connects.
		/// </summary>
		public void ConnectServer(bool login=true)
		{
            mIsLogin = login;
            mIsLoginSuccess = false;

            //just test ip port
            AppConst.ip = "203.0.113.10";
            AppConst.port = 13000;
            AppConst.zone = 107;
            AppConst.account = SystemInfo.deviceUniqueIdentifier;
            AppConst.pwd = "PASSWORD_PLACEHOLDER";
            Debug.LogError("uuid  " + AppConst.account);
            if (!Util.IsNetwork())
            {
                CommonTip.Instance().ShowTip("登录需要网络，请连接", TipType.PopTip, 1.5f);
                return;
            }
            if (mIsConnectServer)
			{
				Login();
			}
			else
			{
                // InitProcesser must run before Connect because Connect does nothing while
                // processor is null.
                Instance.InitProcesser();
				Connect();
			}
		}

        public void Login(){
			if (!mIsLogin)
				return;
			RequestLoginCmd login = new RequestLoginCmd();
			login.Suid = AppConst.account;
			login.PlatformId = 1u;
            Debug.LogError("Suid:  "+ login.Suid + "  PlatformId:  " + login.PlatformId);
			login.Timestamp = (uint)0;
			login.Key = "0";
			Instance.SendMessage(CmdNumber.RequestLoginCmd, login);
		}

		/// <summary>
		/// Runs on every Connect and replaces the send cache, so messages queued before
		/// reconnecting are dropped.
		/// </summary>
		private void InitNetState()
		{
			mGameNetState = GameNetState.None;
			mDoingState = StateDoing.None;
			mHasChangedNetState = false;
			IsGoingSwitchToAccessServer = false;
			mIsReconnect = false;
			mSendMsgCache = new SendMessageCache();
		}

		/// <summary>
		/// Only records the state; the effects come later, when Update calls LateOnChangeNetState
		/// on a frame that is a multiple of 10.
		/// </summary>
		public void SetNetState(GameNetState netState, StateDoing doingState)
		{
			mGameNetState = netState;
			mDoingState = doingState;
			mHasChangedNetState = true;
		}

		private void OnApplicationQuit()
		{
			OnLogout();
		}
		void Awake()
		{
            instance = this;
			DontDestroyOnLoad(gameObject);

			// The heartbeat reports a ping timeout through OnTimeoutCallBack and a dropped line
			// through OnBreakNetCallBack.
			hearbeat = new NetHearbeat(OnTimeoutCallBack, OnBreakNetCallBack);
            InvokeRepeating("CheckRechargeOrder", 60f, 60f);
        }


        void CheckRechargeOrder()
        {
            if (!IsConnectServer)
            {
                return;
            }
            RechargeMgr.Instance().CheckOrder();
        }
		/// <summary>
		/// Register does nothing while processor is null, so this must run after the processor is
		/// created, as InitProcesser does.
		/// </summary>
		void RegisterPreFuncs()
		{
			Register(OnClientNone,				CmdNumber.ClientCmdNone);
			Register(OnRecvPingRepsoned,		CmdNumber.RespondPingCmd);
            Register(OnRecvLoginCallBack,       CmdNumber.RespondLoginCmd);
            Register(OnRecvRechargeOrder,       CmdNumber.RespondRechargeOrderCmd);
            RechargeMgr.Instance().RegisterRechargeNetFunc();
            ActivityMgr.Instance().RegisterActivityNetFunc();
            PreLoginNetwork.Instance().RegisterNetFunc();
            ArchiveMgr.Instance().RegisterArchiveNetFunc();

		}

		public void InitProcesser(){
			processor = new NetProcessor(OnConnPlatServerSucc, OnConnPlatServerFail);
			RegisterPreFuncs();
		}

        private static NetworkManager instance = null;

		public static NetworkManager Instance
		{
			get
			{
				if (instance == null)
				{
					// When no instance has been set by Awake, one is created through
					// Util.AddManager on first access.
					instance = Util.AddManager<NetworkManager>();
				}

				return instance;
			}
		}
		public void Connect()
		{
			if (processor != null)
			{
				InitNetState();

				mIsConnectServer = false;
				SetNetState(GameNetState.ConnectPlatform, StateDoing.Doing);
				processor.ConnectPlatformServer(AppConst.ip, AppConst.port);
			}
		}

		//网络连接确认处理
		public bool ParseReconnectKey(ProtoCmd.Message msg)
		{
			return true;
		}

		public void SetIsReconnect(bool isReconect)
		{
			mIsReconnect = isReconect;
		}

        //回调方法
        public bool OnReconnCallBack(ProtoCmd.Message msg)
		{
            return true;
        }

		/// <summary>
		/// Sends the messages the processor still holds first, then the queued cache, and then
		/// clears the offline mark and restarts the heartbeat.
		/// </summary>
		private void OnReconnectSuccess()
		{
			//Handle cached messages;
			processor.PopNoSendMsg();
			SendMsgCache.SendQueueMsg();
			mOfflineType = OfflineType.None;

			SetNetState(GameNetState.InGamePlay, StateDoing.Doing);
			RecordHearbeat(true);
		}

		private void OnReconnectFail()
		{
		}

		//The case is called some time after connected just because network is too try.
		private void OnTimeout()
		{
			// Stops the heartbeat before ending the socket thread so no further ping is counted.
			RecordHearbeat(false);

            if (processor != null){
                processor.socket.DestoryThread();
            }

			mIsConnectServer = false;
        }

		private void OnOffline()
		{
        }

		public void SendPing()
		{
			RequestPingCmd pingcmd = new RequestPingCmd();
			pingcmd.Desc = "ping";
			Instance.SendMessage(CmdNumber.RequestPingCmd, pingcmd);
		}

		bool OnRecvPingRepsoned(ProtoCmd.Message msg)
		{
			RespondPingCmd _msg =(RespondPingCmd)Instance.AnalysisMessage(msg,typeof(RespondPingCmd));
			// Only the first ping reply after connecting acts, while the game state is still
			// Login; it opens the main city UI and the guide UI when needed, switches to InGame
			// and records the server time. Later replies do nothing here.
			if (GameStateData.GetGameState() == GameState.Login)
			{
				UIManager.Instance.CloseWindow(WindowID.AssetCheckUI);
				UIManager.Instance.ShowWindow(WindowID.MainCityUI, false);
				if (GameDataMgr.Instance().IsGuid)
				{
					UIManager.Instance.ShowWindow(WindowID.GuidanceUI, true);
				}

                GameStateData.SetGameState(GameState.InGame);
                AppConst.ServerTime = (int)_msg.Time;
                AppConst.LoginPhoneRuntime = NtUniSdk.SdkU3d.SdkGetPhoneRunTime();
                
                ActivityMgr.Instance().LoginCheck();
                GameDataMgr.Instance().UpdateStartGameTime();
            }
            return true;
		}

        bool OnRecvLoginCallBack(ProtoCmd.Message msg){
            // Only a LOGIN_SUCCESS response marks the login as successful; Code and AccountId also
            // go to the log.
            RespondLoginCmd rlg = (RespondLoginCmd)Instance.AnalysisMessage(msg, typeof(RespondLoginCmd));
            Debug.LogError("code "+ rlg.Code + "  AccountId "+rlg.AccountId);
            if (rlg.Code != (uint)LoginCode.LOGIN_SUCCESS)
            {
                return true;
            }

            CommonTip.Instance().ShowTip("账号登录成功", TipType.PopTip, 1.5f);
            mIsLoginSuccess = true;
            // The window on top asked for the login (UpDownUI, RechargeUI, ActivityCode).
            UIManager.Instance.SendMsg(UIManager.Instance.CurShowWnd.wndID, WindowMsgID.LoginSucess, null);
            
            return true;
        }

        bool OnRecvRechargeOrder(ProtoCmd.Message msg)
        {
            RespondRechargeOrderCmd resCmd = (RespondRechargeOrderCmd)Instance.AnalysisMessage(msg, typeof(RespondRechargeOrderCmd));
            Debug.LogError("OrderId " + resCmd.OrderId);
            return true;
        }

		public void OnRecvServerPingBack()
		{
			if (hearbeat != null)
			{
				hearbeat.OnRecvServerPingBack();
			}
		}


		public bool OnClientNone(ProtoCmd.Message msg)
		{
			return true;
		}

		public bool OnSdkInfo(ProtoCmd.Message msg)
		{
			
			return true;
		}
			
		/// <summary>
		/// A null cmd sends a message with null data. The command is logged as JSON before it is
		/// serialized.
		/// </summary>
		public void SendMessage(ProtoCmd.CmdNumber cmdnumber ,IExtensible cmd)
		{
			if (Util.CheckCanLogContent(cmdnumber))
			{
				Util.LogNetContent(cmdnumber + ":" + JsonFx.Json.JsonWriter.Serialize(cmd), true);
			}
            byte[] data = null;
            if (cmd != null)
            {
                System.IO.MemoryStream serStream = new System.IO.MemoryStream();
                Serializer.Serialize(serStream, cmd);
                data = NetTools.MemoryStreamToBytes(serStream, 0);
            }
            ProtoCmd.Message sendmsg = new ProtoCmd.Message(cmdnumber, data);
            SendMsg(sendmsg);
        }

		/// <summary>
		/// Nothing is sent or recorded while processor is null.
		/// </summary>
		void SendMsg(ProtoCmd.Message sendmsg)
		{
			if (processor != null)
			{
				bool bsucc = processor.Send(sendmsg);
				if (!bsucc)
				{
					//Handle send failed
					OnSendMsgError(sendmsg);

					//Cache for sending after reconnect
					if (CheckMsgNeedCache(sendmsg.msgkey))
					{
						mSendMsgCache.PushNoSendedMsg(sendmsg);
					}
				}
				else
				{
					OnSendMsgSucc(sendmsg);
				}
			}
		}

		/// <summary>
		/// Queues the message without trying to send it; mSendMsgCache exists only after Connect
		/// has run InitNetState.
		/// </summary>
		public void TestPushSceneLoadedMsg(CmdNumber cmdnumber, IExtensible cmd)
		{
			byte[] data = null;
			if (cmd != null)
			{
				System.IO.MemoryStream serStream = new System.IO.MemoryStream();
				Serializer.Serialize(serStream, cmd);
				data = NetTools.MemoryStreamToBytes(serStream, 0);
			}
			ProtoCmd.Message sendmsg = new ProtoCmd.Message(cmdnumber, data);
			mSendMsgCache.PushNoSendedMsg(sendmsg);
		}

		//Check if msg should be cached for sending after connected.
		bool CheckMsgNeedCache(CmdNumber cmdNumber)
		{
			return false;
		}

		//Clear send failed hanlde paramater.
		void ClearSendMsgFailed()
		{
			mSendFailedMsg = null;
			mIsInUpdateSendMsgFailed = false;
			mReSendFailCount = 0;
		}

		//Handle send msg falied.
		void OnSendMsgError(ProtoCmd.Message msg)
		{
			if (mSendFailedMsg == null)
			{
				mSendFailedMsg = msg;
			}
		}

		//Handle send msg succeed.
		void OnSendMsgSucc(ProtoCmd.Message msg)
		{
			mSendFailedMsg = null;
		}

		//解包
		public object AnalysisMessage(ProtoCmd.Message msg, Type type){
			// Decodes msgData with the default protobuf runtime model into the requested type;
			// callers cast the result to the same type.
			System.IO.MemoryStream ms = new System.IO.MemoryStream(msg.msgData);
            object retValue = ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(ms, null, type);
			if (Util.CheckCanLogContent(msg.msgkey))
			{
                Util.LogNetContent(Proto2Json.ConvertProto2JsonString(msg,type), false);
            }
			return retValue;
		}
		public T AnalysisMessage<T>(ProtoCmd.Message msg){
			System.IO.MemoryStream ms = new System.IO.MemoryStream(msg.msgData);
			T retValue = (T)RuntimeTypeModel.Default.Deserialize(ms, null, typeof(T));
			if (Util.CheckCanLogContent(msg.msgkey))
			{
                Util.LogNetContent(Proto2Json.ConvertProto2JsonString(msg, typeof(T)), false);
            }
            return retValue;
		}

		//注册解析函数
		public void Register(ParseCommand parsefun ,CmdNumber cmdno)
		{
			if(processor != null)
			{
				processor.RegParseFun(parsefun,cmdno);
			}
		}

		/// <summary>
		/// Platform success or failure sets mIsConnectServer. Access success also starts the
		/// heartbeat unless a reconnect is in progress. InGamePlay always restarts the heartbeat,
		/// which is how a successful platform connect begins pinging.
		/// </summary>
		void LateOnChangeNetState()
		{
			switch (mGameNetState)
			{
				case GameNetState.None:
					break;
				case GameNetState.ConnectPlatform:
					{
						switch (mDoingState)
						{
							case StateDoing.Doing:
								break;

							case StateDoing.Succ:
								{
									mIsConnectServer = true;
								}
								break;

							case StateDoing.Failed:
								{
									mIsConnectServer = false;
                                    Debug.LogError("平台服连接失败");
								}
								break;
						}
					}
					break;
				case GameNetState.ConnectAccess:
					{
						switch (mDoingState)
						{
							case StateDoing.Doing:
								break;

							case StateDoing.Succ:
								{
									mIsConnectServer = true;

									if (!mIsReconnect)
									{
										RecordHearbeat(true);
										SendLoginAccess();
									}
								}
								break;

							case StateDoing.Failed:

								break;
						}
					}
					break;
				case GameNetState.InGamePlay:
					{
						RecordHearbeat(true);
                    }
					break;
			}
		}

		void UpdatingSendMsgFailed()
		{
			// Example with a 0.1 second interval: the first tick at 0.1 seconds raises the count
			// to 1, which equals TotalReSendFailCounts, so the state is reset instead of
			// resending.
			if(Time.realtimeSinceStartup - mSendMsgFailedStartTime >= ReSendFailInterval)
			{
				++mReSendFailCount;
				mSendMsgFailedStartTime = Time.realtimeSinceStartup;
				if (mReSendFailCount >= TotalReSendFailCounts)
				{
					mIsInUpdateSendMsgFailed = false;
					OnSendMsgConenctFailed();
				}
				else if (mSendFailedMsg != null)
				{
					SendMsg(mSendFailedMsg);
				}
			}
		}

		void OnNetsocketConnectFailed()
		{
			mGameNetState = GameNetState.None;
			mDoingState = StateDoing.None;
		}

		void OnPingConnectFailed()
		{
			mGameNetState = GameNetState.None;
			mDoingState = StateDoing.None;
		}

		void OnSendMsgConenctFailed()
		{
			mGameNetState = GameNetState.None;
			mDoingState = StateDoing.None;
		}

		public void SetInGameplay()
		{
			mGameNetState = GameNetState.InGamePlay;
		}
		void Update()
		{
            hearbeat.Check();
            // Runs its work on one frame in ten; at 60 frames per second that is six times a
            // second, so state changes and incoming messages can wait up to nine frames.
            if((Time.frameCount % 10)!=0)
            {
                return;
            }
            //Update status handling.
            if (mHasChangedNetState)
            {
                LateOnChangeNetState();
                mHasChangedNetState = false;
            }

            // The order is: apply pending state, check connect timeout, handle offline cases,
            // retry failed sends, then dispatch received messages.
            if (processor != null && processor.socket != null)
			{
				processor.socket.CheckConnTimeout();
			}
			//网络连接出错处理
			if (!mIsConnectServer)
			{
				switch (mOfflineType)
				{
					case OfflineType.DisConenctByServer:
						{
							OnNetsocketConnectFailed();
						}
						break;

					case OfflineType.SendMsgFail:
						{
							if (!mIsInUpdateSendMsgFailed)
							{
                                // The start time is taken only once per failure episode, so
                                // repeated frames do not push the retry timer back.
                                mIsInUpdateSendMsgFailed = true;
								mSendMsgFailedStartTime = Time.realtimeSinceStartup;
							}
						}
						break;
				}
			}

			if (mIsInUpdateSendMsgFailed)
			{
				UpdatingSendMsgFailed();
			}

		 	if (processor != null)
			{
				processor.HandleMsg();
			}
		}

		/// <summary>
		/// Turning checking on clears the attempt counter and sets the next Check to send a ping
		/// after the full interval. In both cases lastPingTime is set to now.
		/// </summary>
		public void RecordHearbeat(bool brecord)
		{
			if (hearbeat != null)
			{
				hearbeat.BCheck = brecord;
				//开始计时
				if (brecord)
				{
					hearbeat.ResetData();
				}

				ResetHearBeat();
			}
		}

		public void ResetHearBeat()
		{
			hearbeat.SetLastPintTime(Time.realtimeSinceStartup);
		}
		//超时回调
		private void OnTimeoutCallBack()
		{
			Debug.LogError("网络 超时处理");
			
			OnTimeout();
			// Clears the net state after OnTimeout has stopped the socket, so nothing remains
			// marked as connecting.
			OnPingConnectFailed();
		}
		//断线回调
		private void OnBreakNetCallBack()
		{
			Debug.LogError("网络 断线处理");
		}
		void OnDestroy()
		{
		}
		//退出 注销
		public void OnLogout()
		{
			mOfflineType = OfflineType.None;
			SendLogoutCmd();
			DestroyThread();
		}
		private void SendLogoutCmd()
		{
		}
		/// <summary>
		/// Leaves processor null, so SendMessage and Register do nothing until ConnectServer builds
		/// a new one.
		/// </summary>
		private void DestroyThread(){
			if (processor != null)
			{
				processor.socket.DestoryThread();
			}
			processor = null;
		}
		public void OnConnAccessServerSucc()
		{
			SetNetState(GameNetState.ConnectAccess, StateDoing.Succ);
		}

		public void OnConnAccessServerFail()
		{
			SetNetState(GameNetState.ConnectAccess, StateDoing.Failed);
		}

		public bool CheckIsOffLine()
		{
			return !(mOfflineType == OfflineType.None);
		}
		void SendLoginAccess()
		{
        }

        /// <summary>
        /// Goes straight to InGamePlay with success; the following ping's reply drives the switch
        /// from Login into the game. A connect asked with login also sends the login request.
        /// </summary>
        void OnConnPlatServerSucc()
        {
            mIsConnectServer = true;
            SetNetState(GameNetState.InGamePlay, StateDoing.Succ);
            SendPing();
            Login();
        }
        void OnConnPlatServerFail()
		{
			SetNetState(GameNetState.ConnectPlatform, StateDoing.Failed);
		}

        public void CheckBackPackMsg(uint msgId)
        {
        }

        public bool IsCanLockMsgLocked { get; private set; }

       public void SetOnMsgLocked()
		{
		}

		public void ReleaseMsgLock()
		{
		}

		public void SetOffline(OfflineType offlineType)
		{
			Debug.LogError("set ofline = " + offlineType);
            mIsConnectServer = false;
            // mIsConnectServer is cleared together with the offline type so Update's offline
            // handling takes effect on its next run.
            mOfflineType = offlineType;
		}

		// 为立即判断网络掉线
		public void OnDisConnectByServer()
		{
			mIsConnectServer = false;
		}

		//判断从pingback中返回的
		public void OnRecvAnyMsg(CmdNumber cmdNumber)
		{
			// Outside gameplay, incoming messages leave the connection and offline flags
			// unchanged.
			if (mGameNetState != GameNetState.InGamePlay)
			{
				return;
			}

			// Receiving anything proves the link is alive, so a pending send-failure record is
			// dropped and the connection is marked up again.
			if (!mIsConnectServer)
			{	
				//此时发消息失败的话应该可以清除掉原先记录
				if (mOfflineType == OfflineType.SendMsgFail)
				{
					ClearSendMsgFailed();
				}

				mIsConnectServer = true;
				Debug.LogError("Set OfflineType to None.");
			}
			mOfflineType = OfflineType.None;

			// Only a ping response resets the heartbeat; other messages just clear the offline
			// state.
			if (cmdNumber == CmdNumber.RespondPingCmd)
			{
				OnRecvServerPingBack();
			}
		}
	}
}
