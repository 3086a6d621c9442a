/*
 * Runs a ping heartbeat that must be driven by repeated Check calls while BCheck is on. After a
 * reply, the next ping waits intervalPing seconds. Each later Check that finds no reply within
 * reSendPingInterval sends the ping again and counts one attempt. Reaching max_reconn_times
 * attempts stops the heartbeat and invokes the timeout callback.
 */
using UnityEngine;
using ProtoCmd;
using System;
using FENVILIA.Manager;
public class NetHearbeat
{
	private int curReconnTimes = 0;
	//最大重连次数
	public int MaxReconnTimes
	{
		get
		{
			return max_reconn_times;
		}
	}
	private int max_reconn_times = 5;
	private bool bCheck = false;
	public bool BCheck
	{
		get
		{
			return bCheck;
		}
		set
		{
			if (value != bCheck)
			{
				bCheck = value;
				// The attempt counter is cleared only when checking switches from off to on;
				// setting true again while already on keeps the count.
				if (bCheck)
				{
					curReconnTimes = 0;
				}
			}
		}
	}
	private float lastPingTime = 0;
	private float intervalPing = 200f;
	private float reSendPingInterval = 5f;
	private System.Action timeoutCallback = null;
	private System.Action breakLineCallback = null;
	public NetHearbeat(System.Action timeout, System.Action breakNet)
	{
		timeoutCallback = timeout;
		breakLineCallback = breakNet;
		ResetData();
	}
	public void SetLastPintTime(float time)
	{
		lastPingTime = time;
	}
	public void ResetData()
	{
		mIsNeedSendPing = true;
		mIsNeedResetPingTime = false;
	}
	//定时检测是否需要发送ping
	bool mIsNeedSendPing = true;
	bool mIsNeedResetPingTime = false;
	public void Check()
	{
		if (!bCheck)
		{
			return;
		}
		if (mIsNeedResetPingTime)
		{
			SetLastPintTime(Time.realtimeSinceStartup);
			mIsNeedResetPingTime = false;
		}
		if (mIsNeedSendPing)
		{
			// With intervalPing at 200, a reply leads to the next ping about 200 seconds later.
			if (Time.realtimeSinceStartup - lastPingTime >= intervalPing)
			{
				SendPing();
				mIsNeedSendPing = false;
			}
		}
		else
		{
			// Example: a ping goes unanswered, then Checks at 5, 10, 15, 20 and 25 seconds resend
			// it, and the fifth reaches max_reconn_times.
			if (Time.realtimeSinceStartup - lastPingTime >= reSendPingInterval)
			{
				SendPing();
				++curReconnTimes;
				//超时检测，已经超了5次ping
				if (curReconnTimes >= max_reconn_times)
				{
					OnPingTimeOut();
				}
			}
		}

	}
	//收到服务器返回ping回复
	public void OnRecvServerPingBack()
	{
		// lastPingTime is moved to the next Check's time, not now, so the 200-second wait starts
		// when checking next runs.
		mIsNeedResetPingTime = true;
		mIsNeedSendPing = true;
		curReconnTimes = 0;
	}
	private void StopHeartBeat()
	{
		// Writes the field directly, so the setter's counter reset does not happen here.
		bCheck = false;
		lastPingTime = Time.realtimeSinceStartup;
	}
	private void SendPing()
	{
		lastPingTime = Time.realtimeSinceStartup;
		RequestPingCmd pingcmd = new RequestPingCmd();
		pingcmd.Desc = "ping";
		NetworkManager.Instance.SendMessage(ProtoCmd.CmdNumber.RequestPingCmd, pingcmd);
	}
	//ping超时，超过重启次数
	private void OnPingTimeOut()
	{
		StopHeartBeat();
		if (timeoutCallback != null)
		{
			timeoutCallback();
		}
	}
}
