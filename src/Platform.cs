using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3D_Platformer
{
    public enum PlatformType
    {
        Normal,
        Death,
        Bouncy,
        Slippery
    }

    /// <summary>
    /// An entity the player collides with; its type decides what touching it does.
    /// </summary>
    public class Platform : Entity3D
    {
        public PlatformType PlatformType { get; set; }

        public Platform(Vector3 position, Model model, Vector3 dimensions, PlatformType platformType, Game1 game)
            : base(position, model, dimensions, game)
        {
            PlatformType = platformType;
        }
    }
}
