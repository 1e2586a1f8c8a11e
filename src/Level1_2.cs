using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Grass level that brings in moving blocks: stepping stones, a ferry that waits for the
    /// player, a lift, a bouncy pad and a shuttle to the goal.
    /// </summary>
    public class Level1_2 : Level
    {
        public Level1_2(Game1 game) : base(game)
        {
            // 100 above the top of the 4x8 grass below.
            startPosition = new Vector3(0, 250, 200);
            levelMusic = "m_grass";
        }

        public override void populateLevel()
        {
            game.factory.makeWorld_Grass_4x8(new Vector3(0, -50, 0));
            game.factory.makeWorld_Grass_2x2(new Vector3(0, -50, -600));
            game.factory.makeWorld_Grass_2x2(new Vector3(200, -50, -900));
            game.factory.makeWorld_Grass_2x2(new Vector3(0, -50, -1200));
            game.factory.makeWorld_Grass_4x4(new Vector3(0, -50, -1600));
            game.factory.makeWorld_Grass_3x3(new Vector3(-350, 50, -1600));

            // The ferry waits beside the 4x4 with its top level with the grass (150) and carries
            // the player 600 along z to the next 4x4.
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(0, 50, -2000), new Vector3(0, 50, -2600),
                Vector3.Zero, Vector3.Zero, true, 4f, 1000f);
            game.factory.makeWorld_Grass_4x4(new Vector3(0, -50, -2900));

            // The lift also waits for the player: its top rises from 150 to 650, 50 above the 8x4.
            game.factory.makeWorld_Block_3x1x3_Moving(new Vector3(400, 100, -2900), new Vector3(400, 600, -2900),
                Vector3.Zero, Vector3.Zero, true, 4f, 1000f);
            game.factory.makeWorld_Grass_8x4(new Vector3(400, 400, -3400));
            // Sunk halfway into the 8x4 (top 600); it throws the player 300 up to the 4x4.
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(600, 600, -3400));
            game.factory.makeWorld_Grass_4x4(new Vector3(600, 750, -3900));
            game.factory.makeWorld_Bridge_6x2(new Vector3(100, 900, -3900));
            game.factory.makeWorld_Grass_3x3(new Vector3(-350, 800, -3900));

            // Shuttles 500 along z without waiting; its top is level with the 4x4s (950).
            game.factory.makeWorld_Block_2x1x2_Moving(new Vector3(600, 900, -4300), new Vector3(600, 900, -4800),
                Vector3.Zero, Vector3.Zero, false, 4, 500);
            game.factory.makeWorld_Grass_4x4(new Vector3(600, 750, -5100));
            game.factory.makeEndZone_2x2x2(new Vector3(600, 1050, -5100));

            game.Skybox = new Skybox("Skyboxes/grass", game.levelContent);
            base.populateLevel();
        }
    }
}
