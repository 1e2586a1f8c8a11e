using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// First grass level: a walk over a bridge, stepping stones, a low step, one bouncy pad up to a
    /// ledge and a bridge across to the goal.
    /// </summary>
    public class Level1_1 : Level
    {
        public Level1_1(Game1 game) : base(game)
        {
            // 100 above the 6x10 grass below, whose top is at 150.
            startPosition = new Vector3(0, 250, 300);
            levelMusic = "m_grass";
        }

        public override void populateLevel()
        {
            game.factory.makeWorld_Grass_6x10(new Vector3(0, -50, 0));
            // The bridge spans the 600 between the 6x10 (edge z -500) and the 4x4 (edge z -1100),
            // 150 up, level with the grass tops.
            game.factory.makeWorld_Bridge_2x6(new Vector3(0, 100, -800));
            game.factory.makeWorld_Grass_4x4(new Vector3(0, -50, -1300));
            game.factory.makeWorld_Grass_3x3(new Vector3(-350, -150, -1300));

            // Stepping stones 50 apart, the last one 50 higher.
            game.factory.makeWorld_Grass_2x2(new Vector3(0, -50, -1650));
            game.factory.makeWorld_Grass_2x2(new Vector3(250, -50, -1900));
            game.factory.makeWorld_Grass_2x2(new Vector3(500, 0, -2150));
            game.factory.makeWorld_Block_3x1x3(new Vector3(500, 250, -2500));

            game.factory.makeWorld_Grass_8x4(new Vector3(500, 150, -2900));
            // The pad is sunk halfway into the 8x4 (top 350), so its top is 50 above the grass.
            // It throws the player up 300 to the 4x4 ledge.
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(700, 350, -2900));
            game.factory.makeWorld_Grass_4x4(new Vector3(700, 500, -3450));

            game.factory.makeWorld_Bridge_6x2(new Vector3(1200, 650, -3450));
            game.factory.makeWorld_Grass_4x4(new Vector3(1700, 500, -3450));
            // 100 above the last 4x4, whose top is at 700.
            game.factory.makeEndZone_2x2x2(new Vector3(1700, 800, -3450));

            game.Skybox = new Skybox("Skyboxes/grass", game.levelContent);
            base.populateLevel();
        }
    }
}
