using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Lava level: stones and a lava tile, then a walkway along a lava wall whose blocks slide
    /// back into the wall, and a lift up to the goal.
    /// </summary>
    public class Level4_3 : Level
    {
        public Level4_3(Game1 game)
            : base(game)
        {
            // 100 above the 4x4x4 rock at the origin, whose top is at 200.
            startPosition = new Vector3(0, 300, 0);
            RimLightColour = Color.Red;
            levelMusic = "m_lava";
        }

        public override void populateLevel()
        {
            game.factory.makeWorld_Rock_4x4x4(new Vector3(0, 0, 0));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(0, 150, -300));
            game.factory.makeWorld_Lava_2x2x2(new Vector3(0, 100, -500));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(0, 150, -700));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(200, 250, -700));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(400, 350, -700));
            game.factory.makeWorld_Rock_8x4x4(new Vector3(900, 200, -700));

            // The walkway runs along -z at x 900 to 1100, its top level with the rock (400). Every
            // block slides 200 along +x into the lava wall (x 1100 to 1500, top 600) and back.
            // The 2x2x4 blocks vanish into the wall; the 4x2x2 blocks still stick out 200, so a
            // player standing on their outer half (x under 900) is carried in safely.
            game.factory.makeWorld_Lava_4x4x8(new Vector3(1300, 400, -1300));
            game.factory.makeWorld_Lava_4x4x8(new Vector3(1300, 400, -2100));
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(1000, 300, -1100), new Vector3(1200, 300, -1100),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(900, 300, -1400), new Vector3(1100, 300, -1400),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(1000, 300, -1700), new Vector3(1200, 300, -1700),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(900, 300, -2000), new Vector3(1100, 300, -2000),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(1000, 300, -2300), new Vector3(1200, 300, -2300),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Rock_4x4x4(new Vector3(1000, 200, -2700));

            // Waits for the player; its top rises from 400, level with the rock, to 800.
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(1000, 100, -3000), new Vector3(1000, 500, -3000),
                Vector3.Zero, Vector3.Zero, true, 3f, 1000f);
            game.factory.makeWorld_Rock_3x4x3(new Vector3(1000, 600, -3350));
            game.factory.makeWorld_Lava_3x3x3(new Vector3(1300, 650, -3350));
            game.factory.makeEndZone_2x2x2(new Vector3(1000, 900, -3350));

            game.Skybox = new Skybox("Skyboxes/lava", game.levelContent);
            base.populateLevel();
        }
    }
}
