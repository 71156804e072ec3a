// Stand-in for the Spine runtime's Spine / Spine.Unity (not the real runtime): every animation lasts AnimationEnd (1 s) of game time.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Spine
{
    public delegate void TrackEntryDelegate(Spine.Unity.SpineTrackEntry trackEntry);

    public class AnimationState
    {
        readonly Dictionary<int, Spine.Unity.SpineTrackEntry> tracks = new Dictionary<int, Spine.Unity.SpineTrackEntry>();
        public event TrackEntryDelegate Complete;

        public Spine.Unity.SpineTrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
            => tracks[trackIndex] = new Spine.Unity.SpineTrackEntry { TrackIndex = trackIndex, Animation = animationName, Loop = loop };

        public Spine.Unity.SpineTrackEntry GetCurrent(int trackIndex) => tracks.TryGetValue(trackIndex, out var e) ? e : null;

        public void ClearTracks() => tracks.Clear();

        // A cycle's end raises Complete: once for a non-looping entry, at every cycle for a looping one.
        public void Update(float delta)
        {
            foreach (var e in tracks.Values.ToList())
            {
                if (!e.Loop && e.cycles > 0) continue;
                e.TrackTime += delta;
                while (GetCurrent(e.TrackIndex) == e && e.TrackTime >= e.AnimationEnd * (e.cycles + 1) - 1e-4f)
                {
                    e.cycles++;
                    Complete?.Invoke(e);
                    if (!e.Loop) break;
                }
            }
        }
    }
}

namespace Spine.Unity
{
    public class SpineTrackEntry
    {
        public int TrackIndex;
        public string Animation;
        public bool Loop;
        public float TrackTime, AnimationEnd = 1f;
        internal int cycles;
    }

    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state = new Spine.AnimationState();
        public float timeScale = 1f;
        public Spine.AnimationState AnimationState => state;

        public void ClearState() => state.ClearTracks();

        void Update() => state.Update(Time.deltaTime * timeScale);
    }
}
