/*
 * Tests the player's skinned animation. The first test drives a fresh AnimationPlayer over the
 * player model's SkinningData: Run loops, so its time wraps modulo the clip's duration, and Jump,
 * not looping, clamps at its duration and keeps its last pose. The second test runs the game in an
 * arena and checks which clip the Player's own AnimationPlayer is playing when it stands still,
 * moves the stick, and jumps.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;
using Xunit;

namespace _3D_Platformer.Tests
{
    /// <summary>
    /// The skinned player: its clips play over time, and Player picks the clip for what it does.
    /// </summary>
    public partial class GameTests
    {
        [Fact]
        public void J5j_ThePlayerModelsClipsLoopOrHoldTheirLastFrame()
        {
            SkinningData data = (SkinningData)Game1.Player.Model.Tag;
            AnimationPlayer animation = new AnimationPlayer(data);

            animation.StartClip(data.AnimationClips["Run"]);
            animation.Looping = true;
            // StartClip poses only the bones, so this zero-length Update is needed to fill the
            // skin transforms for time 0.
            animation.Update(TimeSpan.Zero, true, Matrix.Identity);
            // GetSkinTransforms returns the player's own array, which the next Update overwrites
            // in place, so it is cloned.
            Matrix[] first = (Matrix[])animation.GetSkinTransforms().Clone();
            animation.Update(TimeSpan.FromSeconds(0.1), true, Matrix.Identity);
            Assert.NotEqual(first, animation.GetSkinTransforms());
            // With the time at 0.1 s, adding a whole duration D gives (0.1 + D) mod D = 0.1 s,
            // provided the clip is longer than 0.1 s.
            animation.Update(data.AnimationClips["Run"].Duration, true, Matrix.Identity);
            Assert.Equal(TimeSpan.FromSeconds(0.1), animation.CurrentTime);

            animation.StartClip(data.AnimationClips["Jump"]);
            animation.Looping = false;
            // Without looping, any time past the end is clamped to exactly the Duration.
            animation.Update(data.AnimationClips["Jump"].Duration + TimeSpan.FromSeconds(1), true, Matrix.Identity);
            Assert.Equal(data.AnimationClips["Jump"].Duration, animation.CurrentTime);
            Matrix[] last = (Matrix[])animation.GetSkinTransforms().Clone();
            // Further time is clamped again, so the pose cannot change.
            animation.Update(TimeSpan.FromSeconds(0.5), true, Matrix.Identity);
            Assert.Equal(last, animation.GetSkinTransforms());
        }

        [Fact]
        public void J5k_ThePlayerIdlesRunsAndJumps()
        {
            SkinningData data = (SkinningData)Game1.Player.Model.Tag;
            Arena(200, () => game.factory.makeWorld_Grass_10x6(Vector3.Zero));
            f.Frames(20);
            Assert.Same(data.AnimationClips["Idle"], Game1.Player.AnimationPlayer.CurrentClip);

            f.Run(() => f.Pad.SetLeftStick(new Vector2(1, 0)));
            f.Frames(10);
            Assert.Same(data.AnimationClips["Run"], Game1.Player.AnimationPlayer.CurrentClip);
            f.Run(() => f.Pad.SetLeftStick(Vector2.Zero));

            // Velocity.Y is still positive four frames after pressing A, so the Jump clip is
            // checked mid-jump.
            f.Run(() => f.Pad.Press(Buttons.A));
            f.Frames(4);
            f.Run(() => f.Pad.Release(Buttons.A));
            Assert.True(Game1.Player.Velocity.Y > 0);
            Assert.Same(data.AnimationClips["Jump"], Game1.Player.AnimationPlayer.CurrentClip);
        }
    }
}
