using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads every prefab under Resources/Effects into a static dictionary keyed by object name and
/// instantiates copies by EffectEnum name. The cache fills lazily on the first initPref call, and
/// each later call reuses it.
/// </summary>
public class EffectManager {
	
	public EffectManager()
	{
	}
	
	private static Dictionary<string, GameObject> effectDic = new Dictionary<string, GameObject>();
	
	/// <summary>
	/// 获取 预设
	/// </summary>
	public static void LoadEffects()
	{
		// The cache fills only while it is empty, so calling this again after a load does nothing.
		if(effectDic.Count==0)
		{
			UnityEngine.Object[] objects = Resources.LoadAll("Effects/");
			foreach(GameObject go in objects)
			{
				// Prefab names must be unique, because Add throws on a duplicate key.
				effectDic.Add(go.name, go);
			}
		}
	}
	
	/// <summary>
	/// 初始化预设 并返回该对象 
	/// </summary>
	public static GameObject initPref(EffectEnum effect, Vector3 pos)
	{
		if(effectDic.Count==0)
		{
			LoadEffects();
		}
		GameObject go = null;
		// The enum name must match the prefab name exactly.
		if(effectDic.TryGetValue(effect.ToString(), out go))
		{
            go = UnityEngine.Object.Instantiate(go, pos, go.transform.rotation) as GameObject;
		}
		// Returns null when no prefab has that name.
		return go;
	}
	
	/// <summary>
	/// 初始化预设 并返回该对象 
	/// </summary>
	public static GameObject initPref(EffectEnum effect, Vector3 pos, Quaternion quat, int orderinLayer)
	{
		if(effectDic.Count==0)
		{
			LoadEffects();
		}
		GameObject go = null;
		if(effectDic.TryGetValue(effect.ToString(), out go))
		{
            go = UnityEngine.Object.Instantiate(go, pos, quat) as GameObject;
		}
		if(go != null)
		{
			// Sets only the first ParticleSystemRenderer found in the children, so the effect
			// sorts at orderinLayer.
			ParticleSystemRenderer psr = go.GetComponentInChildren<ParticleSystemRenderer>();
			if(psr != null)
				psr.sortingOrder = orderinLayer;
		}
		return go;
	}
}
