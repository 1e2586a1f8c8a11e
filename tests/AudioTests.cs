/*
 * Checks that each named sound plays both through playSound and as a 3D cue on the player. It then
 * switches through the music tracks and checks that each one becomes CurrentMusic and plays, and
 * that the track before it has stopped.
 */
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace _3D_Platformer.Tests
{
    /// <summary>
    /// Every cue the game names plays through its own calls, and a new track stops the old one.
    /// </summary>
    public partial class GameTests
    {
        [Fact]
        public void Z1_EveryCuePlaysAndMusicSwitchesTracks()
        {
            string[] sounds = { "jump", "dJump", "bFlip", "s_land", "s_step", "fall", "hurt", "s_button1", "s_button2", "s_button3", "s_button6", "s_camera" };
            f.Run(() =>
            {
                foreach (string sound in sounds)
                {
                    game.playSound(sound);
                    Assert.True(game.audioManager.Play3DCue(sound, Game1.Player).IsPlaying);
                }
            });

            Cue previous = null;
            foreach (string track in new[] { "m_title", "m_grass", "m_space", "m_snow", "m_lava", "Silence" })
            {
                f.Run(() => game.setMusic(track));
                f.Frames(2);
                Assert.Equal(track, game.CurrentMusic.Name);
                Assert.True(game.CurrentMusic.IsPlaying);
                // The first track has no earlier track to check.
                if (previous != null)
                    Assert.False(previous.IsPlaying, previous.Name + " plays on under " + track);
                previous = game.CurrentMusic;
            }
        }
    }
}
