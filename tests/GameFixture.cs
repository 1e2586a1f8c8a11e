using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace _3D_Platformer.Tests
{
    /// <summary>
    /// One Game1 for the whole run, joined as Program.Main joins it (with the virtual pad), owned by
    /// one thread: the GL context and SDL stay on the thread that made them. Tests post their
    /// steps to it and drive the game a frame at a time through Game.RunOneFrame.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private readonly Thread owner;
        public Game1 Game;
        public VirtualGamePad Pad;
        public int ExitRequests;

        public GameFixture()
        {
            // Saves go to a fresh isolated-storage root of this run only.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "platformer-tests-" + Guid.NewGuid()));
            owner = new Thread(() => { foreach (Action step in work.GetConsumingEnumerable()) step(); });
            owner.Start();
            Run(() =>
            {
                Game = new Game1();
                Pad = new VirtualGamePad(Game);
                Game.Components.Add(Pad);
                // The exit entry must not end the shared game: count the request and cancel it.
                Game.Exiting += (sender, e) => { ExitRequests++; e.Cancel = true; };
                Game.RunOneFrame();
            });
        }

        public void Run(Action step)
        {
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() => { try { step(); } catch (Exception e) { failure = e; } done.Set(); });
                done.Wait();
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public T Run<T>(Func<T> step)
        {
            T result = default(T);
            Run(() => { result = step(); });
            return result;
        }

        public void Frames(int count)
        {
            Run(() => { for (int i = 0; i < count; i++) Game.RunOneFrame(); });
        }

        /// <summary>
        /// Runs frames until the condition holds (checked between frames); false if it never did.
        /// </summary>
        public bool FramesUntil(Func<bool> condition, int maxFrames = 600)
        {
            return Run(() =>
            {
                for (int i = 0; i < maxFrames; i++)
                {
                    if (condition()) return true;
                    Game.RunOneFrame();
                }
                return condition();
            });
        }

        /// <summary>
        /// Asks for a state as the game's own screens do and waits until it shows, fade done.
        /// </summary>
        public void GoTo(GameState state)
        {
            Run(() => Game.changeGameState(state));
            Assert.True(FramesUntil(() => Game.GameState == state && !Game.Fading), "never reached " + state);
        }

        /// <summary>
        /// Holds a button for a few frames, then lets go.
        /// </summary>
        public void Tap(Buttons button)
        {
            Run(() => Pad.Press(button));
            Frames(3);
            Run(() => Pad.Release(button));
            Frames(2);
        }

        /// <summary>
        /// Plays a stage as level select does and waits until it is being played.
        /// </summary>
        public void PlayStage(int world, int stage)
        {
            Run(() =>
            {
                Game.LSelectScreen.column = world;
                Game.LSelectScreen.row = stage;
                Game.playLevel(world, stage);
            });
            Assert.True(FramesUntil(() => Game.GameState == GameState.Playing && !Game.Fading, 900), "stage never played");
        }

        public void Dispose()
        {
            Run(() => Game.Dispose());
            work.CompleteAdding();
            owner.Join();
        }
    }

    /// <summary>
    /// Every test drives the one game; they run in the order of their names (Orderer), the way a
    /// player goes from the title onwards.
    /// </summary>
    public partial class GameTests : IClassFixture<GameFixture>
    {
        private readonly GameFixture f;
        private Game1 game { get { return f.Game; } }

        public GameTests(GameFixture fixture)
        {
            f = fixture;
        }
    }
}
