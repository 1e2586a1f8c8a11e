/*
 * Builds one level. The constructor sets the spawn point, the rim light colour and the music key.
 * populateLevel asks game.factory to queue twelve bombs and then create every block, platform,
 * conveyor, bomb launcher, moving piece and the end zone at fixed world coordinates. The course
 * runs from near the origin along negative Z, turns along positive X at about Z -1900, and climbs
 * by a lift to about Y 1150. It then returns along negative X at Z -3100 to the end zone. The
 * skybox is assigned last, just before the base class finishes population.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace _3D_Platformer
{
    public class Level2_1:Level
    {
        public Level2_1(Game1 game):base(game)
        {
            // The spawn is 250 above the Y of -200 given to the six launcher-area platforms.
            startPosition = new Vector3(0, 50, 0);
            RimLightColour = Color.LightBlue;
            // levelMusic and RimLightColour are not declared here, so they come from Level and are
            // only assigned.
            levelMusic = "m_space";
        }

        public override void populateLevel()
        {
            // This runs before any of the four makeLauncher calls further down; 12 is passed to
            // the factory unchanged.
            game.factory.queueBombs_100(12);
            
            //Launcher Area
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-150, -200, -150));
            // With the lines around it, this forms a 2-by-3 grid of platforms at Y -200, 300
            // apart: X at -150 and 150, Z at -150, 150 and 450.
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(150, -200, -150));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(150, -200, 150));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-150, -200, 150));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(150, -200, 450));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-150, -200, 450));

            // The two raised blocks at Y 50 sit 50 outward on X from the grid's columns, at its
            // far end (Z 500).
            game.factory.makeWorld_Metal_2x2x2(new Vector3(200, 50, 500));
            game.factory.makeWorld_Metal_2x2x2(new Vector3(-200, 50, 500));

            //Phantom Walk
            game.factory.makeWorld_Metal_2x1x3(new Vector3(0, -100, -450));

            //Serpentine Stairs
            game.factory.makeWorld_Metal_4x1x2(new Vector3(100, -100, -700));
            // The stairs step from X 100 to 200 while Z drops by 300 each piece, ending at Z -1300
            // where Ocular Training joins.
            game.factory.makeWorld_Metal_2x1x4(new Vector3(200, -100, -1000));
            game.factory.makeWorld_Metal_2x2x2(new Vector3(200, -100, -1300));

            //Ocular Training
            game.factory.makeWorld_Metal_2x1x2(new Vector3(0, -100, -1300));
            // Ocular Training forms a loop. It goes from the block at X 200, Z -1300 across to X
            // -200, down the 2x1x4 piece to Z -1900, then back to X 200, with 2x1x2 pieces
            // bridging at X 0.
            game.factory.makeWorld_Metal_2x2x2(new Vector3(-200, -100, -1300));
            game.factory.makeWorld_Metal_2x1x4(new Vector3(-200, -100, -1600));
            game.factory.makeWorld_Metal_2x2x2(new Vector3(-200, -100, -1900));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(0, -100, -1900));
            game.factory.makeWorld_Metal_2x2x2(new Vector3(200, -100, -1900));

            //Defender
            game.factory.makeWorld_Metal_3x3x3(new Vector3(-200, 50, -2300));
            game.factory.makeWorld_Metal_3x3x3(new Vector3(200, 50, -2300));
            // Each launcher sits 100 toward +Z from its 3x3x3 block at Z -2300; the numbers 6,
            // 4750 and 2700 go straight to the factory.
            game.factory.makeLauncher_Back_100(new Vector3(-200, 50, -2200), 6, 4750, 2700);
            game.factory.makeLauncher_Back_100(new Vector3(200, 50, -2200), 6, 4750, 2700);

            //Rising Chasm
            game.factory.makeWorld_Metal_4x1x2(new Vector3(500, -100, -1900));
            game.factory.makeWorld_Metal_2x1x4(new Vector3(800, -100, -1900));

            //Moonwalk
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(1050, -150, -2050));
            // The four Moonwalk platforms make a square 300 on a side around the point (1200,
            // -150, -1900).
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(1050, -150, -1750));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(1350, -150, -2050));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(1350, -150, -1750));

            //Star of Deceit
            game.factory.makeWorld_Conveyor_3x1x3_Left(new Vector3(1650, -50, -1900));
            game.factory.makeWorld_Conveyor_3x1x3_Left(new Vector3(1850, -50, -1900));
            game.factory.makeWorld_Conveyor_3x1x3_Left(new Vector3(2050, -50, -1900));

            //Decoy Bombardment
            game.factory.makeLauncher_Back_100(new Vector3(1800, 50, -2300), 6, 2500, 1000);
            // Blocks at Z -2400 and -1300 bracket the Decoy launcher, which sits 100 in front of
            // the first.
            game.factory.makeWorld_Metal_3x3x3(new Vector3(1800, 50, -2400));
            game.factory.makeWorld_Metal_3x3x3(new Vector3(1800, 50, -1300));

            //Planet Dash
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(2250, -100, -2050));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(2250, -100, -1750));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(2550, -100, -1900));
            // From X 2850 the conveyors come in pairs at Z -2050 and -1750, alternating Forward,
            // Back, Forward every 300 on X.
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(2850, 0, -2050));
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(2850, 0, -1750));
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(3150, 0, -2050));
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(3150, 0, -1750));
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(3450, 0, -2050));
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(3450, 0, -1750));
            
            //Scenic Route
            game.factory.makeWorld_Metal_4x1x2(new Vector3(3800, 50, -1900));
            game.factory.makeWorld_Metal_4x1x2(new Vector3(4200, 100, -1900));
            game.factory.makeWorld_Metal_2x1x3(new Vector3(4500, 150, -1900));
            game.factory.makeWorld_Metal_2x1x3(new Vector3(5000, 150, -1900));
            // At Y 150, eight pieces ring the point (4750, -1900): 2x1x3 at X 4500 and 5000, 3x1x2
            // at Z -1650 and -2150, and 2x1x2 in the corners.
            game.factory.makeWorld_Metal_3x1x2(new Vector3(4750, 150, -1650));
            game.factory.makeWorld_Metal_3x1x2(new Vector3(4750, 150, -2150));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(4500, 150, -1650));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(4500, 150, -2150));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(5000, 150, -1650));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(5000, 150, -2150));
            // This lift, placed in the ring's centre, travels from Y 25 to 1050, a rise of 1025;
            // the remaining arguments go to the factory as they are.
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(4750, 25, -1900), new Vector3(4750, 1050, -1900), Vector3.Zero, Vector3.Zero, true, 4f, 1500);
            // The upper ring repeats the lower one piece for piece, exactly 1000 higher.
            game.factory.makeWorld_Metal_2x1x3(new Vector3(4500, 1150, -1900));
            game.factory.makeWorld_Metal_2x1x3(new Vector3(5000, 1150, -1900));
            game.factory.makeWorld_Metal_3x1x2(new Vector3(4750, 1150, -1650));
            game.factory.makeWorld_Metal_3x1x2(new Vector3(4750, 1150, -2150));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(4500, 1150, -1650));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(4500, 1150, -2150));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(5000, 1150, -1650));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(5000, 1150, -2150));
            game.factory.makeWorld_Metal_4x1x2(new Vector3(5300, 1150, -1900));

            //Up Forty
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(5650, 1100, -1900));
            // Five platforms at X 5650 step 300 along -Z from -1900 to -3100, with a launcher at Z
            // -1700 and blocks closing both ends at Z -1600 and -3400.
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(5650, 1100, -2200));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(5650, 1100, -2500));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(5650, 1100, -2800));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(5650, 1100, -3100));
            game.factory.makeLauncher_Forward_100(new Vector3(5650, 1350, -1700), 4, 1500, 1800);
            game.factory.makeWorld_Metal_3x3x3(new Vector3(5650, 1350, -1600));
            game.factory.makeWorld_Metal_3x3x3(new Vector3(5650, 1350, -3400));
            game.factory.makeWorld_Metal_3x3x3(new Vector3(5350, 1050, -3100));
            
            //Blocks
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(5100, 1100, -3100), new Vector3(4700, 1100, -3100), Vector3.Zero, Vector3.Zero, false, 5, 500, false);
            // The two moving blocks travel toward each other, one from X 5100 to 4700 and the
            // other from 4100 to 4500, so their inner end points stay 200 apart.
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(4100, 1100, -3100), new Vector3(4500, 1100, -3100), Vector3.Zero, Vector3.Zero, false, 5, 500, false);
            game.factory.makeWorld_Metal_3x3x3(new Vector3(3850, 1050, -3100));

            // The lifts come in pairs at Z -3250 and -2950. The pair at X 3550 rises from 1050 to
            // 1300, and the pair at X 3250 descends from 1550 to 1300, so both pairs meet at
            // height 1300.
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(3550, 1050, -3250), new Vector3(3550, 1300, -3250), Vector3.Zero, Vector3.Zero, false, 7, 600);
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(3550, 1050, -2950), new Vector3(3550, 1300, -2950), Vector3.Zero, Vector3.Zero, false, 7, 600);

            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(3250, 1550, -3250), new Vector3(3250, 1300, -3250), Vector3.Zero, Vector3.Zero, false, 7, 600);
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(3250, 1550, -2950), new Vector3(3250, 1300, -2950), Vector3.Zero, Vector3.Zero, false, 7, 600);

            game.factory.makeWorld_Metal_3x3x3(new Vector3(2950, 1550, -3100));

            game.factory.makeWorld_Metal_4x1x2(new Vector3(2650, 1750, -3100));

            game.factory.makeWorld_Metal_3x3x3(new Vector3(2300, 1650, -3100));

            // The end zone sits 160 above the 3x3x3 block at (2300, 1650, -3100), the last piece
            // placed.
            game.factory.makeEndZone_2x2x2(new Vector3(2300, 1810, -3100));

            game.Skybox = new Skybox("Skyboxes/space", game.levelContent);
            // This runs after every make call and the skybox assignment, so the base class sees
            // the whole layout.
            base.populateLevel();
        }
    }
}
