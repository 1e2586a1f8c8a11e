/*
 * Two platforms fire bombs on a timer. On each update, customUpdate subtracts the elapsed
 * milliseconds from bombTimer. Once it reaches zero or less, it reloads interval and asks
 * game.factory to launch a bomb from the platform's Position with its Velocity and maxDistance.
 * The classes differ only in which factory launch method they call.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3D_Platformer
{
    public class Platform_Launcher_200 : Platform
    {
        int maxDistance=0;
        float interval=0;
        float bombTimer=0;

        public Platform_Launcher_200(Vector3 position, Model model, Vector3 dimensions, Vector3 Velocity, int maxDistance, float interval, Game1 game)
            : base(position, model, dimensions, PlatformType.Normal, game)
        {
            this.interval = interval;
            bombTimer = 0;
            this.maxDistance = maxDistance;
            this.Velocity = Velocity;

        }

        public override void customUpdate(GameTime gameTime)
        {
            // Only the Milliseconds component of the elapsed time is subtracted. Because bombTimer
            // starts at 0, the first bomb leaves on the first update, then one every interval ms,
            // e.g. every 2700.
            bombTimer -= gameTime.ElapsedGameTime.Milliseconds;

            if (bombTimer <= 0)
            {
                bombTimer = interval;
                game.factory.launchBomb_200(Position, Velocity, maxDistance);
            }
        }

        public override void Reset()
        {
            bombTimer = 0;
        }
    }

    public class Platform_Launcher_100 : Platform
    {
        int maxDistance = 0;
        float interval = 0;
        float bombTimer = 0;

        public Platform_Launcher_100(Vector3 position, Model model, Vector3 dimensions, Vector3 Velocity, int maxDistance, float interval, Game1 game)
            : base(position, model, dimensions, PlatformType.Normal, game)
        {
            this.interval = interval;
            bombTimer = 0;
            this.maxDistance = maxDistance;
            this.Velocity = Velocity;

        }

        public override void customUpdate(GameTime gameTime)
        {
            bombTimer -= gameTime.ElapsedGameTime.Milliseconds;

            if (bombTimer <= 0)
            {
                bombTimer = interval;
                game.factory.launchBomb_100(Position, Velocity, maxDistance);
            }
        }

        /// <summary>
        /// Zeroing the timer makes the next update fire a bomb at once.
        /// </summary>
        public override void Reset()
        {
            bombTimer = 0;
        }
    }
}
