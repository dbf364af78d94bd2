/*
 * Holds plain data for a socket client and a message from it, and defines a MonoBehaviour adapter.
 * The adapter forwards Unity's physics, frame, trigger and visibility callbacks to delegates that
 * callers can assign. It can also run a delayed callback through a coroutine.
 */
using System;
using System.Collections;

public class ClientInfo
{
    public byte[] buffer;
    public System.Net.EndPoint Id { get; set; }
    public IntPtr handle { get; set; }
    /// <summary>
    /// Name is rebuilt on each read from Id and handle, joined by a '#'.
    /// </summary>
    public string Name { get { return String.Format("{0}#{1}", Id, handle); } }
    public bool IsHandShaked { get; set; }
}

public class SocketMessage
{
    public bool isLoginMessage { get; set; }
    public ClientInfo Client { get; set; }
    public string Message { get; set; }
    public DateTime Time { get; set; }
}

public class MonoComponent:BaseMono
{
    /// <summary>
    /// Each of these delegates is optional; a null delegate means nobody is listening, and the base
    /// callback still runs first.
    /// </summary>
    public System.Action<float> OnFixedUpdate;
    public System.Action<float> OnUpdate;
    public System.Action<UnityEngine.Collider2D> TriigerEnter2D;
    public System.Action BecameInvisble;
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (OnFixedUpdate != null)
        {
            OnFixedUpdate(UnityEngine.Time.fixedDeltaTime);
        }
    }
    public override void Update()
    {
        base.Update();
        if (OnUpdate != null)
        {
            // OnUpdate receives realtimeSinceStartup, the seconds since startup, not a per-frame
            // delta, whereas OnFixedUpdate receives fixedDeltaTime.
            OnUpdate(UnityEngine.Time.realtimeSinceStartup);
        }
    }
    public override void OnTriggerEnter2D(UnityEngine.Collider2D c)
    {
        base.OnTriggerEnter2D(c);
        if (TriigerEnter2D != null)
        {
            TriigerEnter2D(c);
        }
    }
    public override void OnBecameInvisible(){
        base.OnBecameInvisible();
        if (BecameInvisble != null) {
            BecameInvisble();
        }
    }
    public void StartCoroutine(float time, Action<Object> method)
    {
        // This overload passes null as the parameter that the callback receives.
        StartCoroutine(WaitForSecondsCoroutineParam(time, method, null));
    }
    public void StartCoroutine(float time, Action<Object> method, object param)
    {
        StartCoroutine(WaitForSecondsCoroutineParam(time, method, param));
    }
    IEnumerator WaitForSecondsCoroutineParam(float time, Action<Object> method, object param)
    {
        // A zero delay still defers the call to the end of the current frame instead of running it
        // immediately; any other delay waits that many scaled seconds, and then method receives
        // param.
        if (time == 0)
        {
            yield return new UnityEngine.WaitForEndOfFrame();
        }
        else
        {
            yield return new UnityEngine.WaitForSeconds(time);
        }
        method(param);
    }

}
