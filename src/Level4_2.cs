using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Lava level: stepping stones over a lava floor, two pillars rising and sinking in turn out of
    /// lava, a climb, a block sliding over a pool and a last step to the goal.
    /// </summary>
    public class Level4_2 : Level
    {
        public Level4_2(Game1 game)
            : base(game)
        {
            // 100 above the 8x4x4 rock at the origin, whose top is at 200.
            startPosition = new Vector3(0, 300, 0);
            RimLightColour = Color.Red;
            levelMusic = "m_lava";
        }

        public override void populateLevel()
        {
            game.factory.makeWorld_Rock_8x4x4(new Vector3(0, 0, 0));

            // The stones stand on a lava floor whose top is at 100, 100 under theirs.
            game.factory.makeWorld_Lava_8x4x4(new Vector3(0, -100, -550));
            game.factory.makeWorld_Lava_8x4x4(new Vector3(0, -100, -950));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(-200, 150, -350));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(0, 150, -650));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(200, 150, -950));
            game.factory.makeWorld_Rock_4x4x4(new Vector3(200, 0, -1350));

            // The pillars move between tops of 250 and 450, 50 to 250 over the lava cubes (top
            // 200). The second starts high, so one is up while the other is down.
            game.factory.makeWorld_Lava_4x4x4(new Vector3(600, 0, -1350));
            game.factory.makeWorld_Lava_4x4x4(new Vector3(1000, 0, -1350));
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(600, -50, -1350), new Vector3(600, 150, -1350),
                Vector3.Zero, Vector3.Zero, false, 3f, 750f);
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(1000, 150, -1350), new Vector3(1000, -50, -1350),
                Vector3.Zero, Vector3.Zero, false, 3f, 750f);
            game.factory.makeWorld_Rock_4x4x4(new Vector3(1400, 0, -1350));

            // Steps of 100 up to the 3x4x3 at 450.
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1400, 250, -1700));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1400, 350, -2000));
            game.factory.makeWorld_Rock_3x4x3(new Vector3(1400, 250, -2350));
            game.factory.makeWorld_Lava_2x2x2(new Vector3(1650, 300, -2000));

            // The block shuttles 500 along z with its top level with the rock (450), well over
            // the pool (top 100).
            game.factory.makeWorld_Lava_8x4x4(new Vector3(1400, -100, -2900));
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(1400, 350, -2650), new Vector3(1400, 350, -3150),
                Vector3.Zero, Vector3.Zero, false, 3f, 1000f);
            game.factory.makeWorld_Rock_4x4x4(new Vector3(1400, 250, -3450));

            game.factory.makeWorld_Rock_3x4x3(new Vector3(1400, 350, -3900));
            game.factory.makeEndZone_2x2x2(new Vector3(1400, 650, -3900));

            game.Skybox = new Skybox("Skyboxes/lava", game.levelContent);
            base.populateLevel();
        }
    }
}
