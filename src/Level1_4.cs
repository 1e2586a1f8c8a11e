using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Grass level: a wave of sinking blocks, a lift, a sliding bouncy pad, a bridge and a
    /// shuttle, ending with a bounce up to the goal.
    /// </summary>
    public class Level1_4 : Level
    {
        public Level1_4(Game1 game) : base(game)
        {
            // 100 above the top of the 4x4 grass below.
            startPosition = new Vector3(0, 250, 0);
            levelMusic = "m_grass";
        }

        public override void populateLevel()
        {
            game.factory.makeWorld_Grass_4x4(new Vector3(0, -50, 0));
            game.factory.makeWorld_Bridge_6x2(new Vector3(500, 100, 0));
            game.factory.makeWorld_Grass_4x4(new Vector3(1000, -50, 0));

            // Three blocks side by side sink 400 and come back, each 400 ms behind the last, so
            // the row moves as a wave; at the top they are level with the grass (150).
            game.factory.makeWorld_Block_2x2x4_Moving_wOffset(new Vector3(1400, 50, 0), new Vector3(1400, -350, 0),
                Vector3.Zero, Vector3.Zero, 3f, 0f, 0f, false);
            game.factory.makeWorld_Block_2x2x4_Moving_wOffset(new Vector3(1600, 50, 0), new Vector3(1600, -350, 0),
                Vector3.Zero, Vector3.Zero, 3f, 0f, 400f, false);
            game.factory.makeWorld_Block_2x2x4_Moving_wOffset(new Vector3(1800, 50, 0), new Vector3(1800, -350, 0),
                Vector3.Zero, Vector3.Zero, 3f, 0f, 800f, false);
            game.factory.makeWorld_Grass_4x4(new Vector3(2100, -50, 0));

            // Waits for the player; its top rises from 150 to 750, 50 above the 8x4.
            game.factory.makeWorld_Block_3x1x3_Moving(new Vector3(2100, 100, -400), new Vector3(2100, 700, -400),
                Vector3.Zero, Vector3.Zero, true, 4f, 1000f);
            game.factory.makeWorld_Grass_8x4(new Vector3(2100, 500, -950));

            // The pad slides 400 along x beside the 8x4, its top 100 above the grass (700). It
            // throws the player 300 up to the 4x4.
            game.factory.makeWorld_Bouncy_2x1x2_Moving(new Vector3(1900, 750, -1300), new Vector3(2300, 750, -1300),
                Vector3.Zero, Vector3.Zero, false, 3, 500);
            game.factory.makeWorld_Grass_4x4(new Vector3(2100, 900, -1750));
            // Halfway between the 4x4s, 150 up.
            game.factory.makeWorld_Bridge_2x6(new Vector3(2100, 1050, -2250));
            game.factory.makeWorld_Grass_4x4(new Vector3(2100, 900, -2750));
            game.factory.makeWorld_Grass_2x2(new Vector3(1800, 1000, -2750));

            game.factory.makeWorld_Block_2x1x2_Moving(new Vector3(2100, 1050, -3150), new Vector3(2100, 1050, -3650),
                Vector3.Zero, Vector3.Zero, false, 5, 1000);
            game.factory.makeWorld_Grass_3x3(new Vector3(2100, 900, -3950));
            // Sunk halfway into the 3x3 (top 1100); the goal ledge is 300 higher.
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(2100, 1100, -3950));
            game.factory.makeWorld_Grass_4x4(new Vector3(2100, 1200, -4400));
            game.factory.makeEndZone_2x2x2(new Vector3(2100, 1500, -4400));

            game.Skybox = new Skybox("Skyboxes/grass", game.levelContent);
            base.populateLevel();
        }
    }
}
