// Replacement of NGUI: EventDelegate, a call to a method of a MonoBehaviour named by methodName, or to a callback.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	// Setting the target or method replaces any callback the delegate was made with.
	public MonoBehaviour target { get { return mTarget; } set { mTarget = value; mCallback = null; } }

	public string methodName { get { return mMethodName; } set { mMethodName = value; mCallback = null; } }

	/// <summary>
	/// Calls the callback or the target's parameterless method of that name; false when there is none.
	/// </summary>
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName,
			BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		// A delegate rather than Invoke, so an exception in the method comes out as itself.
		Callback call = m == null ? null : (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, m, false);
		if (call == null)
		{
			Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method void " + mMethodName + "()");
			return false;
		}
		call();
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		// A call may change the list (a button rewired by its own click), so run over a copy.
		foreach (EventDelegate d in list.ToArray())
			if (d != null) d.Execute();
	}
}
