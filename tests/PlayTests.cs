/*
 * Plays every stage once, then checks single platform kinds in small arenas built on top of a
 * running stage. Stages feeds J5a one case for each world and stage, 4 by 5. Arena clears the
 * entity list, builds the wanted pieces through the game's factory, lowers the kill depth and puts
 * the player at rest above the origin. FrameGrab is a drawable component, added for one frame and
 * then removed, that copies the back buffer. Most checks run whole frames through the fixture and
 * read positions and velocities between them.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace _3D_Platformer.Tests
{
    /// <summary>
    /// Job 5: every stage is built and played; the platform rules the stages rest on.
    /// </summary>
    public partial class GameTests
    {
        /// <summary>
        /// Yields 20 cases: worlds 0 to 3, stages 0 to 4. The orderer sorts them by display name,
        /// so they run one after another on the shared game.
        /// </summary>
        public static TheoryData<int, int> Stages()
        {
            TheoryData<int, int> stages = new TheoryData<int, int>();
            for (int world = 0; world < 4; world++)
                for (int stage = 0; stage < 5; stage++)
                    stages.Add(world, stage);
            return stages;
        }

        [Theory]
        [MemberData(nameof(Stages))]
        public void J5a_EveryStageLoadsAndThePlayerStandsOnItsStart(int world, int stage)
        {
            // Loads the stage as level select would, and waits up to 900 frames for play and the
            // end of the fade.
            f.PlayStage(world, stage);
            Vector3 start = game.CurrentLevel.startPosition;
            // TouchTheEndZone in the victory tests depends on every stage having an end zone.
            Assert.Contains(EntityFactory.Entities, e => e is Platform_EndZone);
            Assert.NotNull(game.Skybox);
            // After 45 frames with no input, the player must still be playing and within 1 of the
            // start in X and Z.
            f.Frames(45);
            Assert.Equal(GameState.Playing, game.GameState);
            Assert.True(Math.Abs(Game1.Player.Position.X - start.X) < 1 && Math.Abs(Game1.Player.Position.Z - start.Z) < 1);
            // Some stages start the player's centre on the tile top: it is pushed up onto it.
            Assert.InRange(Game1.Player.Position.Y, start.Y - 110, start.Y + 50);
            // A vertical speed of 0 shows the player is resting and not still falling.
            Assert.Equal(0, Game1.Player.Velocity.Y);
        }

        [Fact]
        public void J5b_AStageIsDrawnRunAndTimedWithMusic()
        {
            f.PlayStage(0, 0);
            // World 0, stage 0 plays the grass track.
            Assert.Equal("m_grass", game.CurrentMusic.Name);
            float timer = game.levelTimer;
            Vector3 start = Game1.Player.Position;
            Vector3 camera = Game1.Camera.Position;

            // Twenty frames of forward on the left stick and right on the right stick must advance
            // the timer, move the player more than 50 and the camera more than 10.
            f.Run(() => { f.Pad.SetLeftStick(new Vector2(0, 1)); f.Pad.SetRightStick(new Vector2(1, 0)); });
            f.Frames(20);
            f.Run(() => { f.Pad.SetLeftStick(Vector2.Zero); f.Pad.SetRightStick(Vector2.Zero); });
            Assert.True(game.levelTimer > timer);
            Assert.True(Vector3.Distance(start, Game1.Player.Position) > 50);
            Assert.True(Vector3.Distance(camera, Game1.Camera.Position) > 10);

            // Drawing and the read of the buffer run in one Run on the game thread; the grab is
            // removed afterwards, so it reads only this one frame.
            Color[] frame = f.Run(() =>
            {
                FrameGrab grab = new FrameGrab(game);
                game.Components.Add(grab);
                game.RunOneFrame();
                game.Components.Remove(grab);
                return grab.Pixels;
            });
            // More than 20 distinct colours shows a scene was drawn, not just a cleared screen.
            Assert.True(frame.Distinct().Count() > 20, "the frame is (nearly) one colour");
        }

        /// <summary>
        /// Reads the back buffer after Game1 has drawn, before it is presented.
        /// </summary>
        private class FrameGrab : DrawableGameComponent
        {
            public Color[] Pixels;

            public FrameGrab(Game game) : base(game)
            {
                // The highest draw order makes this Draw run after the other drawable components,
                // so the buffer already holds their picture.
                DrawOrder = int.MaxValue;
            }

            public override void Draw(GameTime gameTime)
            {
                PresentationParameters pp = GraphicsDevice.PresentationParameters;
                // One Color per pixel, for example 1280 × 720 = 921600 entries, the size
                // GetBackBufferData fills.
                Pixels = new Color[pp.BackBufferWidth * pp.BackBufferHeight];
                GraphicsDevice.GetBackBufferData(Pixels);
            }
        }

        /// <summary>
        /// Replaces the stage's layout with the given entities, the player above (0, y, 0).
        /// </summary>
        private void Arena(float playerY, Action build)
        {
            // Reuses the stage in play if there is one, so only the entities change; otherwise
            // world 0, stage 0 is loaded to host the arena.
            if (game.GameState != GameState.Playing)
                f.PlayStage(0, 0);
            f.Run(() =>
            {
                // Clearing the list removes the stage's own platforms, end zone included, so only
                // what build makes can touch the player.
                EntityFactory.Entities.Clear();
                build();
                // A kill depth of -3000 keeps an arena near the origin from ending in defeat when
                // the player drops a little.
                game.CurrentLevel.killDepth = -3000;
                Game1.Player.Teleport(new Vector3(0, playerY, 0));
                // Velocity is zeroed after the teleport, so a fall or run from before does not
                // carry into the first frame.
                Game1.Player.Velocity = Vector3.Zero;
            });
            // One frame for the player to find itself in the air.
            f.Frames(1);
        }

        [Fact]
        public void J5c_ThePlayerLandsOnAPlatformIsPushedOutOfWallsAndWalksOverABridge()
        {
            Arena(400, () =>
            {
                // A grass floor lies under the player and a metal block sits at X 300; the player
                // is expected to rest with Y between 249 and 251.
                game.factory.makeWorld_Grass_4x4(Vector3.Zero);
                game.factory.makeWorld_Metal_2x2x2(new Vector3(300, 300, 0));
            });
            f.Frames(60);
            Assert.InRange(Game1.Player.Position.Y, 249, 251);
            Assert.Equal(0, Game1.Player.Velocity.Y);

            // Running into the metal block stops at its face.
            f.Run(() => f.Pad.SetLeftStick(new Vector2(1, 0)));
            // The stick is pushed before the teleport, so the run starts at once from the grass
            // top.
            f.Run(() => Game1.Player.Teleport(new Vector3(0, 250, 0)));
            f.Frames(60);
            f.Run(() => f.Pad.SetLeftStick(Vector2.Zero));
            // MaxX at most 200.5 means the player's right side stopped at the block's face, with
            // half a unit of slack.
            Assert.True(Game1.Player.MaxX <= 200.5f, "the player is inside the wall");

            // A bridge set 150 above the tiles it joins is walked onto and off again, running
            // there and creeping back.
            Arena(300, () =>
            {
                game.factory.makeWorld_Grass_4x4(Vector3.Zero);
                // Grass floors at X 0 and X 1000 are joined by a bridge at X 500. Crossing past X
                // 950 at full stick and back below X 50 at half stick shows it can be walked both
                // ways.
                game.factory.makeWorld_Bridge_6x2(new Vector3(500, 150, 0));
                game.factory.makeWorld_Grass_4x4(new Vector3(1000, 0, 0));
            });
            f.Run(() => f.Pad.SetLeftStick(new Vector2(1, 0)));
            Assert.True(f.FramesUntil(() => Game1.Player.Position.X > 950, 400), "stopped at " + Game1.Player.Position);
            f.Run(() => f.Pad.SetLeftStick(new Vector2(-0.5f, 0)));
            Assert.True(f.FramesUntil(() => Game1.Player.Position.X < 50, 900), "stopped at " + Game1.Player.Position);
            f.Run(() => f.Pad.SetLeftStick(Vector2.Zero));
            // Back on the first floor, the player must stand at the same height as on grass
            // before.
            Assert.InRange(Game1.Player.Position.Y, 249, 251);
        }

        [Fact]
        public void J5d_BouncyThrowsUpAndIceKeepsTheSlide()
        {
            // Holding A keeps the whole bounce.
            Arena(250, () => game.factory.makeWorld_Bouncy_2x1x2(Vector3.Zero));
            // A is held through the landing, and the player must pass Y 500 within 60 frames.
            f.Run(() => f.Pad.Press(Buttons.A));
            Assert.True(f.FramesUntil(() => Game1.Player.Position.Y > 500, 60), "no bounce");
            // Released before the next arena so the held button does not carry over.
            f.Run(() => f.Pad.Release(Buttons.A));

            // Ice and grass get the same trial: ten frames to land, then a push of 300 in X and 20
            // frames of coasting. On ice more than 250 must remain, on grass less than 10.
            Arena(200, () => game.factory.makeWorld_Ice_4x2x2(new Vector3(0, 50, 0)));
            f.Frames(10);
            f.Run(() => Game1.Player.Velocity = new Vector3(300, 0, 0));
            f.Frames(20);
            // Stored now because the grass arena that follows replaces the ice.
            float onIce = Game1.Player.Velocity.X;

            Arena(200, () => game.factory.makeWorld_Grass_4x4(Vector3.Zero));
            f.Frames(10);
            f.Run(() => Game1.Player.Velocity = new Vector3(300, 0, 0));
            f.Frames(20);
            Assert.True(onIce > 250, "ice does not slide: " + onIce);
            Assert.True(Game1.Player.Velocity.X < 10, "grass slides: " + Game1.Player.Velocity.X);
        }

        [Fact]
        public void J5e_ConveyorsAndLiftsCarryThePlayer()
        {
            // With the stick left alone, a forward conveyor must carry the resting player below Z
            // -40 within 30 frames.
            Arena(200, () => game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(0, 100, 0)));
            f.Frames(30);
            Assert.True(Game1.Player.Position.Z < -40, "the conveyor does not carry: " + Game1.Player.Position.Z);

            // A lift built as Level1_5 builds its lifts waits for the player, takes the player up
            // and comes back.
            Arena(150, () =>
            {
                game.factory.makeWorld_Grass_4x4(new Vector3(0, -100, 0));
                game.factory.makeWorld_Block_3x1x3_Moving(new Vector3(500, 50, 0), new Vector3(500, 450, 0), Vector3.Zero, Vector3.Zero, true, 4, 0, false);
            });
            // Index 1 is the lift, because the grass floor was added first and Arena leaves
            // nothing else in the list.
            Entity3D lift = EntityFactory.Entities[1];
            f.Frames(60);
            // After 60 frames with the player standing on the floor, the lift must still be at its
            // start.
            Assert.Equal(new Vector3(500, 50, 0), lift.Position);
            // Dropping the player onto the lift must take the player above Y 500 within 200
            // frames. The lift must then return to exactly Y 50 within 300 more frames.
            f.Run(() => Game1.Player.Teleport(new Vector3(500, 200, 0)));
            Assert.True(f.FramesUntil(() => Game1.Player.Position.Y > 500, 200), "the lift does not carry: " + Game1.Player.Position.Y);
            Assert.True(f.FramesUntil(() => lift.Position.Y == 50, 300), "the lift does not come back: " + lift.Position.Y);

            // A mover on a slant keeps its pace to the end: no frame moves it more than a step
            // and the last snap.
            Vector3 end = new Vector3(1500, 150, 0);
            Arena(150, () =>
            {
                game.factory.makeWorld_Grass_4x4(new Vector3(0, -100, 0));
                game.factory.makeWorld_Block_3x1x3_Moving(new Vector3(500, 50, 0), end, Vector3.Zero, Vector3.Zero, false, 4, 1000);
            });
            Entity3D slant = EntityFactory.Entities[1];
            // Runs inside one Run so each step is measured between RunOneFrame calls; the loop
            // stops after 300 frames or once the mover sits exactly on end.
            float longest = f.Run(() =>
            {
                float most = 0;
                for (int i = 0; i < 300 && slant.Position != end; i++)
                {
                    Vector3 before = slant.Position;
                    game.RunOneFrame();
                    most = Math.Max(most, Vector3.Distance(before, slant.Position));
                }
                return most;
            });
            Assert.Equal(end, slant.Position);
            // No frame may move the mover more than 8, a bound that covers both its regular step
            // and the last snap onto end.
            Assert.True(longest <= 8, "the mover jumped " + longest);
        }

        [Fact]
        public void J5f_APhasingCloudLetsThePlayerThroughOnceFaded()
        {
            // The player must land on the cloud, at Y 74 to 76, within 20 frames. Within 120 more
            // frames the cloud must fade and go inactive, letting the player fall below -100.
            Arena(100, () => game.factory.makeWorld_Cloud_200x50x200_Phasing(Vector3.Zero, 500, 500, 2000, true));
            f.Frames(20);
            Assert.InRange(Game1.Player.Position.Y, 74, 76);
            // Index 0 is the cloud, the only entity this arena builds.
            Platform_Phasing cloud = (Platform_Phasing)EntityFactory.Entities[0];
            Assert.True(cloud.triggered);
            Assert.True(f.FramesUntil(() => Game1.Player.Position.Y < -100, 120), "the faded cloud still holds the player");
            Assert.False(cloud.Active);
        }

        [Fact]
        public void J5g_LavaAndTheKillDepthLeadToDefeat()
        {
            // Lava alone must bring defeat within 120 frames, since Arena lowered the kill depth
            // to -3000.
            Arena(200, () => game.factory.makeWorld_Lava_2x2x2(Vector3.Zero));
            Assert.True(f.FramesUntil(() => game.GameState == GameState.Defeat, 120));

            // A real stage is loaded again, and its own kill depth is tested.
            f.PlayStage(0, 0);
            f.Run(() => Game1.Player.Teleport(new Vector3(0, game.CurrentLevel.killDepth - 10, 0)));
            Assert.True(f.FramesUntil(() => game.GameState == GameState.Defeat, 60));
        }

        [Fact]
        public void J5h_LaunchersFireTheirBombsWithinTheQueue()
        {
            Arena(200, () =>
            {
                game.factory.makeWorld_Grass_4x4(Vector3.Zero);
                // Two bombs are queued before the launcher is made at (1000, 500, 0).
                game.factory.queueBombs_100(2);
                game.factory.makeLauncher_Forward_100(new Vector3(1000, 500, 0), 6, 120, 100);
            });
            f.Frames(3);
            Platform_Bomb_100[] bombs = EntityFactory.Entities.OfType<Platform_Bomb_100>().ToArray();
            // After three frames exactly one bomb must be alive, moving 6 toward negative Z from
            // the launcher's X.
            Platform_Bomb_100 first = bombs.Single(b => b.Alive);
            Assert.Equal(new Vector3(0, 0, -6), first.Velocity);
            Assert.True(first.Position.Z < 0 && first.Position.X == 1000);

            // Never more bombs in the air than were queued, and none goes past its range.
            int mostAlive = 0;
            // Over 40 frames at most two bombs may be alive at once, and each must stay at Z -126
            // or above. Reaching 2 shows the whole queue gets used.
            for (int i = 0; i < 40; i++)
            {
                f.Frames(1);
                mostAlive = Math.Max(mostAlive, bombs.Count(b => b.Alive));
                Assert.All(bombs.Where(b => b.Alive), b => Assert.True(b.Position.Z >= -126));
            }
            Assert.Equal(2, mostAlive);
        }

        [Fact]
        public void J5i_ResettingTheStagePutsEverythingBack()
        {
            // Level1_5's sliding block is made at (2900, 1400, -2800) and moves at once.
            f.PlayStage(0, 4);
            // The block is picked out by its start height of 1400, which it still has right after
            // loading.
            Platform_Moving block = EntityFactory.Entities.OfType<Platform_Moving>().First(m => m.Position.Y == 1400);
            f.Frames(30);
            Assert.NotEqual(new Vector3(2900, 1400, -2800), block.Position);
            f.Run(() =>
            {
                // The player is moved far away, so resetLevel must put it back on the start,
                // return the block to where it was made, and set the timer to 0.
                Game1.Player.Teleport(new Vector3(0, 5000, 0));
                game.resetLevel();
            });
            Assert.Equal(new Vector3(2900, 1400, -2800), block.Position);
            Assert.Equal(game.CurrentLevel.startPosition, Game1.Player.Position);
            Assert.Equal(0, game.levelTimer);
        }
    }
}
