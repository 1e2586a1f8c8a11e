using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Snow level: an ice run, a cloud staircase, a lift, clouds that fade once stepped on and an
    /// ice bridge to the goal.
    /// </summary>
    public class Level3_2 : Level
    {
        public Level3_2(Game1 game) : base(game)
        {
            // 100 above the 10x6 snow below, whose top is at 150.
            startPosition = new Vector3(0, 250, 100);
            RimLightColour = Color.LightBlue;
            levelMusic = "m_snow";
        }

        public override void populateLevel()
        {
            //Starting Area
            game.factory.makeWorld_Snow_10x6(new Vector3(0, -50, 0));
            game.factory.makeDeco_Snowman(new Vector3(-350, 250, 150));
            game.factory.makeDeco_WoodFence_20x200(new Vector3(475, 200, 0));
            game.factory.makeDeco_WoodFence_20x200(new Vector3(475, 200, 200));

            //Ice Run: the 200 high ice is level with the snow tops (150), 800 long.
            game.factory.makeWorld_Ice_2x2x4(new Vector3(0, 50, -500));
            game.factory.makeWorld_Ice_2x2x4(new Vector3(0, 50, -900));
            game.factory.makeWorld_Snow_4x4(new Vector3(0, -50, -1300));
            // Sits in the middle of the 4x4, 50 above its top.
            game.factory.makeBombStatic_100(new Vector3(0, 200, -1300));

            //Cloud Stairs: each cloud 100 higher with a 100 gap.
            game.factory.makeWorld_Cloud_400x50x200(new Vector3(0, 225, -1700));
            game.factory.makeWorld_Cloud_400x50x200(new Vector3(0, 325, -2000));
            game.factory.makeWorld_Cloud_400x50x200(new Vector3(0, 425, -2300));
            game.factory.makeWorld_Snow_4x4(new Vector3(0, 300, -2700));

            // Waits for the player; its top rises from 500, level with the 4x4, to 1000.
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(300, 200, -2700), new Vector3(300, 700, -2700), Vector3.Zero, Vector3.Zero, true, 4, 1000);
            game.factory.makeWorld_Snow_6x2(new Vector3(700, 750, -2700));
            game.factory.makeDeco_WoodFence_200x20(new Vector3(700, 1000, -2790));

            //Fading Clouds: each stays solid until stepped on, then fades over 1500 ms.
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(1200, 925, -2700), 1500, 1500, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(1500, 925, -2700), 1500, 1500, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(1800, 925, -2700), 1500, 1500, 2000, true);
            game.factory.makeWorld_Snow_4x4(new Vector3(2200, 750, -2700));
            game.factory.makeDeco_Snowman(new Vector3(2300, 1050, -2850));

            //Ice Bridge
            game.factory.makeWorld_Ice_4x2x2(new Vector3(2600, 850, -2700));
            game.factory.makeWorld_Snow_3x3(new Vector3(2950, 750, -2700));

            game.factory.makeEndZone_2x2x2(new Vector3(2950, 1050, -2700));

            game.Skybox = new Skybox("Skyboxes/snow", game.levelContent);
            base.populateLevel();
        }
    }
}
