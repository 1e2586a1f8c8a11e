/*
 * Drives the shared game through the end of a stage: reaching the end zone, falling below the kill
 * depth, the pause entries and reading the save file back. Each test starts from whatever state
 * the test before it in name order left behind, so each step waits for a state and for its fade to
 * finish before acting. TouchTheEndZone teleports the player onto the first end zone and waits for
 * the victory screen. J6 uses it twice to compare a fast run and a slower run against the stored
 * best time.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace _3D_Platformer.Tests
{
    /// <summary>
    /// Jobs 6 to 9: victory, defeat, pause and saved best times.
    /// </summary>
    public partial class GameTests
    {
        /// <summary>
        /// Needs a stage being played. The assert fails the calling test if victory and the end of
        /// its fade are not reached within 120 frames.
        /// </summary>
        private void TouchTheEndZone()
        {
            // First() throws if the stage holds no Platform_EndZone; J5a checks that every stage
            // has one.
            f.Run(() => Game1.Player.Teleport(EntityFactory.Entities.OfType<Platform_EndZone>().First().Position));
            Assert.True(f.FramesUntil(() => game.GameState == GameState.Victory && !game.Fading, 120));
            // The screen fades in before a player can read it.
            f.Frames(30);
        }

        [Fact]
        public void J6_VictoryStoresABetterTimeAndOpensTheNextStage()
        {
            // Clearing the best time and refreshing the status gives a known start, since earlier
            // tests may have finished this stage; a best time of 0 counts as never played.
            f.Run(() => { game.bestTimes[0, 0] = 0; game.refreshLevelStatus(); });
            f.PlayStage(0, 0);
            f.Frames(30);
            TouchTheEndZone();
            float best = game.bestTimes[0, 0];
            // The stored best must equal this run's timer, so with an earlier best of 0 any
            // finished run counts as better; the message prints both values and the state.
            Assert.True(best > 0 && best == game.levelTimer, best + " " + game.levelTimer + " " + game.GameState);

            f.Tap(Buttons.A);
            Assert.True(f.FramesUntil(() => game.GameState == GameState.LevelSelect && !game.Fading));
            // After the win the test expects status 4 for the cleared stage and 1 for the next
            // stage.
            Assert.Equal(4, game.levelStatus[0, 0]);
            Assert.Equal(1, game.levelStatus[0, 1]);

            // A slower run keeps the best time.
            f.PlayStage(0, 0);
            // Setting the timer 5000 above the best makes this run slower: a best of 8000 gives
            // 13000, which must not replace the stored 8000.
            f.Run(() => game.levelTimer = best + 5000);
            TouchTheEndZone();
            Assert.Equal(best, game.bestTimes[0, 0]);
            // Dismisses the victory screen, as the first run did.
            f.Tap(Buttons.A);
        }

        [Fact]
        public void J7_DefeatRetriesTheStageOrGoesBackToLevelSelect()
        {
            f.PlayStage(0, 0);
            Vector3 start = game.CurrentLevel.startPosition;
            // Teleporting 10 below the stage's kill depth is expected to bring defeat within 60
            // frames.
            f.Run(() => Game1.Player.Teleport(new Vector3(0, game.CurrentLevel.killDepth - 10, 0)));
            Assert.True(f.FramesUntil(() => game.GameState == GameState.Defeat && !game.Fading, 60));

            // A on the defeat screen must replay the same stage, with the player back on its
            // start; only X and Z are compared.
            f.Tap(Buttons.A);
            Assert.True(f.FramesUntil(() => game.GameState == GameState.Playing && !game.Fading, 60));
            Assert.Equal(start.X, Game1.Player.Position.X);
            Assert.Equal(start.Z, Game1.Player.Position.Z);

            f.Run(() => Game1.Player.Teleport(new Vector3(0, game.CurrentLevel.killDepth - 10, 0)));
            Assert.True(f.FramesUntil(() => game.GameState == GameState.Defeat && !game.Fading, 60));
            // B leaves for level select instead; only the state is awaited here, not the end of
            // the fade.
            f.Tap(Buttons.B);
            Assert.True(f.FramesUntil(() => game.GameState == GameState.LevelSelect, 60));
        }

        [Fact]
        public void J8_PauseResumesRestartsFlipsTheCameraAndQuits()
        {
            f.PlayStage(0, 0);
            // The state is checked right after the tap because Tap already runs five frames.
            f.Tap(Buttons.Start);
            Assert.Equal(GameState.Pause, game.GameState);
            bool inverted = game.InvertedCamera;
            // Comparing with the value read before the tap lets the test pass whatever the flag's
            // starting value.
            f.Tap(Buttons.Y);
            Assert.Equal(!inverted, game.InvertedCamera);
            f.Tap(Buttons.Start);
            Assert.Equal(GameState.Playing, game.GameState);

            // Thirty frames of play let the timer grow before the restart is tried.
            f.Frames(30);
            f.Tap(Buttons.Start);
            // Moving the player to the origin while paused shows whether X really puts the player
            // back on the start.
            f.Run(() => Game1.Player.Teleport(Vector3.Zero));
            f.Tap(Buttons.X);
            Assert.Equal(GameState.Playing, game.GameState);
            // A restart resets the timer, so after the tap's few frames it must be below 200.
            Assert.True(game.levelTimer < 200);
            Assert.Equal(game.CurrentLevel.startPosition.X, Game1.Player.Position.X);

            bool hud = game.ShowHUD;
            // Back while playing toggles the HUD flag.
            f.Tap(Buttons.Back);
            Assert.Equal(!hud, game.ShowHUD);

            // Back while paused, unlike Back while playing, quits to level select and drops the
            // current level.
            f.Tap(Buttons.Start);
            f.Tap(Buttons.Back);
            Assert.True(f.FramesUntil(() => game.GameState == GameState.LevelSelect, 60));
            Assert.Null(game.CurrentLevel);
        }

        [Fact]
        public void J9_SavedBestTimesAreReadBackByANewLoad()
        {
            f.Run(() =>
            {
                // Saves a best time for world 2, stage 3, then clears that time and the title's
                // all-done flag, so only a fresh load can bring them back.
                game.bestTimes[2, 3] = 12345;
                game.saveGame.Save();
                game.bestTimes[2, 3] = 0;
                game.TitleScreen.allDone = false;
                // A new SaveGame loads into the same game, so the asserts below read values
                // restored from storage.
                new SaveGame(game).Load();
            });
            Assert.Equal(12345, game.bestTimes[2, 3]);
            Assert.True(game.TitleScreen.allDone);
        }
    }
}
