/*
 * Walks the shared game from launch through the title into level select and checks the choices
 * offered there. The tests depend on running in name order: J1 checks the game as the fixture left
 * it after one frame, and J2 leaves the title. Later tests call GoTo to reach level select, then
 * set the selector's column and row directly. Trial mode is read and set through Guide; J3b
 * restores it in a finally block, so a failure cannot leave later tests outside the trial.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace _3D_Platformer.Tests
{
    /// <summary>
    /// Jobs 1 to 4: start, title, level select and the trial.
    /// </summary>
    public partial class GameTests
    {
        [Fact]
        public void J1_StartOpensTheFullScreenTitleWithItsMusic()
        {
            // Each value is read through Run, so the graphics device is touched only on the thread
            // that owns it.
            Assert.Equal(1280, f.Run(() => game.GraphicsDevice.PresentationParameters.BackBufferWidth));
            Assert.Equal(720, f.Run(() => game.GraphicsDevice.PresentationParameters.BackBufferHeight));
            Assert.True(f.Run(() => game.GraphicsDevice.PresentationParameters.IsFullScreen));
            // The music can start a few frames after launch, so the test waits up to 60 frames for
            // the title track to be set and playing.
            Assert.True(f.FramesUntil(() => game.CurrentMusic != null && game.CurrentMusic.Name == "m_title" && game.CurrentMusic.IsPlaying, 60));
            Assert.Equal(GameState.Title, game.GameState);
        }

        [Fact]
        public void J2_StartOnThePadLoadsTheSaveAndGoesToLevelSelect()
        {
            // The splash and its fade take about three seconds before Start is read.
            f.Frames(200);
            // A Start tap on the pad must finish the title, make player One the controlling player
            // and reach level select.
            f.Tap(Buttons.Start);
            Assert.True(f.FramesUntil(() => game.GameState == GameState.LevelSelect && !game.Fading));
            Assert.True(game.TitleScreen.allDone);
            Assert.Equal(PlayerIndex.One, Game1.controllingPlayer);
        }

        [Fact]
        public void J3a_TheStickMovesTheSelectorAndTheExitEntryQuits()
        {
            f.GoTo(GameState.LevelSelect);
            // Setting the row and column directly makes the stick moves count from the first
            // entry.
            f.Run(() => { game.LSelectScreen.row = 0; game.LSelectScreen.column = 0; });

            // A right push held for three frames and then released for two moves the row from 0 to
            // 1.
            f.Run(() => f.Pad.SetLeftStick(new Vector2(1, 0)));
            f.Frames(3);
            f.Run(() => f.Pad.SetLeftStick(Vector2.Zero));
            f.Frames(2);
            Assert.Equal(1, game.LSelectScreen.row);

            // Down from the last world leads to the exit entry, where A quits.
            for (int i = 0; i < 4; i++)
            {
                // Each pass is one down step, pushed and released like the right push; four passes
                // are expected to land on column 5, the exit entry.
                f.Run(() => f.Pad.SetLeftStick(new Vector2(0, -1)));
                f.Frames(3);
                f.Run(() => f.Pad.SetLeftStick(Vector2.Zero));
                f.Frames(2);
            }
            Assert.Equal(5, game.LSelectScreen.column);
            // The fixture counts each exit request and cancels it, so the test compares the count
            // before and after A instead of seeing the game close.
            int exits = f.ExitRequests;
            f.Tap(Buttons.A);
            Assert.Equal(exits + 1, f.ExitRequests);
        }

        [Fact]
        public void J3b_ALockedStageIsRefusedAndAnOpenOneIsPlayed()
        {
            f.GoTo(GameState.LevelSelect);
            f.Run(() =>
            {
                // Leaving trial mode tests the lock rule on its own; world 1, stage 3 is expected
                // to be locked, with status 0.
                Guide.IsTrialMode = false;
                game.LSelectScreen.column = 1;
                game.LSelectScreen.row = 3;
            });
            try
            {
                // A on a locked stage must change nothing: no fade starts and the state stays on
                // level select.
                f.Tap(Buttons.A);
                Assert.Equal(0, game.levelStatus[1, 3]);
                Assert.False(game.Fading);
                Assert.Equal(GameState.LevelSelect, game.GameState);

                // Column 1, row 0 is expected to be open, and A must load it as a Level2_1.
                f.Run(() => game.LSelectScreen.row = 0);
                f.Tap(Buttons.A);
                Assert.True(f.FramesUntil(() => game.GameState == GameState.Loading));
                Assert.IsType<Level2_1>(game.CurrentLevel);
                Assert.True(f.FramesUntil(() => game.GameState == GameState.Playing && !game.Fading));
            }
            finally
            {
                // Restored whether or not the asserts pass, since J4 asserts that the game is in
                // trial mode.
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void J4_TheTrialRefusesLaterStagesAndOffersThePurchase()
        {
            f.GoTo(GameState.LevelSelect);
            // Trial mode is expected here because J3b restored it.
            Assert.True(Guide.IsTrialMode);
            f.Run(() =>
            {
                // Clearing the recorded offer lets the test check each tap on its own.
                Guide.MarketplaceOfferedTo = null;
                game.LSelectScreen.column = 0;
                game.LSelectScreen.row = 1;
                // A best time of 30000 on stage 0 opens stage 1 after the refresh, so a refusal of
                // stage 1 comes from the trial and not from a lock.
                game.bestTimes[0, 0] = 30000;
                game.refreshLevelStatus();
            });
            f.Tap(Buttons.A);
            // A is expected to offer the purchase to player One instead of starting the stage,
            // with no fade, and the trial stays on.
            Assert.Equal(PlayerIndex.One, Guide.MarketplaceOfferedTo);
            Assert.False(game.Fading);
            Assert.Equal(GameState.LevelSelect, game.GameState);
            Assert.True(Guide.IsTrialMode);

            f.Run(() => { Guide.MarketplaceOfferedTo = null; game.LSelectScreen.row = 0; });
            // X on an open stage must also offer the purchase.
            f.Tap(Buttons.X);
            Assert.Equal(PlayerIndex.One, Guide.MarketplaceOfferedTo);
            // Clears the time again, so stage 0 of world 0 counts as unplayed for later tests.
            f.Run(() => game.bestTimes[0, 0] = 0);
        }

        [Fact]
        public void J3c_MedalsFollowTheBestGoldAndSilverTimes()
        {
            // World 3 is set up so that each of its five stages should show a different status.
            f.Run(() =>
            {
                // Gold, silver, slower than silver, then never played.
                float[] times = { 30000, 60000, 90000, 0, 0 };
                for (int stage = 0; stage < 5; stage++)
                    game.bestTimes[3, stage] = times[stage];
                // Stage 4 is marked 1 beforehand, yet 0 is expected after the refresh, so the
                // stored value is not simply kept.
                game.levelStatus[3, 4] = 1;
                game.refreshLevelStatus();
            });
            // Expected values: 30000 gives 4, 60000 gives 3, 90000 gives 2, the unplayed stage
            // after a played one gives 1, and the stage after that gives 0.
            Assert.Equal(new float[] { 4, 3, 2, 1, 0 }, Enumerable.Range(0, 5).Select(s => game.levelStatus[3, s]).ToArray());
            f.Run(() =>
            {
                for (int stage = 0; stage < 5; stage++)
                    game.bestTimes[3, stage] = 0;
                game.refreshLevelStatus();
            });
            // With every time cleared, the first stage is expected to stay at 4 and the other four
            // to drop to 0.
            Assert.Equal(new float[] { 4, 0, 0, 0, 0 }, Enumerable.Range(0, 5).Select(s => game.levelStatus[3, s]).ToArray());
        }
    }
}
