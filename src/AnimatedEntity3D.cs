/*
 * Puts a skinned model's animation player on top of a base entity: the constructor starts the Idle
 * clip, each update advances the clip by the frame's elapsed time with the entity's Y rotation and
 * position as root transform, and playAnimation switches clips.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;

namespace _3D_Platformer
{
    public class AnimatedEntity3D : Entity3D
    {

        private SkinningData skinningData;
        public AnimationPlayer AnimationPlayer;
        private string currentAnim = "Idle";

        public AnimatedEntity3D(Vector3 position, Model model, Vector3 dimensions, Game1 game)
            : base(position, model, dimensions, game)
        {
            // Look up our custom skinning information.
            skinningData = Model.Tag as SkinningData;

            if (skinningData == null)
                throw new InvalidOperationException
                    ("This model does not contain a SkinningData tag.");

            // Create an animation player, and start decoding an animation clip.
            AnimationPlayer = new AnimationPlayer(skinningData);

            AnimationClip idle = skinningData.AnimationClips["Idle"];

            AnimationPlayer.StartClip(idle);

        }

        public override void customUpdate(GameTime gameTime)
        {
            // Rotation comes first in the product, so the model turns about its own origin before
            // being moved to Position.
            AnimationPlayer.Update(gameTime.ElapsedGameTime, true, Matrix.CreateRotationY(this.rotationY) * Matrix.CreateTranslation(this.Position));
            
            

            base.customUpdate(gameTime);
        }

        protected void playAnimation(string animName,bool looping)
        {

            // currentAnim starts as Idle to match the constructor's clip, so calling this every
            // frame never restarts a clip; a repeat request returns here and leaves Looping
            // unchanged.
            if (currentAnim == animName)
                return;

            AnimationClip clip = skinningData.AnimationClips[animName];

            AnimationPlayer.StartClip(clip);
            AnimationPlayer.Looping = looping;
            currentAnim = animName;
        }
    }
}
