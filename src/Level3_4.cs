/*
 * Builds the revamped snow stage by placing fixed snow and ice pieces, moving blocks and an end
 * zone through the game's factory, then assigning a skybox. The constructor sets only the spawn
 * point, rim light colour and music key, so no geometry exists until populateLevel runs. The route
 * climbs from slabs near y 0 to the end zone at y 4620. It swings out along +X and then back
 * toward +Z. Every piece goes in at an absolute world position, so moving one piece can open or
 * close a gap to its neighbours.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using _3D_Platformer;
//level 3, 4/5, "Snow World", revamped
namespace _3D_Platformer
{
    public class Level3_4 : Level
    {
        //Constructor
        public Level3_4(Game1 game)
            : base(game)
        {
            // Spawn sits 200 units above the 4x8 slab that populateLevel places at the origin, and
            // 300 along +Z.
            startPosition = new Vector3(0, 200, 300);
            //Centre
            RimLightColour = Color.LightBlue;
            levelMusic = "m_snow";
        }

        public override void populateLevel()
        {
            // The start floor is two slabs: one at the origin and one 600 further along -Z.
            game.factory.makeWorld_Snow_4x8(new Vector3(0, 0, 0));
            game.factory.makeWorld_Snow_8x4(new Vector3(0, 0, -600));

            // Three pairs of ice cubes stand at x -250 and 250, stacked at heights 300, 500 and
            // 700, all at z -700.
            game.factory.makeWorld_Ice_2x2x2(new Vector3(-250, 300, -700));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(250, 300, -700));

            game.factory.makeWorld_Ice_2x2x2(new Vector3(-250, 500, -700));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(250, 500, -700));

            game.factory.makeWorld_Ice_2x2x2(new Vector3(-250, 700, -700));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(250, 700, -700));

            // Heights are written as multiples of 200, so these pieces land at y 200, 600, 700 and
            // 800, stepping back along -Z from -1000 to -1300.
            game.factory.makeWorld_Snow_4x4(new Vector3(0, 1 * 200, -1000));
            game.factory.makeWorld_Snow_4x4(new Vector3(0, 3 * 200, -1000));
            game.factory.makeWorld_Snow_2x2(new Vector3(90, 3.5f * 200, -1200));
            game.factory.makeWorld_Snow_4x2(new Vector3(0, 4 * 200, -1300));

            game.factory.makeWorld_Ice_2x2x4(new Vector3(0, 4.5f * 200, -1600));
            
            
            // 4.5f * 200 gives y 900, the height this row shares with the ice run above. The
            // pieces are spaced 300 apart in X from 0 to 600 and lead to the slab at x 1.1f * 1000
            // = 1100.
            game.factory.makeWorld_Ice_2x2x2(new Vector3(0, 4.5f * 200, -1900));
            game.factory.makeWorld_Ice_4x2x2(new Vector3(300, 4.5f * 200, -1900));
            game.factory.makeWorld_Ice_2x2x2(new Vector3(600, 4.5f * 200, -1900));
            
            game.factory.makeWorld_Snow_8x4(new Vector3(1.1f * 1000, 4.5f * 200, -1900));
            
            // This slab and the one at 82 share x 1300 and z -2300 and are stacked 400 apart, at y
            // 1300 and 1700.
            game.factory.makeWorld_Snow_4x4(new Vector3(1.3f * 1000, 1300, -2300));


            game.factory.makeWorld_Snow_4x4(new Vector3(1.3f * 1000, 1700, -2300));

            // Both blocks sit at x 1300, z -1650. They start 200 apart in height (1200 and 1400),
            // and each ends 600 higher than it starts (1800 and 2000).
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1300, 1200, -1650),
                                                      new Vector3(1300, 1800, -1650),
                                                      Vector3.Zero, Vector3.Zero, false, 3.0f, 750, false);//1
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1300, 1400, -1650),
                                          new Vector3(1300, 2000, -1650),
                                          Vector3.Zero, Vector3.Zero, false, 3.0f, 750, false);//2
            

            // The ice steps at y 1850 run along +X at x 1700, 2000 and 2300. They then turn along
            // +Z at x 2400 (z -2000, -1700) to reach the 4x8 slab at z -1100.
            game.factory.makeWorld_Ice_2x1x2(new Vector3(1.7f * 1000, 1.85f * 1000, -2400));
            game.factory.makeWorld_Ice_2x1x2(new Vector3(2.0f * 1000, 1.85f * 1000, -2400));
            game.factory.makeWorld_Ice_2x1x2(new Vector3(2.3f * 1000, 1.85f * 1000, -2300));
            game.factory.makeWorld_Ice_2x1x2(new Vector3(2.4f * 1000, 1.85f * 1000, -2000));
            game.factory.makeWorld_Ice_2x1x2(new Vector3(2.4f * 1000, 1.85f * 1000, -1700));
            // This 4x8 sits 50 lower, at y 1800. The two 8x4 slabs at z -500 are written as 1800 +
            // 400 and 1800 + 800, giving y 2200 and 2600.
            game.factory.makeWorld_Snow_4x8(new Vector3(2.4f * 1000, 1.8f * 1000, -1100));
            game.factory.makeWorld_Snow_8x4(new Vector3(2.4f * 1000, 1.8f * 1000 + 400, -500));
            game.factory.makeWorld_Snow_8x4(new Vector3(2.4f * 1000, 1.8f * 1000 + 800, -500));
            
            // Four blocks stand in two columns, at x 2150 and 2650, z -800. In each column the
            // blocks start at y 2100 and 2300 and each ends 700 higher, at 2800 and 3000.
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(2150, 2100, -800),
                                                      new Vector3(2150, 2800, -800),
                                                      Vector3.Zero, Vector3.Zero, false, 3.0f, 750, false);//1
            
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(2150, 2300, -800),
                              new Vector3(2150, 3000, -800),
                              Vector3.Zero, Vector3.Zero, false, 3.0f, 750, false);//2
            

            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(2650, 2100, -800),
                                                      new Vector3(2650, 2800, -800),
                                                      Vector3.Zero, Vector3.Zero, false, 3.0f, 750, false);//3

            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(2650, 2300, -800),
                                          new Vector3(2650, 3000, -800),
                                          Vector3.Zero, Vector3.Zero, false, 3.0f, 750, false);//4






            // From y 2850 the ice climbs along +Z from z -100 to 1100. It alternates a centred
            // piece with pairs either side of x 2400, rising to y 3250.
            game.factory.makeWorld_Ice_2x1x2(new Vector3(2.4f * 1000, 2.85f * 1000, -100));

            game.factory.makeWorld_Ice_4x2x2(new Vector3(2.2f * 1000, 2.9f * 1000, 200));
            game.factory.makeWorld_Ice_4x2x2(new Vector3(2.6f * 1000, 2.9f * 1000, 200));

            game.factory.makeWorld_Ice_2x1x2(new Vector3(2.1f * 1000, 3.05f * 1000, 500));
            game.factory.makeWorld_Ice_2x1x2(new Vector3(2.7f * 1000, 3.05f * 1000, 500));

            game.factory.makeWorld_Ice_4x2x2(new Vector3(2.2f * 1000, 3.1f * 1000, 800));
            game.factory.makeWorld_Ice_4x2x2(new Vector3(2.6f * 1000, 3.1f * 1000, 800));

            game.factory.makeWorld_Ice_2x1x2(new Vector3(2.4f * 1000, 3.25f * 1000, 1100));


            // At z 1500 the route turns toward -X: a 4x4 at x 2400, then a 2x2 and an 8x4 stepping
            // up to y 3300 and 3400.
            game.factory.makeWorld_Snow_4x4(new Vector3(2.4f * 1000, 3.2f * 1000, 1500));
            game.factory.makeWorld_Snow_2x2(new Vector3(2.2f * 1000, 3.3f * 1000, 1500));
            game.factory.makeWorld_Snow_8x4(new Vector3(1.8f * 1000, 3.4f * 1000, 1500));

            // Two slabs at x 1200 are stacked 400 apart, at y 3800 and 4200.
            game.factory.makeWorld_Snow_4x4(new Vector3(1.2f * 1000, 3.8f * 1000, 1500));
            game.factory.makeWorld_Snow_4x4(new Vector3(1.2f * 1000, 4.2f * 1000, 1500));


            // Four layers of blocks sit at x 1500, at heights 3700, 3900, 4100 and 4300. In each
            // layer one block goes from z 1100 to 1250 and its partner from z 1900 to 1750, so
            // their end points close from 800 apart to 500 apart. These pairs pass 4000 where the
            // earlier vertical blocks pass 750.
            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1.5f * 1000, 3.7f * 1000, 1100),
                                                      new Vector3(1.5f * 1000, 3.7f * 1000, 1250),
                                                      Vector3.Zero, Vector3.Zero, false, 3.0f, 4000, false);//1

            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1.5f * 1000, 3.7f * 1000, 1900),
                              new Vector3(1.5f * 1000, 3.7f * 1000, 1750),
                              Vector3.Zero, Vector3.Zero, false, 3.0f, 4000, false);//2



            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1.5f * 1000, 3.9f * 1000, 1100),
                                                      new Vector3(1.5f * 1000, 3.9f * 1000, 1250),
                                                      Vector3.Zero, Vector3.Zero, false, 3.0f, 4000, false);//1

            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1.5f * 1000, 3.9f * 1000, 1900),
                              new Vector3(1.5f * 1000, 3.9f * 1000, 1750),
                              Vector3.Zero, Vector3.Zero, false, 3.0f, 4000, false);//2


            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1.5f * 1000, 4.1f * 1000, 1100),
                                                      new Vector3(1.5f * 1000, 4.1f * 1000, 1250),
                                                      Vector3.Zero, Vector3.Zero, false, 3.0f, 4000, false);//1

            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1.5f * 1000, 4.1f * 1000, 1900),
                              new Vector3(1.5f * 1000, 4.1f * 1000, 1750),
                              Vector3.Zero, Vector3.Zero, false, 3.0f, 4000, false);//2


            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1.5f * 1000, 4.3f * 1000, 1100),
                                                      new Vector3(1.5f * 1000, 4.3f * 1000, 1250),
                                                      Vector3.Zero, Vector3.Zero, false, 3.0f, 4000, false);//1

            game.factory.makeWorld_Block_2x2x2_Moving(new Vector3(1.5f * 1000, 4.3f * 1000, 1900),
                              new Vector3(1.5f * 1000, 4.3f * 1000, 1750),
                              Vector3.Zero, Vector3.Zero, false, 3.0f, 4000, false);//2




            // The last steps head back along -X: a 4x2 at x 800 on y 4300, then a 4x4 at x 400 on
            // y 4400.
            game.factory.makeWorld_Snow_4x2(new Vector3(1 * 800, 4.3f * 1000, 1500));

            game.factory.makeWorld_Snow_4x4(new Vector3(1 * 400, 4.4f * 1000, 1500));
            // The end zone sits 220 above that last slab, at y 4620, with the same x and z.
            game.factory.makeEndZone_2x2x2(new Vector3(1 * 400, 4.62f * 1000, 1500));


            // The skybox loads through game.levelContent, not game.Content.
            game.Skybox = new Skybox("Skyboxes/snow", game.levelContent); 

            // The base call runs last, after every piece and the skybox exist.
            base.populateLevel();
        }
    }
}
