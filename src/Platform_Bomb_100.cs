/*
 * A deadly platform that, given a non-zero velocity, moves each update and goes inactive once its
 * distance budget is spent. A reset also leaves it inactive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace _3D_Platformer
{
    public class Platform_Bomb_100 : Platform
    {
        public int maxDistance = 0;

        public Platform_Bomb_100(Vector3 position, Model model, Vector3 dimensions, Vector3 Velocity, int maxDistance, Game1 game)
            : base(position, model, dimensions, PlatformType.Death, game)
        {
            this.Velocity = Velocity;
            this.maxDistance = maxDistance;
        }

        public override void customUpdate(GameTime gameTime)
        {
            if (Velocity != Vector3.Zero)
            {
                Move(Velocity);
                // The budget drops by the truncated sum of the absolute velocity parts: velocity
                // (3, 0, -4) subtracts 7, so a budget of 70 lasts 10 updates.
                maxDistance -= (int)(Math.Abs(Velocity.X) + Math.Abs(Velocity.Y) + Math.Abs(Velocity.Z));

                if (maxDistance <= 0)
                    Alive = false;
            }

            base.customUpdate(gameTime);
        }

        public override void Reset()
        {
            base.Reset();

            // This runs after base.Reset, so it overrides whatever the base assigns to Alive.
            Alive = false;
        }
    }
}
