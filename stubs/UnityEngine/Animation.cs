// Stand-in for Unity's Animator and legacy Animation: nothing moves; Play records the state by name,
// the clip's time runs in scaled time, and its events are sent to the object (SendMessage) as it passes them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    [Serializable]
    public class AnimationClip
    {
        public string name;
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        /// <summary>
        /// This stub matches the exact stored name only, and a layer never played gives false for
        /// every name; Unity's IsName also accepts the full layer-qualified path and reports the
        /// layer's default state.
        /// </summary>
        public bool IsName(string name) { return state == name; }
    }

    // One clip playing on one layer.
    internal class ClipPlayer
    {
        private readonly AnimationClip[] clips;
        internal string state;
        private float time;

        internal ClipPlayer(AnimationClip[] clips) { this.clips = clips; }

        internal AnimationClip Clip(string name) { return Array.Find(clips, c => c.name == name); }

        internal void Play(string name, float normalizedTime)
        {
            state = name;
            AnimationClip clip = Clip(name);
            time = clip == null ? 0 : normalizedTime * clip.length;
        }

        internal void Tick(float delta, GameObject target)
        {
            AnimationClip clip = Clip(state);
            if (clip == null)
            {
                return;
            }
            float before = time;
            time += delta;
            foreach (AnimationEvent e in clip.events)
            {
                if (e.time > before && e.time <= time && target.activeInHierarchy)
                {
                    target.SendMessage(e.functionName);
                }
            }
        }
    }

    public class Animator : Behaviour, IAnimated
    {
        public AnimationClip[] clips = new AnimationClip[0];
        [NonSerialized] private Dictionary<int, ClipPlayer> layers = new Dictionary<int, ClipPlayer>();

        public void Play(string stateName) { Play(stateName, 0, 0); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0); }

        /// <summary>
        /// Negative layers fall back to layer 0 here, and an omitted normalizedTime restarts at 0;
        /// in Unity, layer -1 plays the first state of that name, and the default normalizedTime
        /// leaves a state that is already playing running.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            ClipPlayer player;
            if (!layers.TryGetValue(Math.Max(layer, 0), out player))
            {
                layers[Math.Max(layer, 0)] = player = new ClipPlayer(clips);
            }
            player.Play(stateName, normalizedTime);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            ClipPlayer player;
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.state = layers.TryGetValue(layer, out player) ? player.state : null;
            return info;
        }

        void IAnimated.Tick(float delta)
        {
            foreach (ClipPlayer player in new List<ClipPlayer>(layers.Values))
            {
                player.Tick(delta, gameObject);
            }
        }
    }

    public class Animation : Behaviour, IAnimated
    {
        public AnimationClip[] clips = new AnimationClip[0];
        [NonSerialized] private ClipPlayer player;

        public bool Play() { return clips.Length > 0 && Play(clips[0].name); }

        public bool Play(string animation)
        {
            if (player == null)
            {
                player = new ClipPlayer(clips);
            }
            if (player.Clip(animation) == null)
            {
                return false;
            }
            player.Play(animation, 0);
            return true;
        }

        void IAnimated.Tick(float delta)
        {
            if (player != null)
            {
                player.Tick(delta, gameObject);
            }
        }
    }
}
