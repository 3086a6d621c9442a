/*
 * Chooses the address family for connecting to a server: getIPType passes host and port through
 * GetIPv6, splits the result on "&&", and switches to IPv6 with the first part as address only
 * when the second part is exactly "ipv6"; any other result, or an exception, leaves IPv4 and the
 * original address.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using UnityEngine;
using System.Text.RegularExpressions;

public class SocketClient
{
    /** 网络服务对象 */
    public static Socket socketClient = null;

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
}
