using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3D_Platformer
{
    /// <summary>
    /// Touching it ends the level in victory (Player.onCollision).
    /// </summary>
    public class Platform_EndZone : Platform
    {
        public Platform_EndZone(Vector3 position, Model model, Vector3 dimensions, Game1 game)
            : base(position, model, dimensions, PlatformType.Normal, game)
        {
        }
    }
}
