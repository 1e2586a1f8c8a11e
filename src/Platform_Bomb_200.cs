/*
 * A death-type platform that moves by its velocity on every update and deactivates itself once
 * that travel uses up its maxDistance budget; Reset also leaves it inactive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _3D_Platformer
{
    public class Platform_Bomb_200 : Platform
    {
        public int maxDistance = 0;

        public Platform_Bomb_200(Vector3 position, Model model, Vector3 dimensions, Vector3 Velocity, int maxDistance, Game1 game)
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
                // Each step costs the sum of the absolute velocity components, cut to an int:
                // velocity (3,-4,0) takes 7, so a maxDistance of 70 lasts ten updates.
                maxDistance -= (int)(Math.Abs(Velocity.X) + Math.Abs(Velocity.Y) + Math.Abs(Velocity.Z));
                if (maxDistance <= 0) Alive = false;
            }
            base.customUpdate(gameTime);
        }

        public override void Reset()
        {
            base.Reset();
            Alive = false;
        }
    }
}
