using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Last metal level: rising steps, a conveyor dash through crossfire, a pair of lifts that
    /// meet halfway, a two-lane walkway with static and launched bombs, and a lift to the goal.
    /// </summary>
    public class Level2_5 : Level
    {
        public Level2_5(Game1 game)
            : base(game)
        {
            // 100 above the platform at z 150, whose top is at 150.
            startPosition = new Vector3(0, 250, 150);
            RimLightColour = Color.LightBlue;
            levelMusic = "m_space";
        }

        public override void populateLevel()
        {
            // At most three bombs in the air per launcher, fewer from the last one.
            game.factory.queueBombs_200(10);

            game.factory.makeWorld_MetalPlatform_3x3x3(new Vector3(0, 0, 150));

            //Zig Zag: each step 100 higher.
            game.factory.makeWorld_Metal_2x1x3(new Vector3(0, 100, -250));
            game.factory.makeWorld_Metal_2x1x3(new Vector3(200, 200, -600));
            game.factory.makeWorld_Metal_2x1x3(new Vector3(0, 300, -950));

            //Crossfire: the Forward belts carry the player on toward the block at z -2250 while
            // the launchers fire across them; the 200 bombs at y 450 cover the belt tops at 350.
            // The two lines of fire are 450 apart, so the player can wait between them.
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(0, 300, -1300));
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(0, 300, -1600));
            game.factory.makeWorld_Conveyor_3x1x3_Forward(new Vector3(0, 300, -1900));
            game.factory.makeLauncher_Right_200(new Vector3(-600, 450, -1450), 6, 1200, 1600);
            game.factory.makeLauncher_Left_200(new Vector3(600, 450, -1900), 6, 1200, 1600);
            game.factory.makeWorld_Metal_3x3x3(new Vector3(0, 200, -2250));

            // One lift rises from 350 to 600 while the other sinks from 850 to 600, so they meet
            // level halfway; the second then carries the player back up to the block at 850.
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(300, 200, -2250), new Vector3(300, 450, -2250), Vector3.Zero, Vector3.Zero, false, 6, 600);
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(600, 700, -2250), new Vector3(600, 450, -2250), Vector3.Zero, Vector3.Zero, false, 6, 600);
            game.factory.makeWorld_Metal_3x3x3(new Vector3(900, 700, -2250));

            //Two Lanes: a 400 wide walkway; each static bomb blocks one lane.
            game.factory.makeWorld_Metal_4x1x2(new Vector3(900, 800, -2550));
            game.factory.makeWorld_Metal_4x1x2(new Vector3(900, 800, -2750));
            game.factory.makeWorld_Metal_4x1x2(new Vector3(900, 800, -2950));
            game.factory.makeWorld_Metal_4x1x2(new Vector3(900, 800, -3150));
            // The bombs leave a gap of 200 between them to change lanes in.
            game.factory.makeBombStatic_200(new Vector3(800, 950, -2650));
            game.factory.makeBombStatic_200(new Vector3(1000, 950, -3050));
            // Fires +z down the x 1000 lane, the one the player must take to pass the first bomb.
            // Bombs come 1350 apart and stop 1000 on, at z -2500, short of the block at z -2250.
            game.factory.makeLauncher_Back_200(new Vector3(1000, 950, -3500), 5, 1000, 4500);

            game.factory.makeWorld_Metal_3x3x3(new Vector3(450, 700, -3150));
            // Waits for the player and rises 500, to the level of the last block.
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(150, 700, -3150), new Vector3(150, 1200, -3150), Vector3.Zero, Vector3.Zero, true, 4f, 1000);
            game.factory.makeWorld_Metal_3x3x3(new Vector3(-200, 1200, -3150));

            game.factory.makeEndZone_2x2x2(new Vector3(-200, 1450, -3150));

            game.Skybox = new Skybox("Skyboxes/space", game.levelContent);
            base.populateLevel();
        }
    }
}
