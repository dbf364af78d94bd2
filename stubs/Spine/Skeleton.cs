// Replacement of the Spine runtime (spine-csharp 2.x): skeleton data, skeletons, bones and events.
using System.Collections.Generic;

namespace Spine {
	/// <summary>The setup pose of a bone.</summary>
	public class BoneData {
		public string name;
		public float x, y, rotation, scaleX = 1, scaleY = 1;

		public BoneData (string name) {
			this.name = name;
		}
	}

	/// <summary>A bone's current pose; it starts at the setup pose.</summary>
	public class Bone {
		public BoneData data;
		public float x, y, rotation, scaleX, scaleY;

		public Bone (BoneData data) {
			this.data = data;
			x = data.x;
			y = data.y;
			rotation = data.rotation;
			scaleX = data.scaleX;
			scaleY = data.scaleY;
		}
	}

	/// <summary>What a skeleton file describes: its bones and animations.</summary>
	public class SkeletonData {
		public List<BoneData> bones = new List<BoneData>();
		public List<Animation> animations = new List<Animation>();

		/// <summary>Null when the data has no animation of that name.</summary>
		public Animation FindAnimation (string animationName) {
			foreach (Animation animation in animations)
				if (animation.name == animationName) return animation;
			return null;
		}
	}

	/// <summary>One posed instance of a SkeletonData.</summary>
	public class Skeleton {
		public SkeletonData data;
		public List<Bone> bones = new List<Bone>();

		public Skeleton (SkeletonData data) {
			this.data = data;
			foreach (BoneData boneData in data.bones)
				bones.Add(new Bone(boneData));
		}

		public SkeletonData Data { get { return data; } }
	}

	public class EventData {
		public string name;

		public EventData (string name) {
			this.name = name;
		}

		public string Name { get { return name; } }
	}

	/// <summary>An event that a timeline fired.</summary>
	public class Event {
		public EventData data;

		public Event (EventData data) {
			this.data = data;
		}

		public EventData Data { get { return data; } }
	}

	/// <summary>A texture page of an atlas, handed to a TextureLoader.</summary>
	public class AtlasPage {
	}
}
