/*
 * Defines a grass level: the constructor sets a start position and a music string, and
 * populateLevel builds the layout through a sequence of game.factory calls at fixed world
 * coordinates, then assigns a grass skybox and calls the base populateLevel. The placed
 * coordinates run from near the start out along negative Z and positive X, climb to Y 2700 around
 * Z -4600, and turn back toward X 700, where the end zone sits.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    public class Level1_5 : Level
    {
        public Level1_5(Game1 game) : base(game)
        {
            startPosition = new Vector3(0, 200, 700);
            levelMusic = "m_grass";
        }

        public override void populateLevel()
        {
            game.factory.makeWorld_Grass_4x8(new Vector3(0, 0, 400));
            game.factory.makeWorld_Grass_4x4(new Vector3(0, 300, -200));
            game.factory.makeWorld_Grass_3x3(new Vector3(0, 100, 50));
            game.factory.makeWorld_Grass_2x2(new Vector3(0, 200, 0));
            game.factory.makeWorld_Bridge_2x6(new Vector3(0, 450, -700));
            game.factory.makeWorld_Grass_8x4(new Vector3(200, 300, -1200));
            // These four calls differ in X (900, 1400, 1900, 2400, spaced 500) and in their two Y
            // values: the first and third give Y 450 then -500, the second and fourth Y 50 then
            // 1000, so neighbours start at opposite ends.
            game.factory.makeWorld_Block_3x1x3_Moving(new Vector3(900, 450, -1200), new Vector3(900, -500, -1200), Vector3.Zero, Vector3.Zero, true, 6, 1000, false);
            game.factory.makeWorld_Block_3x1x3_Moving(new Vector3(1400, 50, -1200), new Vector3(1400, 1000, -1200), Vector3.Zero, Vector3.Zero, true, 6, 1000, false);
            game.factory.makeWorld_Block_3x1x3_Moving(new Vector3(1900, 450, -1200), new Vector3(1900, -500, -1200), Vector3.Zero, Vector3.Zero, true, 6, 1000, false);
            game.factory.makeWorld_Block_3x1x3_Moving(new Vector3(2400, 50, -1200), new Vector3(2400, 1000, -1200), Vector3.Zero, Vector3.Zero, true, 6, 1000, false);
            game.factory.makeWorld_Grass_4x4(new Vector3(2900, 400, -1200));
            game.factory.makeWorld_Grass_4x4(new Vector3(2900, 500, -1600));
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(2900, 750, -1700));
            game.factory.makeWorld_Grass_4x8(new Vector3(2900, 900, -2200));
            game.factory.makeWorld_Bouncy_2x1x2(new Vector3(2900, 1150, -2300));
            game.factory.makeWorld_Grass_4x4(new Vector3(2900, 1100, -2800));
            game.factory.makeWorld_Grass_4x4(new Vector3(2900, 1500, -2800));
            game.factory.makeWorld_Block_2x2x4_Moving(new Vector3(2900, 1400, -2800), new Vector3(2900, 1400, -2600), Vector3.Zero, Vector3.Zero, false, 4, 1750, false);
            // This call and the next both name Z -3700 as their second point, one starting from Z
            // -3200 and the other from -4200, at X 2900 and 3100.
            game.factory.makeWorld_Block_2x1x2_Moving(new Vector3(2900, 1650, -3200), new Vector3(2900, 1650, -3700), Vector3.Zero, Vector3.Zero, false, 5, 1000);
            game.factory.makeWorld_Block_2x1x2_Moving(new Vector3(3100, 1650, -4200), new Vector3(3100, 1650, -3700), Vector3.Zero, Vector3.Zero, false, 5, 1000);
            game.factory.makeWorld_Grass_4x4(new Vector3(3100, 1500, -4600));
            game.factory.makeWorld_Bridge_6x2(new Vector3(2600, 1650, -4600));
            game.factory.makeWorld_Grass_4x8(new Vector3(2100, 1500, -4600));
            // Three 4x8 grass pieces are stacked at the same X and Z, every 400 in Y (1900, 2300,
            // 2700).
            game.factory.makeWorld_Grass_4x8(new Vector3(1700, 1900, -4600));
            game.factory.makeWorld_Grass_4x8(new Vector3(1700, 2300, -4600));
            game.factory.makeWorld_Grass_4x8(new Vector3(1700, 2700, -4600));
            // The three bouncy calls rise 350 in Y each time (1750, 2100, 2450) and swap the order
            // of their two Z values, -4900 and -4300.
            game.factory.makeWorld_Bouncy_2x1x2_Moving(new Vector3(2000, 1750, -4900), new Vector3(2000, 1750, -4300), Vector3.Zero, Vector3.Zero, false, 4, 500);
            game.factory.makeWorld_Bouncy_2x1x2_Moving(new Vector3(2000, 2100, -4300), new Vector3(2000, 2100, -4900), Vector3.Zero, Vector3.Zero, false, 4, 500);
            game.factory.makeWorld_Bouncy_2x1x2_Moving(new Vector3(2000, 2450, -4900), new Vector3(2000, 2450, -4300), Vector3.Zero, Vector3.Zero, false, 4, 500);
            game.factory.makeWorld_Bridge_6x2(new Vector3(1200, 2850, -4600));
            game.factory.makeWorld_Grass_4x4(new Vector3(700, 2700, -4600));
            // 2220 + 700 gives Y 2920, 220 above the grass piece at (700, 2700, -4600).
            game.factory.makeEndZone_2x2x2(new Vector3(700, 2220 + 700, -4600));
            game.Skybox = new Skybox("Skyboxes/grass", game.levelContent);
            // Runs after every factory call and the Skybox assignment, so the base method sees
            // them already in place.
            base.populateLevel();
        }
    }
}
