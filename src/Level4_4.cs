/*
 * Builds a lava-themed level whose constructor sets a red rim light colour, lava music and the
 * spawn point. populateLevel lays out a course through game.factory in which rock stepping stones
 * and rock blocks alternate with lava blocks, and looping moving blocks sit beside or among the
 * lava sections. The course climbs from low height near the origin to an end zone at Y 1570. The
 * lava skybox is set from game.levelContent before the base populateLevel call, which is the last
 * step.
 */
namespace _3D_Platformer {
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;


    public class Level4_4 : Level {
        public Level4_4(Game1 game)
            : base(game) {
            // The spawn is 250 above the 4x4x4 rock at the origin, the first piece placed.
            startPosition = new Vector3(0f, 250f, 0f);
            RimLightColour = Color.Red;
            levelMusic = "m_lava";
        }

        public override void populateLevel() {
            game.factory.makeWorld_Rock_4x4x4(new Vector3(0, 0, 0));
            // Stones at Y 150 run toward negative Z, with two gaps filled by 2x2x2 lava at Y 100
            // (Z -1100 and -1500). The path then turns into a row along X at Z -2000, spaced 200
            // apart.
            game.factory.makeWorld_Rock_2x1x2(new Vector3(0, 150, -300));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(0, 150, -500));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(-100, 150, -700));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(-200, 150, -900));
            game.factory.makeWorld_Lava_2x2x2(new Vector3(-200, 100, -1100));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(-200, 150, -1300));
            game.factory.makeWorld_Lava_2x2x2(new Vector3(-200, 100, -1500));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(-200, 150, -1700));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(-100, 150, -1900));

            game.factory.makeWorld_Rock_2x1x2(new Vector3(100, 150, -2000));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(300, 150, -2000));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(500, 150, -2000));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(700, 150, -2000));
            game.factory.makeWorld_Lava_8x4x4(new Vector3(1100, 250, -2400));
            // The block's two positions differ only in Z (-2290 to -2100), next to the 8x4x4 lava
            // centred at Z -2400. loop is passed by name as true here, as it is for every moving
            // block in this level.
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(1100, 150, -2290), new Vector3(1100, 150, -2100),
                Vector3.Zero, Vector3.Zero, false, 3f, 1000f, loop: true);
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1500, 150, -2000));
            // These three stones climb 100 in Y for every 200 in X (150, 250, 350).
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1700, 250, -2000));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1900, 350, -2000));
            game.factory.makeWorld_Lava_4x4x4(new Vector3(2300, 200, -2000));

            game.factory.makeWorld_Lava_4x4x4(new Vector3(2700, 200, -2000));
            game.factory.makeWorld_Lava_4x4x4(new Vector3(3100, 200, -2000));
            // Each lava 4x4x4 block at X 2300, 2700 and 3100 shares its X and Z with a 2x6x2
            // moving block travelling between Y 0 and 300. The middle block lists its points in
            // reverse order (300, then 0), so its start differs from the outer two.
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(2300, 0, -2000), new Vector3(2300, 300, -2000),
                Vector3.Zero, Vector3.Zero, false, 3f, 750f, loop: true);
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(2700, 300, -2000), new Vector3(2700, 0, -2000),
                Vector3.Zero, Vector3.Zero, false, 3f, 750f, loop: true);
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(3100, 0, -2000), new Vector3(3100, 300, -2000),
                Vector3.Zero, Vector3.Zero, false, 3f, 750f, loop: true);
            game.factory.makeWorld_Rock_2x1x2(new Vector3(3500, 350, -2000));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(3700, 350, -2000));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(3900, 350, -2000));
            game.factory.makeWorld_Rock_8x4x4(new Vector3(4300, 200, -2000));

            // The four 3x3x3 lava blocks stack in two columns at Z -2350 and -1650, at Y 550 and
            // 850. Each column is capped by a 3x4x3 rock at Y 1200, shifted 50 toward Z -2000.
            game.factory.makeWorld_Lava_3x3x3(new Vector3(4550, 550, -2350));
            game.factory.makeWorld_Lava_3x3x3(new Vector3(4550, 550, -1650));
            game.factory.makeWorld_Lava_3x3x3(new Vector3(4550, 850, -2350));
            game.factory.makeWorld_Lava_3x3x3(new Vector3(4550, 850, -1650));
            game.factory.makeWorld_Rock_3x4x3(new Vector3(4550, 1200, -2300));
            game.factory.makeWorld_Rock_3x4x3(new Vector3(4550, 1200, -1700));
            // These two moving blocks travel only 100 in Z, at Y 700, between the lava blocks at Y
            // 550 and 850. They pass 2000 where the earlier 2x6x2 blocks pass 750.
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(4550, 700, -2250), new Vector3(4550, 700, -2350),
                Vector3.Zero, Vector3.Zero, false, 3f, 2000f, loop: true);
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(4550, 700, -1750), new Vector3(4550, 700, -1650),
                Vector3.Zero, Vector3.Zero, false, 3f, 2000f, loop: true);
            game.factory.makeWorld_Rock_2x1x2(new Vector3(4600, 1350, -1450));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(4600, 1350, -1250));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(4500, 1350, -1050));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(4300, 1350, -950));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(4100, 1350, -950));
            game.factory.makeWorld_Lava_8x4x4(new Vector3(3500, 1200, -1250));
            game.factory.makeWorld_Lava_8x4x4(new Vector3(2700, 1200, -1250));
            // Over the two 8x4x4 lava blocks at Y 1200, the moving blocks ride at Y 1275 and shift
            // 200 in Z. The rock stones at Y 1375 sit on the lava blocks' X centres (3500, 2700)
            // and 200 beside them (3300, 2500).
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(3600, 1275, -950), new Vector3(3600, 1275, -1150),
                Vector3.Zero, Vector3.Zero, false, 3f, 1500f, loop: true);
            game.factory.makeWorld_Rock_2x1x2(new Vector3(3500, 1375, -1250));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(3300, 1375, -1250));
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(3200, 1275, -1550), new Vector3(3200, 1275, -1350),
                Vector3.Zero, Vector3.Zero, false, 3f, 1500f, loop: true);
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(2800, 1275, -1550), new Vector3(2800, 1275, -1350),
                Vector3.Zero, Vector3.Zero, false, 3f, 1500f, loop: true);

            game.factory.makeWorld_Rock_2x1x2(new Vector3(2700, 1375, -1250));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(2500, 1375, -1250));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(2200, 1400, -1250));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(2000, 1400, -1250));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1800, 1400, -1150));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1700, 1400, -950));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1700, 1400, -750));

            game.factory.makeWorld_Lava_2x2x2(new Vector3(1700, 1350, -550));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1700, 1400, -350));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1700, 1400, -150));
            game.factory.makeWorld_Lava_4x4x8(new Vector3(2100, 1550, 350));
            game.factory.makeWorld_Lava_4x4x8(new Vector3(2100, 1550, 1150));
            // Two groups of three moving blocks at Y 1450 each sweep 200 in X, beside the 4x4x8
            // lava pairs. Within a group the shapes alternate 2x2x4, 4x2x2, 2x2x4 at Z steps of
            // 300. These six pass 4 where the other moving blocks here pass 3.
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(1800, 1450, 250), new Vector3(2000, 1450, 250),
                Vector3.Zero, Vector3.Zero, false, 4f, 1000f, loop: true);
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(1800, 1450, 550), new Vector3(2000, 1450, 550),
                Vector3.Zero, Vector3.Zero, false, 4f, 1000f, loop: true);
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(1800, 1450, 850), new Vector3(2000, 1450, 850),
                Vector3.Zero, Vector3.Zero, false, 4f, 1000f, loop: true);

            game.factory.makeWorld_Lava_4x4x8(new Vector3(1300, 1550, 1550));
            game.factory.makeWorld_Lava_4x4x8(new Vector3(1300, 1550, 2350));
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(1400, 1450, 1450), new Vector3(1600, 1450, 1450),
                Vector3.Zero, Vector3.Zero, false, 4f, 1000f, loop: true);
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(1400, 1450, 1750), new Vector3(1600, 1450, 1750),
                Vector3.Zero, Vector3.Zero, false, 4f, 1000f, loop: true);
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(1400, 1450, 2050), new Vector3(1600, 1450, 2050),
                Vector3.Zero, Vector3.Zero, false, 4f, 1000f, loop: true);

            game.factory.makeWorld_Rock_2x1x2(new Vector3(1850, 1500, 2250));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(1950, 1500, 2450));
            game.factory.makeWorld_Rock_3x4x3(new Vector3(1950, 1350, 2700));
            // The end zone sits 220 above the 3x4x3 rock that shares its X and Z, at Y 1570.
            game.factory.makeEndZone_2x2x2(new Vector3(1950, 1350 + 220, 2700));

            game.Skybox = new Skybox("Skyboxes/lava", game.levelContent);
            base.populateLevel();
        }
    }
}
