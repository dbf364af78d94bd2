/*
 * Static cache of the clips under Resources/Sounds, keyed by clip name and filled on first lookup;
 * both lookups return null for unknown names.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundsManager {
	private static Dictionary<string,AudioClip> soundsDic = new Dictionary<string, AudioClip>();

	public static void LoadSounds()
	{
		if(soundsDic.Count == 0)
		{
			Object[] sounds = Resources.LoadAll("Sounds/");
			foreach(AudioClip sound in sounds)
			{
				// Add throws if two loaded clips share a name.
				soundsDic.Add(sound.name,sound);
			}
		}
	}

	public static AudioClip getByName(SoundsEnum sounds){
		if (soundsDic.Count == 0) {
			LoadSounds();
		}
		AudioClip result;
		// The enum member's name is the key, so it must match a clip name exactly.
		if (soundsDic.TryGetValue (sounds.ToString(), out result)) {
			return result;
		}
		return null;
	}
	

	public static AudioClip getByName(string sounds){
		if(soundsDic.Count==0)
		{
			LoadSounds();
		}
		AudioClip result;
		if(soundsDic.TryGetValue(sounds,out result)  )
		{
			return result;
		}
		return null;
	}
}
