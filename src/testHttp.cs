/*
 * Sends HTTP GETs asynchronously and hands each response body to its callback on Unity's main
 * thread. The network callback puts the finished request into a locked queue, and Update, driven
 * by a MonoComponent on the GSDKProxy object, drains that queue each frame. Init must run first,
 * or no callback is delivered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

public class testHttp
{
    static testHttp _instance;
    MonoComponent mono;

    private Queue<HttpGetStringQueueInfo> httpgetstringqueue = new Queue<HttpGetStringQueueInfo>();

    public  testHttp()
    {

    }

    public void Init()
    {
        if (mono == null)
        {
            // Hooks Update once; later Init calls find mono already set.
            mono = GameObject.Find("GSDKProxy").AddComponent<MonoComponent>();
            mono.OnUpdate += Update;
        }
    }

    public static testHttp GetInstance()
    {
        if (_instance == null)
        {
            _instance = new testHttp();
        }
        return _instance;
    }

    /// <summary>  
    /// 异步Get请求(闭包)  
    /// </summary>  
    public void Get(string url, Action<string> action)
    {
        var request = WebRequest.Create(url);
        request.Timeout = 5000;
        request.BeginGetResponse(new AsyncCallback(GetResponseCallback), new HttpGetStringQueueInfo(request, action));
    }

    private void Update(float t)
    {
        while (httpgetstringqueue.Count > 0)
        {
            HttpGetStringQueueInfo info;
            // The lock covers only the dequeue, so a slow callback never blocks a network thread
            // that is enqueueing.
            lock (httpgetstringqueue) info = httpgetstringqueue.Dequeue();
            info.action(info.html);
        }
    }

    private void GetResponseCallback(IAsyncResult asyncResult)
    {
        var info = (HttpGetStringQueueInfo)asyncResult.AsyncState;
        try
        {
            var request = info.request;
            var response = request.EndGetResponse(asyncResult);
            var responseStream = response.GetResponseStream();
            // The body is always decoded as UTF-8.
            StreamReader sr = new StreamReader(responseStream, System.Text.Encoding.UTF8);
            var str = sr.ReadToEnd();
            responseStream.Close();
            info.html = str;

            lock (httpgetstringqueue) httpgetstringqueue.Enqueue(info);
        }
        catch (Exception ex)
        {
            // On any failure the callback still fires once, with the text "Error" in place of a
            // body.
            info.html = "Error";
            lock (httpgetstringqueue) httpgetstringqueue.Enqueue(info);
            UnityEngine.Debug.Log(ex.Message);
        }
    }
}

/// <summary>
/// Carries a request, its callback and the fetched body from the network thread to the main-thread
/// queue.
/// </summary>
internal struct HttpGetStringQueueInfo
{

    public System.Net.WebRequest request;
    public System.Action<string> action;
    public string html;

    public HttpGetStringQueueInfo(System.Net.WebRequest rs, System.Action<string> a)
    {
        this.action = a;
        this.request = rs;
        this.html = string.Empty;
    }
}
