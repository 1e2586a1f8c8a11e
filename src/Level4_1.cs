using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// First lava level: rock stepping stones, a lava tile to jump over, a block that ferries the
    /// player across a lava pool, and a short climb to the goal.
    /// </summary>
    public class Level4_1 : Level
    {
        public Level4_1(Game1 game)
            : base(game)
        {
            // 100 above the 4x4x4 rock at the origin, whose top is at 200.
            startPosition = new Vector3(0, 300, 100);
            RimLightColour = Color.Red;
            levelMusic = "m_lava";
        }

        public override void populateLevel()
        {
            game.factory.makeWorld_Rock_4x4x4(new Vector3(0, 0, 0));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(0, 150, -300));
            // Lava 200 under the stepping stones.
            game.factory.makeWorld_Lava_8x4x4(new Vector3(0, -200, -800));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(0, 150, -600));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(-100, 150, -900));
            // The lava tile's top is level with the rocks (200): a 200 gap to jump.
            game.factory.makeWorld_Lava_2x2x2(new Vector3(-100, 100, -1100));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(-100, 150, -1300));
            game.factory.makeWorld_Rock_8x4x4(new Vector3(0, 0, -1700));
            game.factory.makeWorld_Lava_2x2x2(new Vector3(300, 300, -1600));

            // The pool's top is at 0, 200 under the rock tops.
            game.factory.makeWorld_Lava_8x4x4(new Vector3(0, -200, -2300));
            // Waits beside the 8x4x4 with its top level with the rock (200), then carries the
            // player 600 over the pool.
            game.factory.makeWorld_Block_4x2x2_Moving(new Vector3(0, 100, -2000), new Vector3(0, 100, -2600),
                Vector3.Zero, Vector3.Zero, true, 3f, 1000f);
            game.factory.makeWorld_Rock_4x4x4(new Vector3(0, 0, -2900));

            // Two steps of 100 up to the last rock.
            game.factory.makeWorld_Rock_2x1x2(new Vector3(300, 250, -2900));
            game.factory.makeWorld_Rock_2x1x2(new Vector3(300, 350, -3200));
            game.factory.makeWorld_Rock_3x4x3(new Vector3(300, 250, -3550));
            game.factory.makeEndZone_2x2x2(new Vector3(300, 550, -3550));

            game.Skybox = new Skybox("Skyboxes/lava", game.levelContent);
            base.populateLevel();
        }
    }
}
