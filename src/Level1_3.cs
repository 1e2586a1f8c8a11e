/*
 * Defines one grass-themed level. The constructor fixes the player's spawn point and the music
 * key. populateLevel places platforms, bouncers, moving blocks, bridges and the end zone through
 * game.factory at fixed world coordinates. After the geometry it assigns the grass skybox from
 * game.levelContent, and only then calls the base populateLevel, so the base call runs once this
 * level's objects and skybox exist.
 */
namespace _3D_Platformer {
    using Microsoft.Xna.Framework;
 
    public class Level1_3 : Level {
        public Level1_3(Game1 game)
            : base(game) {
            // The spawn is 250 units above the grass 4x4 tile at (-1100, 300, 3000), which is the
            // far end of the low tile-and-bridge chain.
            startPosition = new Vector3(-1100, 550, 3000);
            levelMusic = "m_grass";
        }

        public override void populateLevel() {
            // The central 4x4 grass tiles form a column at X=0, Z=0, spaced 400 apart in Y from
            // 2900 down to 1300. The end zone above them sits at Y 3125 (3120 + 5), which is 225
            // over the top tile.
            game.factory.makeWorld_Grass_4x4(new Vector3(0, 2900, 0));
            game.factory.makeWorld_Grass_4x4(new Vector3(0, 2500, 0));

            game.factory.makeWorld_Grass_4x4(new Vector3(0, 2100, 0));
            game.factory.makeWorld_Grass_4x4(new Vector3(0, 1700, 0));
            game.factory.makeWorld_Grass_4x4(new Vector3(0, 1300, 0));
            // end zone
            game.factory.makeEndZone_2x2x2(new Vector3(0, 3120 + 5, 0));


            game.factory.makeWorld_Grass_8x4(new Vector3(0, 2400, -300));
            game.factory.makeWorld_Grass_8x4(new Vector3(0, 2000, -300));
            game.factory.makeWorld_Grass_8x4(new Vector3(0, 1600, -300));
            game.factory.makeWorld_Grass_8x4(new Vector3(0, 1200, -300));

            game.factory.makeWorld_Grass_4x2(new Vector3(0, 2400, 300));
            game.factory.makeWorld_Grass_4x2(new Vector3(0, 2000, 300));
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(0, 2650, -300));
            // The block's two positions differ only in Z (0 and 300), spanning from the central
            // column to the 4x2 tiles at Z=300, at height 2500.
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(300, 2500, 0), new Vector3(300, 2500, 300),
                Vector3.Zero, Vector3.Zero, false, 3f, 600f, false);

            game.factory.makeWorld_Grass_10x6(new Vector3(0, 1800, 500));
            game.factory.makeWorld_Grass_10x6(new Vector3(0, 1400, 500));
            game.factory.makeWorld_Grass_10x6(new Vector3(0, 1000, 500));
            game.factory.makeWorld_Grass_10x6(new Vector3(0, 600, 500));
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(100, 2050, 500));
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(-100, 2350, 500));
            // This block is raised 150 above the 10x6 tile at Y=1800, giving 1800 + 150 = 1950.
            game.factory.makeWorld_Block_3x1x3(new Vector3(250, 1800 + 150, 50));
            game.factory.makeWorld_Grass_4x8(new Vector3(-500, 1200, -600));
            game.factory.makeWorld_Grass_4x8(new Vector3(-500, 800, -600));
            game.factory.makeWorld_Grass_4x4(new Vector3(-400, 1200, 0));
            game.factory.makeWorld_Grass_4x4(new Vector3(-400, 800, 0));

            game.factory.makeWorld_Grass_4x8(new Vector3(600, 1200, -500));
            game.factory.makeWorld_Grass_4x8(new Vector3(600, 800, -500));

            game.factory.makeWorld_Grass_6x10(new Vector3(500, 1200, 400));
            game.factory.makeWorld_Grass_6x10(new Vector3(500, 800, 400));

            game.factory.makeWorld_Grass_3x3(new Vector3(350, 1200, 1050));
            game.factory.makeWorld_Grass_3x3(new Vector3(350, 800, 1050));

            game.factory.makeWorld_Grass_2x2(new Vector3(600, 1200, 1000));
            game.factory.makeWorld_Grass_2x2(new Vector3(600, 800, 1000));

            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(200, 1350, -600));
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(-100, 1350, -600));
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(-300, 1450, 0));

            game.factory.makeWorld_Grass_3x3(new Vector3(50, 700, 950));
            // Three matching blocks at X -300, -500 and -700 each run between Y 800 and 400. Apart
            // from X, only the last numeric argument changes, rising by 400 per block (0, 400,
            // 800).
            game.factory.makeWorld_Block_2x2x4_Moving_wOffset(new Vector3(-300, 800, 1000), new Vector3(-300, 400, 1000),
                Vector3.Zero, Vector3.Zero, 3f, 0f, 0f, false);
            game.factory.makeWorld_Block_2x2x4_Moving_wOffset(new Vector3(-500, 800, 1000), new Vector3(-500, 400, 1000),
                Vector3.Zero, Vector3.Zero, 3f, 0f, 400f, false);
            game.factory.makeWorld_Block_2x2x4_Moving_wOffset(new Vector3(-700, 800, 1000), new Vector3(-700, 400, 1000),
                Vector3.Zero, Vector3.Zero, 3f, 0f, 800f, false);
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(100, 950, 900));

            game.factory.makeWorld_Grass_4x4(new Vector3(-1100, 300, 1000));
            // Bridges sit at Y 450 (300 + 150), at Z 1500 and 2500. Each lies midway between grass
            // tiles at Z 1000, 2000 and 3000.
            game.factory.makeWorld_Bridge_2x6(new Vector3(-1100, 300 + 150, 1500));

            game.factory.makeWorld_Grass_4x4(new Vector3(-1100, 300, 2000));
            game.factory.makeWorld_Bridge_2x6(new Vector3(-1100, 300 + 150, 2500));

            game.factory.makeWorld_Grass_4x4(new Vector3(-1100, 300, 3000));

            game.Skybox = new Skybox("Skyboxes/grass", game.levelContent);
            base.populateLevel();
        }
    }
}
