using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Last lava level: stones between lava tiles, three pillars in a lava bed, a ferry that
    /// rises at the far side, a walkway along a lava wall whose two halves slide in turn, and
    /// two lifts that meet halfway up to the goal.
    /// </summary>
    public class Level4_5 : Level
    {
        public Level4_5(Game1 game)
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
            game.factory.makeWorld_Lava_2x2x2(new Vector3(0, 100, -900));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(0, 150, -1100));

            // Pillars between tops of 250 and 500 over a lava bed whose top is at 200; the middle
            // one starts high, so neighbours are at opposite ends.
            game.factory.makeWorld_Lava_8x4x4(new Vector3(0, 0, -1500));
            game.factory.makeWorld_Lava_8x4x4(new Vector3(0, 0, -1900));
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(0, -50, -1400), new Vector3(0, 200, -1400),
                Vector3.Zero, Vector3.Zero, false, 3f, 750f);
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(0, 200, -1700), new Vector3(0, -50, -1700),
                Vector3.Zero, Vector3.Zero, false, 3f, 750f);
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(0, -50, -2000), new Vector3(0, 200, -2000),
                Vector3.Zero, Vector3.Zero, false, 3f, 750f);
            game.factory.makeWorld_Rock_4x4x4(new Vector3(0, 0, -2400));

            // Waits beside the rock, carries the player 600 along +x over the pool (top -50),
            // rises 300 until level with the 8x4x4 (500) and goes back the diagonal way.
            game.factory.makeWorld_Lava_8x4x4(new Vector3(800, -250, -2400));
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(400, 100, -2400), new Vector3(1000, 100, -2400),
                new Vector3(1000, 400, -2400), Vector3.Zero, true, 3f, 1000f);
            game.factory.makeWorld_Rock_8x4x4(new Vector3(1000, 300, -2800));

            // The walkway runs along -z at x 700 to 900, its top level with the rock (500); the
            // lava wall is on its -x side this time. The first three blocks start out and the
            // last two start in, so the halves are never out together: wait on a 4x2x2, on
            // its outer half (x over 900), for the next half to come out.
            game.factory.makeWorld_Lava_4x4x8(new Vector3(500, 500, -3400));
            game.factory.makeWorld_Lava_4x4x8(new Vector3(500, 500, -4200));
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(800, 400, -3200), new Vector3(600, 400, -3200),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(900, 400, -3500), new Vector3(700, 400, -3500),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(800, 400, -3800), new Vector3(600, 400, -3800),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(700, 400, -4100), new Vector3(900, 400, -4100),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(600, 400, -4400), new Vector3(800, 400, -4400),
                Vector3.Zero, Vector3.Zero, false, 4f, 1500f);
            game.factory.makeWorld_Rock_4x4x4(new Vector3(800, 300, -4800));

            // One lift rises from 550 to 850 while the other sinks from 1150 to 850, so they meet
            // level halfway; the second then carries the player up to the last rock (1150).
            game.factory.makeWorld_Lava_4x4x8(new Vector3(800, 100, -5400));
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(800, 250, -5200), new Vector3(800, 550, -5200),
                Vector3.Zero, Vector3.Zero, false, 3f, 1000f);
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(800, 850, -5500), new Vector3(800, 550, -5500),
                Vector3.Zero, Vector3.Zero, false, 3f, 1000f);
            game.factory.makeWorld_Rock_3x4x3(new Vector3(800, 950, -5850));
            game.factory.makeEndZone_2x2x2(new Vector3(800, 1250, -5850));

            game.Skybox = new Skybox("Skyboxes/lava", game.levelContent);
            base.populateLevel();
        }
    }
}
