using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Metal level: a conveyor run against the belt under crossfire, a lift, a sideways conveyor
    /// walk past a static bomb, a bombed corridor and a ferry to the goal.
    /// </summary>
    public class Level2_4 : Level
    {
        public Level2_4(Game1 game)
            : base(game)
        {
            // 100 above the metal block at the origin, whose top is at 150.
            startPosition = new Vector3(0, 250, 0);
            RimLightColour = Color.LightBlue;
            levelMusic = "m_space";
        }

        public override void populateLevel()
        {
            // Three launchers, each with about three bombs in the air at once.
            game.factory.queueBombs_100(12);

            game.factory.makeWorld_Metal_3x3x3(new Vector3(0, 0, 0));

            //Uphill Belt: the Back conveyors push +z, back toward the start.
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(0, 100, -400));
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(0, 100, -700));
            game.factory.makeWorld_Conveyor_3x1x3_Back(new Vector3(0, 100, -1000));
            // The launchers sit 100 into the side of their blocks and fire -x across the belt at
            // player height (bombs at y 200 over the conveyor tops at 150).
            game.factory.makeWorld_Metal_3x3x3(new Vector3(700, 200, -700));
            game.factory.makeLauncher_Left_100(new Vector3(600, 200, -700), 6, 1300, 1500);
            game.factory.makeWorld_Metal_3x3x3(new Vector3(700, 200, -1000));
            game.factory.makeLauncher_Left_100(new Vector3(600, 200, -1000), 6, 1300, 1500);
            game.factory.makeWorld_Metal_3x3x3(new Vector3(0, 0, -1400));

            // Waits for the player and rises 500, to 50 above the 4x1x2 landing.
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(350, 0, -1400), new Vector3(350, 500, -1400), Vector3.Zero, Vector3.Zero, true, 4f, 1000);
            game.factory.makeWorld_Metal_4x1x2(new Vector3(350, 600, -1750));

            //Side Drift
            game.factory.makeWorld_Conveyor_3x1x3_Right(new Vector3(350, 600, -2050));
            game.factory.makeWorld_Conveyor_3x1x3_Left(new Vector3(350, 600, -2350));
            // Sits on the -x half of the Left conveyor, so the belt pushes the player toward it.
            game.factory.makeBombStatic_100(new Vector3(250, 700, -2350));
            game.factory.makeWorld_Metal_3x3x3(new Vector3(350, 500, -2700));

            //Corridor
            game.factory.makeWorld_Metal_2x1x4(new Vector3(350, 600, -3150));
            game.factory.makeWorld_Metal_2x1x4(new Vector3(350, 700, -3650));
            // Fires +z down the corridor from its far end; the bombs run 1500 back to z -2600.
            game.factory.makeWorld_Metal_3x3x3(new Vector3(350, 800, -4200));
            game.factory.makeLauncher_Back_100(new Vector3(350, 800, -4100), 5, 1500, 2000);
            game.factory.makeWorld_Metal_3x3x3(new Vector3(700, 650, -3650));

            // Shuttles 600 along x without waiting, its top level with the blocks (800).
            game.factory.makeWorld_MetalPlatform_3x3x3_Moving(new Vector3(1050, 650, -3650), new Vector3(1650, 650, -3650), Vector3.Zero, Vector3.Zero, false, 4, 800);
            game.factory.makeWorld_Metal_3x3x3(new Vector3(1950, 650, -3650));

            game.factory.makeEndZone_2x2x2(new Vector3(1950, 900, -3650));

            game.Skybox = new Skybox("Skyboxes/space", game.levelContent);
            base.populateLevel();
        }
    }
}
