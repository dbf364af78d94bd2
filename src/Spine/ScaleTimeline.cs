/*
 * Reads frames as time, x, y triples and blends the bone's scale by alpha toward the keyed values
 * multiplied by the bone's setup scale.
 */
using System.Collections.Generic;

namespace Spine
{
    public class ScaleTimeline : TranslateTimeline
    {
        public ScaleTimeline(int frameCount) : base(frameCount) {
		}

		public override void Apply (Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha) {
            float[] frames = this.frames;
            if (time < frames[0]) return; // Time is before first frame.

			Bone bone = skeleton.bones[boneIndex];
			// frames.Length - 3 is the last frame's time; its x and y follow it.
			if (time >= frames[frames.Length - 3]) { // Time is after last frame.
				bone.scaleX += (bone.data.scaleX * frames[frames.Length - 2] - bone.scaleX) * alpha;
				bone.scaleY += (bone.data.scaleY * frames[frames.Length - 1] - bone.scaleY) * alpha;
				return;
			}

			// Interpolate between the last frame and the current frame.
			int frameIndex = Animation.binarySearch(frames, time, 3);
			float lastFrameX = frames[frameIndex - 2];
			float lastFrameY = frames[frameIndex - 1];
			float frameTime = frames[frameIndex];
			// Same percent as rotation but with stride 3: frameIndex - 3 is the earlier key's time
			// and frameIndex - 2 and - 1 its x and y. Keyed x values of 1 and 2 at 25% give 1.25
			// times the setup scaleX.
			float percent = 1 - (time - frameTime) / (frames[frameIndex - 3] - frameTime);
			percent = GetCurvePercent(frameIndex / 3 - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

			bone.scaleX += (bone.data.scaleX * (lastFrameX + (frames[frameIndex + 1] - lastFrameX) * percent) - bone.scaleX) * alpha;
			bone.scaleY += (bone.data.scaleY * (lastFrameY + (frames[frameIndex + 2] - lastFrameY) * percent) - bone.scaleY) * alpha;
   		}
	}
}
