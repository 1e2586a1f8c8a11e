/*
 * Builds the final snow stage as a route of snow slabs and bridges joined by chains of phasing
 * clouds, with static bombs placed along them and an end zone at the finish. Within each cloud
 * chain the last factory argument grows by 1000 per cloud and restarts at 0 for the next chain.
 * The three arguments before it stay 1000, 1000, 2000. A skybox is assigned, and the base call
 * runs last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using _3D_Platformer;
//level 3, 5/5, "Snow World"
namespace _3D_Platformer
{
    public class Level3_5 : Level
    {
        //Constructor
        public Level3_5(Game1 game)
            : base(game)
        {
            // 22 * 50 = 1100 puts the spawn 200 up and 100 past the slab at z 1000.
            startPosition = new Vector3(0, 200, (22 * 50));
            //Centre
            RimLightColour = Color.LightBlue;
            levelMusic = "m_snow";
        }

        public override void populateLevel()
        {
            // The start is a slab at z 1000, then a bridge at z 500 raised to y 150, then a slab
            // at z 0.
            game.factory.makeWorld_Snow_4x4(new Vector3(0, 0, 1000));
            game.factory.makeWorld_Bridge_2x6(new Vector3(0, 150, 500));
            game.factory.makeWorld_Snow_4x4(new Vector3(0, 0, 0));

            // The first chain runs from z -400, through the row at z -700 (x 0, 300, 600), to z
            // -1000, with offsets 0 to 4000.
            game.factory.makeWorld_Cloud_200x50x400_Phasing_wOffset(new Vector3(0, 175, -400), 1000, 1000, 2000, 0);

            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(0, 175, -700), 1000, 1000, 2000, 1000);
            game.factory.makeWorld_Cloud_400x50x200_Phasing_wOffset(new Vector3(300, 175, -700), 1000, 1000, 2000, 2000);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(600, 175, -700), 1000, 1000, 2000, 3000);

            game.factory.makeWorld_Cloud_200x50x400_Phasing_wOffset(new Vector3(600, 175, -1000), 1000, 1000, 2000, 4000);

            // This slab lies beyond the first chain's end. The next two slabs each step up 100
            // while moving 200 in +X and -Z.
            game.factory.makeWorld_Snow_4x4(new Vector3(600, 0, -1400));

            game.factory.makeWorld_Snow_4x4(new Vector3(800, 1 * 100, -1600));
            game.factory.makeWorld_Snow_4x4(new Vector3(1000, 2 * 100, -1800));

            // The second chain has ten clouds at y 375, with offsets 0 to 9000. It loops through x
            // 1400, 1700, 2000 and 2300 toward z -2400.
            game.factory.makeWorld_Cloud_400x50x200_Phasing_wOffset(new Vector3(1400, 375, -1800), 1000, 1000, 2000, 0);

            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(1700, 375, -1800), 1000, 1000, 2000, 1000);
            game.factory.makeWorld_Cloud_200x50x400_Phasing_wOffset(new Vector3(1700, 375, -1500), 1000, 1000, 2000, 2000);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(1700, 375, -1200), 1000, 1000, 2000, 3000);

            game.factory.makeWorld_Cloud_400x50x200_Phasing_wOffset(new Vector3(2000, 375, -1200), 1000, 1000, 2000, 4000);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(2300, 375, -1200), 1000, 1000, 2000, 5000);

            game.factory.makeWorld_Cloud_200x50x400_Phasing_wOffset(new Vector3(2300, 375, -1500), 1000, 1000, 2000, 6000);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(2300, 375, -1800), 1000, 1000, 2000, 7000);
            game.factory.makeWorld_Cloud_200x50x400_Phasing_wOffset(new Vector3(2300, 375, -2100), 1000, 1000, 2000, 8000);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(2300, 375, -2400), 1000, 1000, 2000, 9000);

            // This bomb shares its position exactly with the cloud at (2000, 375, -1200).
            game.factory.makeBombStatic_100(new Vector3(2000, 375, -1200));

            // 4 * 50 = 200; this slab at z -2700 ends the second chain.
            game.factory.makeWorld_Snow_4x4(new Vector3(2300, 4 * 50, -2700));

            // The third chain climbs 50 per cloud, from y 375 to 575, as x falls from 2000 to
            // 1200, with offsets 0 to 4000.
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(2000, 375, -2700), 1000, 1000, 2000, 0);

            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(1800, 425, -2700), 1000, 1000, 2000, 1000);
            game.factory.makeWorld_Cloud_400x50x200_Phasing_wOffset(new Vector3(1600, 475, -2500), 1000, 1000, 2000, 2000);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(1400, 525, -2700), 1000, 1000, 2000, 3000);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(1200, 575, -2700), 1000, 1000, 2000, 4000);

            // This bomb is level with the chain's middle cloud at y 475, but 200 further along -Z.
            game.factory.makeBombStatic_100(new Vector3(1600, 475, -2700));

            // Slabs at y 400 lead toward -X to an 8x4 at y 800 (8 * 100). Between them, the three
            // clouds at x 400 step up 100 apiece, from 675 to 875.
            game.factory.makeWorld_Snow_4x4(new Vector3(900, 400, -2700));
            game.factory.makeWorld_Snow_4x8(new Vector3(500, 400, -2700));
            game.factory.makeWorld_Snow_8x4(new Vector3(-100, 8 * 100, -2700));

            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(400, 675, -2700), 1000, 1000, 2000, 0);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(400, 775, -2700), 1000, 1000, 2000, 1000);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(400, 875, -2700), 1000, 1000, 2000, 2000);

            // The bridge at y 950 points along -Z toward the slab at z -1700, y 800.
            game.factory.makeWorld_Bridge_2x6(new Vector3(-300, 950, -2200));

            game.factory.makeWorld_Snow_4x4(new Vector3(-300, 800, -1700));

            // The fourth chain sits at y 975. Four clouds run along +Z at x -300, then four
            // 400-wide clouds run along +X from 0 to 1200, with offsets 0 to 7000.
            game.factory.makeWorld_Cloud_200x50x400_Phasing_wOffset(new Vector3(-300, 975, -1300), 1000, 1000, 2000, 0);
            
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(-300, 975, -1000), 1000, 1000, 2000, 1000);
            game.factory.makeWorld_Cloud_200x50x400_Phasing_wOffset(new Vector3(-300, 975, -700), 1000, 1000, 2000, 2000);
            game.factory.makeWorld_Cloud_200x50x200_Phasing_wOffset(new Vector3(-300, 975, -400), 1000, 1000, 2000, 3000);

            game.factory.makeWorld_Cloud_400x50x200_Phasing_wOffset(new Vector3(0, 975, -400), 1000, 1000, 2000, 4000);
            game.factory.makeWorld_Cloud_400x50x200_Phasing_wOffset(new Vector3(400, 975, -400), 1000, 1000, 2000, 5000);
            game.factory.makeWorld_Cloud_400x50x200_Phasing_wOffset(new Vector3(800, 975, -400), 1000, 1000, 2000, 6000);
            game.factory.makeWorld_Cloud_400x50x200_Phasing_wOffset(new Vector3(1200, 975, -400), 1000, 1000, 2000, 7000);


            // The bombs sit 25 above the chain, at y 1000. One is over the x -300 run and one is
            // between the clouds at x 0 and 400. The 200 bomb sits directly over the cloud at x
            // 800.
            game.factory.makeBombStatic_100(new Vector3(-300, 1000, -800));
            game.factory.makeBombStatic_100(new Vector3(200, 1000, -400));
            game.factory.makeBombStatic_200(new Vector3(800, 1000, -400));

            // The final slab lies beyond the chain's last cloud at x 1200, and the end zone sits
            // 200 above it.
            game.factory.makeWorld_Snow_4x4(new Vector3(1600, 8 * 100, -400));
            game.factory.makeEndZone_2x2x2(new Vector3(1600, 1000, -400));

            game.Skybox = new Skybox("Skyboxes/snow", game.levelContent); 

            base.populateLevel();
        }
    }
}
