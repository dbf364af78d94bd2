// Replacement of the Spine runtime (spine-csharp 2.x): Animation and the timelines that src/Spine builds on.
using System.Collections.Generic;

namespace Spine {
	public class Animation {
		public string name;
		public float duration;
		public List<Timeline> timelines;

		public Animation (string name, List<Timeline> timelines, float duration) {
			this.name = name;
			this.timelines = timelines;
			this.duration = duration;
		}

		public string Name { get { return name; } }
		public float Duration { get { return duration; } }

		/// <summary>Poses the skeleton at time; a looping animation wraps both times into its duration.</summary>
		public void Apply (Skeleton skeleton, float lastTime, float time, bool loop, List<Event> events) {
			if (loop && duration != 0) {
				time %= duration;
				lastTime %= duration;
			}
			for (int i = 0; i < timelines.Count; i++)
				timelines[i].Apply(skeleton, lastTime, time, events, 1);
		}

		/// <summary>
		/// Index of the first key later than target, in frames of step floats each (key time first).
		/// Callers make sure target lies from the first key's time to before the last key's.
		/// </summary>
		public static int binarySearch (float[] frames, float target, int step) {
			int low = 1, high = frames.Length / step - 1;
			while (low < high) {
				int mid = (low + high) / 2;
				if (frames[mid * step] <= target) low = mid + 1;
				else high = mid;
			}
			return low * step;
		}
	}

	/// <summary>A timeline whose span after each key is linear: nothing here gives a key a curve.</summary>
	public abstract class CurveTimeline : Timeline {
		public CurveTimeline (int frameCount) {
		}

		public float GetCurvePercent (int frameIndex, float percent) {
			return percent;
		}

		public abstract void Apply (Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha);
	}

	/// <summary>Moves a bone from its setup position by keyed x, y.</summary>
	public class TranslateTimeline : CurveTimeline {
		public int boneIndex;
		public float[] frames; // time, x, y, ...

		public TranslateTimeline (int frameCount) : base(frameCount) {
			frames = new float[frameCount * 3];
		}

		public override void Apply (Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha) {
			if (time < frames[0]) return;
			Bone bone = skeleton.bones[boneIndex];
			int last = frames.Length - 3;
			float x = frames[last + 1], y = frames[last + 2];
			if (time < frames[last]) {
				int i = Animation.binarySearch(frames, time, 3);
				float percent = GetCurvePercent(i / 3 - 1, (time - frames[i - 3]) / (frames[i] - frames[i - 3]));
				x = frames[i - 2] + (frames[i + 1] - frames[i - 2]) * percent;
				y = frames[i - 1] + (frames[i + 2] - frames[i - 1]) * percent;
			}
			bone.x += (bone.data.x + x - bone.x) * alpha;
			bone.y += (bone.data.y + y - bone.y) * alpha;
		}
	}
}
