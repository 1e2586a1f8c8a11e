// Stand-in for the skinned-model library the game was written against: the data that the
// content pipeline (stubs/Pipeline/SkinnedModelProcessor.cs) stores in a skinned Model's Tag.
// MonoGame's ReflectiveReader reads these classes back: [ContentSerializer] private-set
// properties and parameterless constructors.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace SkinnedModel
{
    /// <summary>
    /// Skeleton and animations of a skinned model. Bones are in the order the skin's blend
    /// indices use, each parent before its children.
    /// </summary>
    public class SkinningData
    {
        public SkinningData(Dictionary<string, AnimationClip> animationClips, List<Matrix> bindPose,
            List<Matrix> inverseBindPose, List<int> skeletonHierarchy)
        {
            AnimationClips = animationClips;
            BindPose = bindPose;
            InverseBindPose = inverseBindPose;
            SkeletonHierarchy = skeletonHierarchy;
        }

        private SkinningData()
        {
        }

        [ContentSerializer]
        public Dictionary<string, AnimationClip> AnimationClips { get; private set; }

        /// <summary>Each bone's transform relative to its parent at rest.</summary>
        [ContentSerializer]
        public List<Matrix> BindPose { get; private set; }

        /// <summary>Inverse of each bone's rest transform in mesh space.</summary>
        [ContentSerializer]
        public List<Matrix> InverseBindPose { get; private set; }

        /// <summary>Index of each bone's parent; -1 for the root.</summary>
        [ContentSerializer]
        public List<int> SkeletonHierarchy { get; private set; }
    }

    /// <summary>
    /// One animation: keyframes of any bones, sorted by time.
    /// </summary>
    public class AnimationClip
    {
        public AnimationClip(TimeSpan duration, List<Keyframe> keyframes)
        {
            Duration = duration;
            Keyframes = keyframes;
        }

        private AnimationClip()
        {
        }

        [ContentSerializer]
        public TimeSpan Duration { get; private set; }

        [ContentSerializer]
        public List<Keyframe> Keyframes { get; private set; }
    }

    /// <summary>
    /// A bone's transform relative to its parent at a point of a clip.
    /// </summary>
    public class Keyframe
    {
        public Keyframe(int bone, TimeSpan time, Matrix transform)
        {
            Bone = bone;
            Time = time;
            Transform = transform;
        }

        private Keyframe()
        {
        }

        [ContentSerializer]
        public int Bone { get; private set; }

        [ContentSerializer]
        public TimeSpan Time { get; private set; }

        [ContentSerializer]
        public Matrix Transform { get; private set; }
    }
}
