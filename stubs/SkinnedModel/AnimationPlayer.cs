// Stand-in for the skinned-model library the game was written against: plays one clip of a
// SkinningData and gives the bone matrices a skinning effect needs.
using System;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    public class AnimationPlayer
    {
        private SkinningData skinningData;
        private Matrix[] boneTransforms;
        private Matrix[] worldTransforms;
        private Matrix[] skinTransforms;
        private Keyframe[] previousKeys;
        private Keyframe[] nextKeys;

        /// <summary>
        /// Whether the clip starts over after its end; otherwise it holds its last frame.
        /// StartClip leaves it as it is.
        /// </summary>
        public bool Looping = true;

        public AnimationPlayer(SkinningData skinningData)
        {
            if (skinningData == null)
                throw new ArgumentNullException("skinningData");

            this.skinningData = skinningData;
            int count = skinningData.BindPose.Count;
            boneTransforms = new Matrix[count];
            worldTransforms = new Matrix[count];
            skinTransforms = new Matrix[count];
            previousKeys = new Keyframe[count];
            nextKeys = new Keyframe[count];
            skinningData.BindPose.CopyTo(boneTransforms);
            for (int bone = 0; bone < count; bone++)
                skinTransforms[bone] = Matrix.Identity;
        }

        public AnimationClip CurrentClip { get; private set; }

        public TimeSpan CurrentTime { get; private set; }

        /// <summary>
        /// Plays the clip from its start.
        /// </summary>
        public void StartClip(AnimationClip clip)
        {
            if (clip == null)
                throw new ArgumentNullException("clip");

            CurrentClip = clip;
            CurrentTime = TimeSpan.Zero;
            UpdateBoneTransforms();
        }

        /// <summary>
        /// Moves the clip to the given time (or on by it) and poses the skeleton, placed by
        /// rootTransform.
        /// </summary>
        public void Update(TimeSpan time, bool relativeToCurrentTime, Matrix rootTransform)
        {
            if (CurrentClip == null)
                throw new InvalidOperationException("StartClip must be called before Update.");

            if (relativeToCurrentTime)
                time += CurrentTime;

            TimeSpan duration = CurrentClip.Duration;
            if (time < TimeSpan.Zero)
                time = TimeSpan.Zero;
            if (time >= duration)
            {
                if (Looping && duration > TimeSpan.Zero)
                    time = TimeSpan.FromTicks(time.Ticks % duration.Ticks);
                else
                    time = duration;
            }
            CurrentTime = time;

            UpdateBoneTransforms();

            // Parents come before their children, so each parent's world transform is ready.
            worldTransforms[0] = boneTransforms[0] * rootTransform;
            for (int bone = 1; bone < worldTransforms.Length; bone++)
            {
                int parent = skinningData.SkeletonHierarchy[bone];
                worldTransforms[bone] = boneTransforms[bone] * worldTransforms[parent];
            }

            for (int bone = 0; bone < skinTransforms.Length; bone++)
                skinTransforms[bone] = skinningData.InverseBindPose[bone] * worldTransforms[bone];
        }

        /// <summary>
        /// Bone matrices for the skinning effect (mesh space to world).
        /// </summary>
        public Matrix[] GetSkinTransforms()
        {
            return skinTransforms;
        }

        /// <summary>
        /// Bind pose, with each keyed bone set from its keys around the current time (linear
        /// between two keys, as the clips key translation and scale).
        /// </summary>
        private void UpdateBoneTransforms()
        {
            Array.Clear(previousKeys, 0, previousKeys.Length);
            Array.Clear(nextKeys, 0, nextKeys.Length);
            foreach (Keyframe keyframe in CurrentClip.Keyframes)
            {
                if (keyframe.Time <= CurrentTime)
                    previousKeys[keyframe.Bone] = keyframe;
                else if (nextKeys[keyframe.Bone] == null)
                    nextKeys[keyframe.Bone] = keyframe;
            }

            skinningData.BindPose.CopyTo(boneTransforms);
            for (int bone = 0; bone < boneTransforms.Length; bone++)
            {
                Keyframe previous = previousKeys[bone];
                Keyframe next = nextKeys[bone];
                if (previous == null)
                    previous = next;
                if (previous == null)
                    continue;

                if (next == null || next == previous)
                {
                    boneTransforms[bone] = previous.Transform;
                }
                else
                {
                    float amount = (float)((CurrentTime - previous.Time).TotalSeconds / (next.Time - previous.Time).TotalSeconds);
                    boneTransforms[bone] = Matrix.Lerp(previous.Transform, next.Transform, amount);
                }
            }
        }
    }
}
