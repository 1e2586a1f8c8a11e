/*
 * Defines a second space level: start point, rim light and music are set in the constructor.
 * populateLevel places a sequence of leaps between metal pieces, launcher-served platform stacks,
 * a lattice of moving platforms and a conveyor run with static bombs, ending in an end zone. It
 * then attaches the skybox and calls the base implementation.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    public class Level2_3 : Level
    {
        public Level2_3(Game1 game)
            : base(game)
        {
            // Start is 200 above the first platform's Y of 0 and 50 further along +Z.
            startPosition = new Vector3(-250, 200, 200);
            RimLightColour = Color.LightBlue;
            levelMusic = "m_space";
        }

        public override void populateLevel()
        {
            game.factory.queueBombs_200(10);

            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-250, 0, 150));

            //Leap 1
            game.factory.makeWorld_Metal_2x1x4(new Vector3(0, 100, 0));

            // The Leap 1 slabs repeat every 400 units along -Z at Y 100.
            game.factory.makeWorld_Metal_2x1x4(new Vector3(0, 100, -400));

            game.factory.makeWorld_Metal_2x1x4(new Vector3(0, 100, -800));

            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-150, 100, -1200));

            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(150, 100, -1200));

            //Leap 2
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-150, 400, -1200));

            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(150, 400, -1200));
            
            // The launcher sits midway in height between the platform pairs at Y 100 and 400, and
            // 150 on the +Z side of them.
            game.factory.makeLauncher_Back_200(new Vector3(0,250,-1050),6,6000,1700);

            game.factory.makeWorld_Metal_4x1x2(new Vector3(300, 100, -950));

            // The block's two positions differ only in Y, from 500 at the Leap 3 height down to
            // 100 at the Leap 1 height; this call passes one more boolean than the platform
            // variant.
            game.factory.makeWorld_Block_3x1x3_Moving(new Vector3(450,500,-1200),new Vector3(450,100,-1200),Vector3.Zero,Vector3.Zero,false,4f,750,false);

            //Leap 3
            game.factory.makeWorld_Metal_2x1x4(new Vector3(-200, 500, -1550));
            game.factory.makeWorld_Metal_2x1x4(new Vector3(-200, 500, -1950));
            game.factory.makeWorld_Metal_2x1x4(new Vector3(-200, 500, -2350));
            game.factory.makeWorld_Metal_2x1x4(new Vector3(-200, 500, -2750));

            //Platform Area
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(350, 500, -1800));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(350, 500, -2100));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(350, 500, -2400));

            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(350, 800, -1800));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(350, 800, -2100));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(350, 800, -2400));

            // Launcher Y 650 is midway between the platform rows at 500 and 800, and X 200 is 150
            // on the -X side of the column at X 350.
            game.factory.makeLauncher_Left_200(new Vector3(200, 650, -1950),6,3000,1000);

            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-750, 500, -1900));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-750, 500, -2200));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-750, 500, -2500));

            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-750, 800, -1900));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-750, 800, -2200));
            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(-750, 800, -2500));

            // Mirror of the launcher above: 150 on the +X side of the column at X -750, again at Y
            // 650.
            game.factory.makeLauncher_Right_200(new Vector3(-600, 650, -2350), 6, 2500, 1000);
            
            //Leap 4
            game.factory.makeWorld_Metal_3x3x3(new Vector3(-200, 400, -3100));

            //Oh on top of all the leaping! Do you see those moving platforms jumping around?
            //Yeah, well their handy because youre going to need to JUMP onto them now...

            game.factory.makeWorld_Metal_3x3x3(new Vector3(-500, 700, -3100));
            // Blocks stack in 300-unit steps up to Y 1600 in two columns 600 apart, with the first
            // moving platform between them at X -200.
            game.factory.makeWorld_Metal_3x3x3(new Vector3(100, 700, -3100));

            game.factory.makeWorld_Metal_3x3x3(new Vector3(-500, 1000, -3100));
            game.factory.makeWorld_Metal_3x3x3(new Vector3(100, 1000, -3100));

            game.factory.makeWorld_Metal_3x3x3(new Vector3(100, 1300, -3100));

            game.factory.makeWorld_Metal_3x3x3(new Vector3(-500, 1600, -3100));
            game.factory.makeWorld_Metal_3x3x3(new Vector3(100, 1600, -3100));


            // Endpoints differ only in Y, 1000 to 1600, covering the height of the block columns
            // beside it.
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(-200, 1000, -3100), new Vector3(-200, 1600, -3100),Vector3.Zero,Vector3.Zero,false,5f,1000);
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(100, 1300, -2800), new Vector3(100, 1600, -2800), Vector3.Zero, Vector3.Zero, false, 5f, 1000);

            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(100, 1900, -2800), new Vector3(100, 2200, -2800), Vector3.Zero, Vector3.Zero, false, 5f, 1000);
            // From here the moving platforms stand in columns 300 apart along X at Z -2800, each
            // spanning 300 in Y, in a lower band 1300-1600 and an upper band 1900-2200;
            // neighbouring columns list their endpoints in opposite order.
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(400, 1600, -2800), new Vector3(400, 1300, -2800), Vector3.Zero, Vector3.Zero, false, 5f, 1000);

            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(400, 2200, -2800), new Vector3(400, 1900, -2800), Vector3.Zero, Vector3.Zero, false, 5f, 1000);
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(700, 1300, -2800), new Vector3(700, 1600, -2800), Vector3.Zero, Vector3.Zero, false, 5f, 1000);

            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(700, 1900, -2800), new Vector3(700, 2200, -2800), Vector3.Zero, Vector3.Zero, false, 5f, 1000);
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(1000, 1600, -2800), new Vector3(1000, 1300, -2800), Vector3.Zero, Vector3.Zero, false, 5f, 1000);

            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(1000, 2200, -2800), new Vector3(1000, 1900, -2800), Vector3.Zero, Vector3.Zero, false, 5f, 1000);


            game.factory.makeWorld_Metal_3x3x3(new Vector3(1300, 1600, -2800));
            // The exit blocks continue the 300 spacing along X from the last platform column at X
            // 1000.
            game.factory.makeWorld_Metal_3x3x3(new Vector3(1600, 1600, -2800));

            //Now its back to conveyers! who doesnt love em? They give you 50% off your speed...
            //Oh and multbombs. Just a few... 20!

            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(2100, 1700, -3000));

            // Conveyors step 500 along +X and 300 along -Z in pairs; each static bomb is placed
            // 100 above the second conveyor of its pair.
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(2100, 1700, -3300));
            game.factory.makeBombStatic_200(new Vector3(2100, 1800, -3300));

            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(2600, 1700, -3300));

            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(2600, 1700, -3600));
            game.factory.makeBombStatic_200(new Vector3(2600, 1800, -3600));

            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(3100, 1700, -3600));

            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(3100, 1700, -3900));
            game.factory.makeBombStatic_200(new Vector3(3100, 1800, -3900));

            // The end zone placed after this block is 160 above its Y of 1600.
            game.factory.makeWorld_Metal_3x3x3(new Vector3(3600, 1600, -3900));

            //And we're done.
            game.factory.makeEndZone_2x2x2(new Vector3(3600, 1760, -3900));

            // As in Level2_2, the skybox comes from game.levelContent and is assigned before the
            // base call.
            game.Skybox = new Skybox("Skyboxes/space", game.levelContent);
            base.populateLevel();
        }
    }
}
