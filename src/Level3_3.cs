using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Snow level: a run of timed fading clouds, an icy staircase, a lift, static clouds beside
    /// bombs, an ice slide and fading clouds up to the goal.
    /// </summary>
    public class Level3_3 : Level
    {
        public Level3_3(Game1 game) : base(game)
        {
            // 100 above the 8x4 snow below, whose top is at 150.
            startPosition = new Vector3(0, 250, 0);
            RimLightColour = Color.LightBlue;
            levelMusic = "m_snow";
        }

        public override void populateLevel()
        {
            game.factory.makeWorld_Snow_8x4(new Vector3(0, -50, 0));
            game.factory.makeDeco_Snowman(new Vector3(300, 250, 100));
            game.factory.makeDeco_WoodFence_200x20(new Vector3(-200, 200, 190));

            // Offsets grow by 1000 along the run, so each cloud fades 1000 ms after the one
            // before it.
            game.factory.makeWorld_Cloud_200x50x400_Phasing_wOffset(new Vector3(0, 175, -450), 1000, 1000, 2000, 0);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(0, 175, -800), 1000, 1000, 2000, 1000);
            game.factory.makeWorld_Cloud_200x50x400_Phasing_wOffset(new Vector3(0, 175, -1150), 1000, 1000, 2000, 2000);
            game.factory.makeWorld_Snow_4x4(new Vector3(0, -50, -1600));

            //Icy Stairs: each ice block 100 higher; a slide stops against the next step.
            game.factory.makeWorld_Ice_2x2x2(new Vector3(300, 150, -1600));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(500, 250, -1600));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(700, 350, -1600));
            game.factory.makeWorld_Snow_4x4(new Vector3(1000, 250, -1600));
            // Sits in the middle of the 4x4, 50 above its top.
            game.factory.makeBombStatic_100(new Vector3(1000, 500, -1600));

            // Waits for the player; its top rises from 450, level with the 4x4, to 950.
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(1000, 150, -1900), new Vector3(1000, 650, -1900), Vector3.Zero, Vector3.Zero, true, 4, 1000);
            game.factory.makeWorld_Snow_4x2(new Vector3(1000, 750, -2200));

            //Cloud Walk: the bombs leave a lane on the +x side of each cloud.
            game.factory.makeWorld_Cloud_400x50x200(new Vector3(1000, 925, -2500));
            game.factory.makeWorld_Cloud_400x50x200(new Vector3(1000, 925, -2800));
            game.factory.makeBombStatic_100(new Vector3(900, 1000, -2500));
            game.factory.makeBombStatic_100(new Vector3(850, 1000, -2800));

            //Ice Slide: 800 of ice level with the cloud tops (950).
            game.factory.makeWorld_Ice_2x2x4(new Vector3(1100, 850, -3200));
            game.factory.makeWorld_Ice_2x2x4(new Vector3(1100, 850, -3600));
            game.factory.makeWorld_Snow_4x4(new Vector3(1100, 750, -4000));

            // Solid until stepped on, then each fades over 1000 ms; each is 100 and 50 higher.
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(1500, 1025, -4000), 1000, 1000, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(1800, 1075, -4000), 1000, 1000, 2000, true);
            game.factory.makeWorld_Snow_4x4(new Vector3(2200, 900, -4000));
            game.factory.makeDeco_WoodFence_20x200(new Vector3(2390, 1150, -4000));

            game.factory.makeEndZone_2x2x2(new Vector3(2200, 1200, -4000));

            game.Skybox = new Skybox("Skyboxes/snow", game.levelContent);
            base.populateLevel();
        }
    }
}
