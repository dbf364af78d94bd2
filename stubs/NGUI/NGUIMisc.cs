// Replacement of NGUI: NGUITools, NGUIDebug, UICamera, UIRoot, UIAtlas.
using UnityEngine;

public static class NGUITools
{
	public static T AddMissingComponent<T>(GameObject go) where T : Component
	{
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}
}

public static class NGUIDebug
{
	public static void Log(params object[] objs)
	{
		Debug.Log(string.Join(", ", objs));
	}
}

/// <summary>
/// The camera that draws the UI and takes its input; currentCamera is the last one enabled.
/// </summary>
public class UICamera : MonoBehaviour
{
	public static Camera currentCamera;

	protected void OnEnable() { currentCamera = GetComponent<Camera>(); }

	protected void OnDisable()
	{
		if (currentCamera == GetComponent<Camera>()) currentCamera = null;
	}
}

// The top of a UI hierarchy.
public class UIRoot : MonoBehaviour
{
}

// A texture atlas of sprites; no art ships, so it holds none.
public class UIAtlas : MonoBehaviour
{
}
