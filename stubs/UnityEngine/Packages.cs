// Stand-ins for two Unity-only packages the scripts use, in the global namespace as the scripts name them:
// Spine's SkeletonAnimation and 2D Dynamic Light's DynamicLight. They record what they are told; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public Spine.AnimationState state = new Spine.AnimationState();
    public float timeScale = 1;

    public void Reset()
    {
        state = new Spine.AnimationState();
    }
}

public class DynamicLight : MonoBehaviour
{
    public float lightRadius;
    public float RangeAngle;
}

namespace Spine
{
    public class AnimationState
    {
        private readonly Dictionary<int, string> tracks = new Dictionary<int, string>();

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            tracks[trackIndex] = animationName;
        }
    }
}
