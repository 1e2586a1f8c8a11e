// Stand-in for the content processor of the skinned-model library the game was written against:
// a ModelProcessor that also stores the skeleton and its animation clips as SkinningData in the
// model's Tag, and gives the model SkinnedEffect.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using SkinnedModel;

namespace Pipeline
{
    [ContentProcessor(DisplayName = "Skinned Model")]
    public class SkinnedModelProcessor : ModelProcessor
    {
        /// <summary>The most bones the game's skinning effect takes.</summary>
        public const int MaxBones = 59;

        public SkinnedModelProcessor()
        {
            DefaultEffect = MaterialProcessorDefaultEffect.SkinnedEffect;
        }

        [DefaultValue(MaterialProcessorDefaultEffect.SkinnedEffect)]
        public override MaterialProcessorDefaultEffect DefaultEffect
        {
            get { return base.DefaultEffect; }
            set { base.DefaultEffect = value; }
        }

        public override ModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            BoneContent skeleton = MeshHelper.FindSkeleton(input);
            if (skeleton == null)
                throw new InvalidContentException("The model has no skeleton.", input.Identity);

            IList<BoneContent> bones = MeshHelper.FlattenSkeleton(skeleton);
            if (bones.Count > MaxBones)
                throw new InvalidContentException(string.Format(
                    "The skeleton has {0} bones; at most {1} are allowed.", bones.Count, MaxBones), input.Identity);

            // Whatever lies above the skeleton goes into the root bone, so the player's root
            // transform alone places the model.
            Matrix aboveRoot = skeleton.Parent == null ? Matrix.Identity : skeleton.Parent.AbsoluteTransform;

            List<Matrix> bindPose = new List<Matrix>();
            List<Matrix> inverseBindPose = new List<Matrix>();
            List<int> hierarchy = new List<int>();
            Dictionary<string, int> boneIndices = new Dictionary<string, int>();
            foreach (BoneContent bone in bones)
            {
                boneIndices[bone.Name] = bindPose.Count;
                bindPose.Add(bindPose.Count == 0 ? bone.Transform * aboveRoot : bone.Transform);
                inverseBindPose.Add(Matrix.Invert(bone.AbsoluteTransform));
                hierarchy.Add(bones.IndexOf(bone.Parent as BoneContent));
            }

            Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
            foreach (KeyValuePair<string, AnimationContent> animation in skeleton.Animations)
                clips[animation.Key] = ProcessAnimation(animation.Value, boneIndices, aboveRoot);

            ModelContent model = base.Process(input, context);
            model.Tag = new SkinningData(clips, bindPose, inverseBindPose, hierarchy);
            return model;
        }

        /// <summary>
        /// One clip from an imported animation: its channels' keyframes (bone transforms relative
        /// to the parent), sorted by time. Channels of nodes outside the skeleton are left out.
        /// </summary>
        private static AnimationClip ProcessAnimation(AnimationContent animation, Dictionary<string, int> boneIndices, Matrix aboveRoot)
        {
            List<Keyframe> keyframes = new List<Keyframe>();
            TimeSpan duration = animation.Duration;
            foreach (KeyValuePair<string, AnimationChannel> channel in animation.Channels)
            {
                int bone;
                if (!boneIndices.TryGetValue(channel.Key, out bone))
                    continue;

                foreach (AnimationKeyframe key in channel.Value)
                {
                    keyframes.Add(new Keyframe(bone, key.Time, bone == 0 ? key.Transform * aboveRoot : key.Transform));
                    if (key.Time > duration)
                        duration = key.Time;
                }
            }

            keyframes.Sort((a, b) => a.Time.CompareTo(b.Time));
            return new AnimationClip(duration, keyframes);
        }
    }
}
