// Replacement of spine-unity 2.x: the skeleton components and assets, in the global namespace.
using UnityEngine;

/// <summary>
/// Stands for a skeleton's exported data. No art ships, so each asset gives one blank
/// SkeletonData: no bones, no animations. (A ScriptableObject in Unity; the engine stand-in has none.)
/// </summary>
public class SkeletonDataAsset : Object {
	Spine.SkeletonData skeletonData;

	public Spine.SkeletonData GetSkeletonData () {
		if (skeletonData == null) skeletonData = new Spine.SkeletonData();
		return skeletonData;
	}
}

public class AtlasAsset : Object {
}

/// <summary>Names atlas regions to show in slots; the skeletons here have no slots to fill.</summary>
public class AtlasRegionAttacher : MonoBehaviour {
	[System.Serializable]
	public class SlotRegionPair {
		public string slot;
		public string region;
	}

	public AtlasAsset atlasAsset;
	public SlotRegionPair[] attachments = new SlotRegionPair[0];
}

/// <summary>Holds a skeleton made from skeletonDataAsset; Reset (run on Awake) makes it anew.</summary>
public class SkeletonRenderer : MonoBehaviour {
	public SkeletonDataAsset skeletonDataAsset;
	public string initialSkinName;
	public Spine.Skeleton skeleton;

	/// <summary>Without a skeletonDataAsset there is no skeleton.</summary>
	public virtual void Reset () {
		skeleton = skeletonDataAsset == null ? null : new Spine.Skeleton(skeletonDataAsset.GetSkeletonData());
	}

	public virtual void Awake () {
		Reset();
	}
}

/// <summary>A skeleton with an AnimationState that it steps and applies every frame.</summary>
public class SkeletonAnimation : SkeletonRenderer {
	public float timeScale = 1;
	public bool loop;
	public Spine.AnimationState state;
	[SerializeField] string animationName;

	/// <summary>The animation on track 0; setting one plays it there (looping as loop says) and keeps it for Reset.</summary>
	public string AnimationName {
		get {
			Spine.TrackEntry entry = state == null ? null : state.GetCurrent(0);
			return entry == null ? null : entry.animation.name;
		}
		set {
			animationName = value;
			if (state == null) return;
			if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
			else state.SetAnimation(0, value, loop);
		}
	}

	/// <summary>Makes the skeleton and a new state (dropping its Event handlers), playing AnimationName.</summary>
	public override void Reset () {
		base.Reset();
		state = skeleton == null ? null : new Spine.AnimationState(skeleton.data);
		if (state != null && !string.IsNullOrEmpty(animationName)) state.SetAnimation(0, animationName, loop);
	}

	public virtual void Update () {
		if (state == null) return;
		state.Update(Time.deltaTime * timeScale);
		state.Apply(skeleton);
	}
}
