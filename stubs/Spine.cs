// Plain stand-in for the Spine animation runtime: a SkeletonAnimation whose AnimationState keeps,
// per track, the current animation and the ones queued behind it. There is no skeleton art, so
// nothing advances the queue; the host reads the state back.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public string animationName;
        public bool loop;
        public override string ToString() => animationName + (loop ? " (loop)" : "");
    }

    public class AnimationState
    {
        public readonly SortedDictionary<int, List<TrackEntry>> tracks = new SortedDictionary<int, List<TrackEntry>>();

        List<TrackEntry> Track(int index) => tracks.TryGetValue(index, out var t) ? t : tracks[index] = new List<TrackEntry>();

        // Makes it the track's current entry and drops what was queued.
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry { animationName = animationName, loop = loop };
            var track = Track(trackIndex);
            track.Clear();
            track.Add(entry);
            return entry;
        }

        // Queues it behind the track's entries; on an empty track it plays at once.
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var entry = new TrackEntry { animationName = animationName, loop = loop };
            Track(trackIndex).Add(entry);
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) => tracks.TryGetValue(trackIndex, out var t) && t.Count > 0 ? t[0] : null;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public AnimationState state { get; private set; } = new AnimationState();
        internal override void Cloned()
        {
            base.Cloned();
            state = new AnimationState();
        }
    }
}

namespace Spine.Unity.AttachmentTools
{
    // The runtime's tools for skins and attachments: the game imports the namespace but calls none.
    public static class AttachmentTools { }
}
