using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3D_Platformer
{
    /// <summary>
    /// Moves a player standing on it by ConveyorDirection each frame; a vertical conveyor (Y not
    /// zero) lifts a player touching its side instead (Player.onCollision).
    /// </summary>
    public class Platform_Conveyor : Platform
    {
        public Vector3 ConveyorDirection;

        public Platform_Conveyor(Vector3 position, Model model, Vector3 dimensions, Vector3 conveyorDirection, Game1 game)
            : base(position, model, dimensions, PlatformType.Normal, game)
        {
            ConveyorDirection = conveyorDirection;
        }
    }
}
