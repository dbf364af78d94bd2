// Replacement of the Spine runtime (spine-csharp 2.x): AnimationState plays animations on tracks.
using System.Collections.Generic;

namespace Spine {
	/// <summary>An animation playing, or queued, on a track.</summary>
	public class TrackEntry {
		public Animation animation;
		public bool loop;
		public float delay, time, lastTime = -1; // lastTime: the time last applied
		public TrackEntry next;

		public Animation Animation { get { return animation; } }
	}

	public class AnimationState {
		public delegate void EventDelegate (AnimationState state, int trackIndex, Event e);
		public event EventDelegate Event;

		SkeletonData data;
		List<TrackEntry> tracks = new List<TrackEntry>();
		float timeScale = 1;

		public AnimationState (SkeletonData data) {
			this.data = data;
		}

		public float TimeScale {
			get { return timeScale; }
			set { timeScale = value; }
		}

		/// <summary>Null for an empty track.</summary>
		public TrackEntry GetCurrent (int trackIndex) {
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public void ClearTrack (int trackIndex) {
			if (trackIndex < tracks.Count) tracks[trackIndex] = null;
		}

		/// <summary>Plays the animation on the track at once, dropping what was playing or queued there.</summary>
		public TrackEntry SetAnimation (int trackIndex, string animationName, bool loop) {
			TrackEntry entry = NewEntry(animationName, loop);
			while (tracks.Count <= trackIndex) tracks.Add(null);
			tracks[trackIndex] = entry;
			return entry;
		}

		/// <summary>
		/// Queues the animation after the track's last one, delay seconds after that one starts; a
		/// delay of 0 or less counts from its end instead. On an empty track it plays at once.
		/// </summary>
		public TrackEntry AddAnimation (int trackIndex, string animationName, bool loop, float delay) {
			TrackEntry last = GetCurrent(trackIndex);
			if (last == null) return SetAnimation(trackIndex, animationName, loop);
			while (last.next != null) last = last.next;
			TrackEntry entry = NewEntry(animationName, loop);
			entry.delay = delay <= 0 ? delay + last.animation.duration : delay;
			last.next = entry;
			return entry;
		}

		/// <summary>
		/// A name the data lacks gives a blank animation of that name: no art ships, so the data
		/// has no animations.
		/// </summary>
		TrackEntry NewEntry (string animationName, bool loop) {
			Animation animation = data.FindAnimation(animationName);
			if (animation == null) animation = new Animation(animationName, new List<Timeline>(), 0);
			TrackEntry entry = new TrackEntry();
			entry.animation = animation;
			entry.loop = loop;
			return entry;
		}

		/// <summary>
		/// Advances each track. A queued entry takes over once its delay has been applied; a
		/// finished animation that does not loop leaves its track empty.
		/// </summary>
		public void Update (float delta) {
			delta *= timeScale;
			for (int i = 0; i < tracks.Count; i++) {
				TrackEntry current = tracks[i];
				if (current == null) continue;
				current.time += delta;
				TrackEntry next = current.next;
				if (next != null) {
					if (current.lastTime >= next.delay) {
						next.time = current.lastTime - next.delay;
						tracks[i] = next;
					}
				} else if (!current.loop && current.lastTime >= current.animation.duration) {
					tracks[i] = null;
				}
			}
		}

		/// <summary>Poses the skeleton with each track's animation and raises Event for the events they fire.</summary>
		public void Apply (Skeleton skeleton) {
			List<Event> events = new List<Event>();
			for (int i = 0; i < tracks.Count; i++) {
				TrackEntry current = tracks[i];
				if (current == null) continue;
				events.Clear();
				current.animation.Apply(skeleton, current.lastTime, current.time, current.loop, events);
				current.lastTime = current.time;
				for (int n = 0; n < events.Count; n++)
					if (Event != null) Event(this, i, events[n]);
			}
		}
	}
}
