/*
 * Builds a snow level: the constructor sets a start position, a light blue RimLightColour and a
 * music string, and populateLevel places snow, ice, cloud, bridge, moving-block, fence, snowman
 * and bomb pieces through game.factory at fixed world coordinates, grouped by the section
 * comments. The layout starts near the origin, runs along positive X to about X 3500, turns along
 * negative Z, comes back through the ice pieces toward negative X and ends at an end zone at
 * (-650, 1720, -400). The snow skybox is assigned before base.populateLevel is called last.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    public class Level3_1 : Level
    {
        public Level3_1(Game1 game) : base(game)
        {
            startPosition = new Vector3(0, 250, 700);
            RimLightColour = Color.LightBlue;
            levelMusic = "m_snow";
        }

        public override void populateLevel()
        {
            //Starting Area
            game.factory.makeWorld_Snow_10x6(new Vector3(0, 0, 600));
            game.factory.makeWorld_Snow_10x6(new Vector3(0, 0, 0));
            game.factory.makeWorld_Snow_4x4(new Vector3(-300, 100, -100));
            game.factory.makeWorld_Snow_2x2(new Vector3(-400, 400, -200));
            // This block and the next each span 275 in Y, listed in opposite order: Y 25 then 300
            // at X -200, and Y 600 then 325 at X -400.
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(-200, 25, -220), new Vector3(-200, 300, -220), Vector3.Zero, Vector3.Zero, false, 4, 500, false);
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(-400, 600, -220), new Vector3(-400, 325, -220), Vector3.Zero, Vector3.Zero, false, 4, 500, false);
            // Three fences at X 475 and Y 220, spaced 200 apart in Z (0, 200, 400).
            game.factory.makeDeco_WoodFence_20x200(new Vector3(475, 220, 0));
            game.factory.makeDeco_WoodFence_20x200(new Vector3(475, 220, 200));
            game.factory.makeDeco_WoodFence_20x200(new Vector3(475, 220, 400));
            // These fences and the snowman sit at Y 920 to 935, near Z -475.
            game.factory.makeDeco_WoodFence_200x20(new Vector3(0, 920, -475));
            game.factory.makeDeco_WoodFence_200x20(new Vector3(-200, 920, -475));
            game.factory.makeDeco_Snowman(new Vector3(-450, 935, -450));

            //First Set of Platforms
            game.factory.makeWorld_Snow_6x2(new Vector3(-200, 700, -400));
            // Each snow piece in this set has a twin 400 away in Y (700 and 300) at the same X and
            // Z.
            game.factory.makeWorld_Snow_6x2(new Vector3(-200, 300, -400));
            game.factory.makeWorld_Snow_4x2(new Vector3(100, 700, -200));
            game.factory.makeWorld_Snow_4x2(new Vector3(100, 300, -200));

            //Clouds
            game.factory.makeWorld_Cloud_400x50x200(new Vector3(500, 875, -200));
            // Both clouds sit at Y 875, 400 apart in X (500 and 900).
            game.factory.makeWorld_Cloud_400x50x200(new Vector3(900, 875, -200));

            //Second Set of Platforms
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(250, 1000, -375), new Vector3(250, 1000, -190), Vector3.Zero, Vector3.Zero, false, 9, 1000, false);
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(550, 1000, -375), new Vector3(550, 1000, -190), Vector3.Zero, Vector3.Zero, false, 9, 1000, false);
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(850, 1000, -375), new Vector3(850, 1000, -190), Vector3.Zero, Vector3.Zero, false, 9, 1000, false);
            // The three moving blocks above share these X values (250, 550, 850) and Y 1000, with
            // Z values -375 and -190 next to these pieces at Z -400; a second row at Y 1400
            // repeats the same X values.
            game.factory.makeWorld_Snow_3x2(new Vector3(250, 1000, -400));
            game.factory.makeWorld_Snow_3x2(new Vector3(550, 1000, -400));
            game.factory.makeWorld_Snow_3x2(new Vector3(850, 1000, -400));
            game.factory.makeWorld_Snow_3x2(new Vector3(250, 1400, -400));
            game.factory.makeWorld_Snow_3x2(new Vector3(550, 1400, -400));
            game.factory.makeWorld_Snow_3x2(new Vector3(850, 1400, -400));
            // This 4x4 at Y 700 and the two 3x2 pieces at Y 600 and 500 step down toward the
            // middle room at Y 400.
            game.factory.makeWorld_Snow_4x4(new Vector3(1300, 700, -200));
            game.factory.makeWorld_Snow_3x2(new Vector3(1650, 600, -300));
            game.factory.makeWorld_Snow_3x2(new Vector3(1650, 500, -100));

            //Middle RoomToIce
            game.factory.makeWorld_Snow_10x6(new Vector3(1800, 400, 0));

            game.factory.makeWorld_Snow_4x4(new Vector3(2500, 400, 0));
            // The block at X 2400 lists Y 600 then 325, the same 275 span as the starting-area
            // blocks.
            game.factory.makeWorld_Block_2x6x2_Moving(new Vector3(2400, 600, 0), new Vector3(2400, 325, 0), Vector3.Zero, Vector3.Zero, false, 3, 750, false);

            //Ice Dash
            game.factory.makeWorld_Ice_2x2x2(new Vector3(2600, 700, 0));
            game.factory.makeWorld_Ice_2x1x2(new Vector3(2600, 850, 0));
            // Eight phasing clouds take the same trailing arguments (1500, 1500, 2000, true); they
            // run along X to 3500, then along negative Z, rising to Y 950 and 1000 for the last
            // two.
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(2900, 900, 0), 1500, 1500, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(3100, 900, 0), 1500, 1500, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(3300, 900, -100), 1500, 1500, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(3500, 900, -200), 1500, 1500, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(3500, 900, -400), 1500, 1500, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(3500, 900, -600), 1500, 1500, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(3500, 950, -900), 1500, 1500, 2000, true);
            game.factory.makeWorld_Cloud_200x50x200_Phasing(new Vector3(3500, 1000, -1200), 1500, 1500, 2000, true);
            game.factory.makeWorld_Snow_4x4(new Vector3(3500, 900, -1600));

            //Tunnel
            game.factory.makeWorld_Ice_2x1x2(new Vector3(3500, 1150, -1800));
            game.factory.makeWorld_Ice_2x2x4(new Vector3(3500, 1200, -2100));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(3300, 1200, -2300));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(3300, 1200, -2300));
            game.factory.makeWorld_Ice_4x2x2(new Vector3(3000, 1200, -2400));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(2700, 1200, -2400));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(2700, 1200, -2200));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(2500, 1200, -2400));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(2500, 1200, -2200));
            // The bomb sits 250 above the ice block at (2500, 1200, -2400); the Ice Rooms bomb
            // uses the same 250 offset over (1600, 1400, -1200).
            game.factory.makeBombStatic_100(new Vector3(2500, 1450, -2400));
            game.factory.makeWorld_Ice_2x2x4(new Vector3(2500, 1300, -1900));
            game.factory.makeWorld_Ice_2x2x4(new Vector3(2500, 1400, -1500));

            //Ice Rooms
            game.factory.makeWorld_Ice_2x2x2(new Vector3(2400, 1400, -1200));
            game.factory.makeWorld_Ice_4x2x2(new Vector3(2100, 1400, -1200));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(1800, 1400, -1200));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(1800, 1400, -1000));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(1600, 1400, -1200));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(1600, 1400, -1000));
            game.factory.makeBombStatic_100(new Vector3(1600, 1650, -1200));

            //Ice Climb
            game.factory.makeWorld_Ice_2x2x4(new Vector3(1600, 1500, -700));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(1500, 1500, -400));
            game.factory.makeWorld_Ice_4x2x2(new Vector3(1200, 1500, -400));

            //Middle Bridges
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(750, 1700, -800), new Vector3(750, 1700, 0), Vector3.Zero, Vector3.Zero, false, 4, 250, false);
            // This block and the one above both name Z 0 and -800, in opposite order, at X 750 and
            // -100, with different trailing numbers (4, 250 versus 5, 400).
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(-100, 1700, 0), new Vector3(-100, 1700, -800), Vector3.Zero, Vector3.Zero, false, 5, 400, false);

            //Right Side
            game.factory.makeWorld_Bridge_6x2(new Vector3(-200, 1550, -400));
            // The end zone placed next is 220 above this tile's Y of 1500, the same offset
            // Level1_5 uses above its last grass piece.
            game.factory.makeWorld_Snow_3x3(new Vector3(-650, 1500, -400));

            //Finish Line
            game.factory.makeEndZone_2x2x2(new Vector3(-650, 1720, -400));

            //Skybox
            game.Skybox = new Skybox("Skyboxes/snow", game.levelContent);
            base.populateLevel();
        }
    }
}
