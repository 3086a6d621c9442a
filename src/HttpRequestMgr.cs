/*
 * Fetches a URL's text over HTTP on a lazily created singleton GameObject and passes it to a
 * callback, retrying failures. StartRequest resets the attempt count and starts a coroutine that
 * creates the WWW request, and Update polls it every frame. A finished request with an error sets
 * a flag; the next Update disposes it and retries with the same URL and callback until five
 * attempts are used, then passes "Error http.." instead. Only one request runs at a time, and a
 * call while one is pending is ignored.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Threading;

/// <summary>
/// 网络http
/// </summary>
public class HttpRequestMgr : MonoBehaviour
{
    /// <summary>
    /// Total attempts, the first included: StartRequest makes the count 1, each retry adds one, and
    /// the fifth failure reports the error instead of retrying.
    /// </summary>
    private const int MaxRequestTimes = 5;

    #region public param

    public static HttpRequestMgr m_Instance = null;//采用单例模式

    public delegate void DelResponse(string responseData);

    public DelResponse m_eventResponse;
    #endregion

    #region private param

    private string m_url;

    private Thread m_thread;

    private string m_strResponseData = string.Empty;
    public string StrResponseData
    {
        get { return m_strResponseData; }
        set { m_strResponseData = value; }
    }

    WWW m_httpRequest = null;//http请求
    bool bNetError = false;

    int mReqeustTimes = 0;
    #endregion

    #region public fuction

    public static HttpRequestMgr GetInstance()
    {
        if (m_Instance == null)
        {
            GameObject gameObjectHttpRequestMgr = new GameObject("HttpRequestMgr");
            m_Instance = gameObjectHttpRequestMgr.AddComponent<HttpRequestMgr>();
            m_Instance.InitData();
        }
        return m_Instance;
    }

    void InitData()
    {
		mReqeustTimes = 0;
    }

	public void StartRequest(string fileURL, DelResponse callback)
	{
		mReqeustTimes = 0;
		StartRequestInner(fileURL, callback);
	}

    private void StartRequestInner(string fileURL, DelResponse callback)
    {
        mReqeustTimes++;
        bNetError = false;
        // A pending request blocks this one; the new callback is then not stored and is never
        // called for this call.
        if (m_httpRequest != null)
        {
            Debug.Log("is running!");
            return;
        }

        m_eventResponse = callback;

        StartCoroutine(startRequestHttp(fileURL));
    }

    #endregion

    #region private function

    private IEnumerator startRequestHttp(string reqUrl)
    {
        // Appends a random query value such as ?Random=0.42 so the URL differs between calls;
        // retries pass m_url, which already contains it, so it is not appended again.
        if (!reqUrl.Contains("?Random="))
        {
            reqUrl = reqUrl + "?Random=" + UnityEngine.Random.value;
        }

        m_url = reqUrl;
        m_httpRequest = new WWW(reqUrl);

        yield return m_httpRequest;
    }

    public void Update()
    {
        if (bNetError)
        {
            if (m_httpRequest != null)
            {
                m_httpRequest.Dispose();
                m_httpRequest = null;
            }

            if (mReqeustTimes < MaxRequestTimes)
            {
                StartRequestInner(m_url, m_eventResponse);
            }
            else
            {
                bNetError = false;//处理结束
                mReqeustTimes = 0;
                if (m_eventResponse != null)
                {
                    m_eventResponse("Error http..");
                }
            }
            return;
        }


        if (m_httpRequest != null)
        {
            if (m_httpRequest.isDone)
            {
                string responseData = string.Empty;
                // Sets the retry flag and leaves the request in place; the next Update disposes it
                // and decides whether to retry.
                if (m_httpRequest.error != null)//服务器列表请求异常
                {
                    responseData = "服务器列表获取失败 =:" + m_url + " ; " + m_httpRequest.error.ToString();
                    bNetError = true;
                    return;
                }
                if (m_httpRequest.error == null)
                {
                    responseData = m_httpRequest.text;
                }

                m_httpRequest.Dispose();
                m_httpRequest = null;

                if (m_eventResponse != null)
                {
                    m_eventResponse(responseData);
                }
            }
        }
    }
    #endregion

    private void OnDestroy()
    {
        m_Instance = null;
    }
}
