/*
 * Defines a space-themed level by setting its start point, rim light and music, then placing its
 * pieces through game.factory. populateLevel builds a route of conveyors, metal blocks, launchers
 * and moving platforms that climbs from ground level near the origin to an end zone about 1460
 * units up. It then attaches a skybox before handing over to the base implementation.
 */
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    public class Level2_2 : Level
    {
        public Level2_2(Game1 game)
            : base(game)
        {
            // The start sits 200 units above the first metal block, which is placed at height 0.
            startPosition = new Vector3(0, 200, 50);
            RimLightColour = Color.LightBlue;
            levelMusic = "m_space";
        }

        public override void populateLevel()
        {
            // Uses the _100 bomb queue, matching the _100 launchers in this level, where Level2_3
            // pairs _200 of each.
            game.factory.queueBombs_100(10);

            game.factory.makeWorld_Metal_3x3x3(new Vector3(0, 0, -50));

            // Conveyor pieces step 300 units along -Z; the second row repeats the Back, Back,
            // Forward order 100 units higher.
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(0, 200, -450));
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(0, 200, -750));
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(0, 200, -1050));

            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(0, 300, -1450));
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(0, 300, -1750));
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(0, 300, -2050));

            game.factory.makeWorld_Metal_3x3x3(new Vector3(0, 300, -2450));

            // Two platform pairs 300 apart in X and Z; the side conveyors at Z -2900 run midway
            // between them.
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-150, 400, -2750));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(150, 400, -2750));

            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-150, 400, -3050));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(150, 400, -3050));

            game.factory.makeWorld_Conveyor_3x1x3_Right(new Vector3(450, 500, -2900));
            game.factory.makeWorld_Conveyor_3x1x3_Right(new Vector3(750, 500, -2900));
            game.factory.makeWorld_Conveyor_3x1x3_Right(new Vector3(1050, 500, -2900));

            game.factory.makeWorld_Metal_3x2x3(new Vector3(1350, 450, -2900));

            game.factory.makeWorld_Metal_3x3x3(new Vector3(-500, 600, -2900));
            game.factory.makeWorld_Metal_3x3x3(new Vector3(-500, 900, -2900));

            //One of the better parts of this level: Launcher Racer!
            //Units 3 - 9: accessable only by launcher
            //Units 11 - 3: accessable only from the top. If they don't fall off the edge!

            game.factory.makeWorld_Metal_3x3x3(new Vector3(1600, 600, -2900));
            // Each launcher sits 100 units on the -X side of the block at the same height and Z,
            // the same 100 offset used for the Back and Forward launchers below.
            game.factory.makeLauncher_Left_100(new Vector3(1500, 600, -2900), 7,5000,2100);

            game.factory.makeWorld_Metal_3x3x3(new Vector3(1600, 900, -2900));
            game.factory.makeLauncher_Left_100(new Vector3(1500, 900, -2900), 7,5000,2100);

            //Large drop, make sure player has fallen before the conveyer starts
            //up above they may have jumped and effect is halved!
            game.factory.makeWorld_Metal_3x2x3(new Vector3(1350, 450, -3200));
            game.factory.makeWorld_Metal_3x2x3(new Vector3(1350, 450, -3500));

            game.factory.makeWorld_Conveyor_3x1x3_Right(new Vector3(1350, 600, -3800));
            game.factory.makeWorld_Conveyor_3x1x3_Right(new Vector3(1050, 600, -3800));

            game.factory.makeWorld_Metal_3x2x3(new Vector3(1050, 650, -4100));

            //and the other way down...
            game.factory.makeWorld_Conveyor_3x1x3_Left(new Vector3(1350, 800, -4400));
            game.factory.makeWorld_Conveyor_3x1x3_Left(new Vector3(1050, 800, -4400));

            game.factory.makeWorld_Metal_3x2x3(new Vector3(1350, 850, -4700));

            game.factory.makeWorld_Conveyor_3x1x3_Left(new Vector3(1350, 900, -5100));
            // Each following conveyor is 400 units further along -X and 50 higher, ending at the
            // block at X 150, Y 1000.
            game.factory.makeWorld_Conveyor_3x1x3_Left(new Vector3(950, 950, -5100));
            game.factory.makeWorld_Conveyor_3x1x3_Left(new Vector3(550, 1000, -5100));

            game.factory.makeWorld_Metal_3x2x3(new Vector3(150, 1000, -5100));

            // Slabs 250 either side of Z -5100 flank the crossing; the same pair is repeated at X
            // -1300 on the far side.
            game.factory.makeWorld_Metal_4x1x2(new Vector3(0, 1050, -5350));
            game.factory.makeWorld_Metal_4x1x2(new Vector3(0, 1050, -4850));

            // Start and end differ only by 1000 in X, each end 300 from the blocks at X 150 and X
            // -1450.
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(-150, 925, -5100), new Vector3(-1150, 925, -5100), Vector3.Zero,Vector3.Zero,true,4,1000);

            game.factory.makeWorld_Metal_3x3x3(new Vector3(-650, 1150, -5500));
            // This launcher is 100 on the +Z side of its block; the lone block at Z -4200 is 1300
            // further along +Z at the same height.
            game.factory.makeLauncher_Back_100(new Vector3(-650, 1150, -5400), 7,3000,1300);

            game.factory.makeWorld_Metal_3x3x3(new Vector3(-650, 1150, -4200));

            game.factory.makeWorld_Metal_3x2x3(new Vector3(-1450, 1000, -5100));

            game.factory.makeWorld_Metal_4x1x2(new Vector3(-1300, 1050, -5350));
            game.factory.makeWorld_Metal_4x1x2(new Vector3(-1300, 1050, -4850));
            game.factory.makeWorld_Metal_2x2x2(new Vector3(-1700, 1100, -5050));

            game.factory.makeWorld_Metal_3x2x3(new Vector3(-1650, 1200, -4800));
            game.factory.makeWorld_Metal_2x1x3(new Vector3(-1400, 1250, -4600));
            game.factory.makeWorld_Metal_2x1x4(new Vector3(-1900, 1250, -4650));

            // Endpoints differ only in Z, a 2400 span; the two conveyors at Y 1325 sit 200 above
            // it, at Z -3700 and -2900 inside that span.
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(-1650, 1125, -4500), new Vector3(-1650, 1125, -2100),Vector3.Zero,Vector3.Zero,true,4,1000);

            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(-1650, 1325, -3700));
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(-1650, 1325, -2900));

            game.factory.makeWorld_Metal_3x2x3(new Vector3(-1650, 1200, -1800));

            game.factory.makeWorld_Metal_2x1x4(new Vector3(-1900, 1250, -1950));
            game.factory.makeWorld_Metal_2x1x4(new Vector3(-1400, 1250, -1950));

            game.factory.makeWorld_Metal_3x2x3(new Vector3(-1650, 1300, -1500));
            game.factory.makeWorld_Metal_3x3x3(new Vector3(-1350, 1450, -1500));

            game.factory.makeWorld_Metal_3x2x3(new Vector3(-1650, 1300, -1200));
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(-1350, 1300, -1200));

            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(-1350, 1300, -900));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(-1100, 1300, -750));

            // Conveyors along X -1350 run Forward then Back in pairs, each pair followed by a
            // small block at X -1100.
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(-1350, 1300, -600));
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(-1350, 1300, -300));
            game.factory.makeWorld_Metal_2x1x2(new Vector3(-1100, 1300, -150));

            game.factory.makeWorld_Conveyor_3x1x3_Right(new Vector3(-1350, 1300, 0));
            game.factory.makeWorld_Conveyor_3x1x3_Right(new Vector3(-1350, 1300, 300));

            game.factory.makeWorld_Metal_3x3x3(new Vector3(-1350, 1450, 600));
            // Here the launcher is 100 on the -Z side of its block.
            game.factory.makeLauncher_Forward_100(new Vector3(-1350, 1450, 500), 4,3200,2100);

            game.factory.makeWorld_Metal_3x3x3(new Vector3(-1650, 1300, 300));
            // The end zone placed after this block sits 160 above its Y of 1300, the same offset
            // Level2_3 uses.
            game.factory.makeWorld_Metal_3x3x3(new Vector3(-1950, 1300, 300));

            //The end is near (tm)
            game.factory.makeEndZone_2x2x2(new Vector3(-1950, 1460, 300));

            // The skybox is loaded through game.levelContent, not game.Content as the pause screen
            // uses, and is set before the base populateLevel call.
            game.Skybox = new Skybox("Skyboxes/space", game.levelContent);
            base.populateLevel();
        }
    }
}
