/*
 * Holds rotation keys for one bone as time/angle pairs and blends the bone's rotation by alpha
 * toward the keyed angle added to its setup rotation. Differences are wrapped into -180..180 so
 * the bone turns the short way.
 */
using System.Collections.Generic;

namespace Spine {
	public class RotateTimeline : CurveTimeline {
		protected const int PREV_FRAME_TIME = -2;
		protected const int FRAME_VALUE = 1;

		internal int boneIndex;
		internal float[] frames; // time, angle, ...

		public RotateTimeline(int frameCount) : base(frameCount) {
			// Frame i occupies indices 2i (time) and 2i+1 (angle).
			frames = new float[frameCount << 1];
		}

		public int BoneIndex {
			get { return boneIndex; }
			set { boneIndex = value; }
		}

		public float[] Frames {
			get { return frames; }
			set { frames = value; }
		}

		/** Sets the time and value of the specified keyframe. */
		public void SetFrame (int frameIndex, float time, float angle) {
			frameIndex <<= 1;
			frames[frameIndex] = time;
			frames[frameIndex + 1] = angle;
        }

        public override void Apply(Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha) {
			float[] frames = this.frames;
            if (time < frames[0])
            {
                return; // Time is before first frame.
            }
            Bone bone = skeleton.bones[boneIndex];

			// frames.Length - 2 is the last frame's time.
			if (time >= frames[frames.Length - FRAME_VALUE - 1]) { // Time is after last frame.
				float amount = bone.data.rotation + frames[frames.Length - 1] - bone.rotation;
				while (amount > 180) amount -= 360;
				while (amount < -180) amount += 360;
				bone.rotation += amount * alpha;
				return;
			}

			// Interpolate between the last frame and the current frame.
			int frameIndex = Animation.binarySearch(frames, time, 2);
			float lastFrameValue = frames[frameIndex - 1];
			float frameTime = frames[frameIndex];
			// frameIndex points at the later key's time, frameIndex - 2 at the earlier one's. With
			// keys at 1.0 and 2.0 and time 1.25: 1 - (1.25 - 2)/(1 - 2) = 0.25.
			float percent = 1 - (time - frameTime) / (frames[frameIndex + PREV_FRAME_TIME] - frameTime);
			// (frameIndex >> 1) - 1 is the earlier key's number; its curve reshapes the clamped
			// linear percent.
			percent = GetCurvePercent((frameIndex >> 1) - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

			// Keys 170 and -170 give -340, wrapped to 20, so interpolation crosses 180 instead of
			// sweeping back through 0.
			float amount2 = frames[frameIndex + FRAME_VALUE] - lastFrameValue;
			while (amount2 > 180) amount2 -= 360;
			while (amount2 < -180) amount2 += 360;
			amount2 = bone.data.rotation + (lastFrameValue + amount2 * percent) - bone.rotation;
			while (amount2 > 180) amount2 -= 360;
			while (amount2 < -180) amount2 += 360;
			bone.rotation += amount2 * alpha;
		}
	}
}
