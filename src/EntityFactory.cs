/*
 * Builds every entity of a stage on request and collects them in one static list that the stage
 * layouts fill through the public make methods. Each public method fixes a model name, a box size
 * and a platform kind, then hands off to one of a few private builders that load the model and
 * append the new platform. Launcher bombs use the same list as a pool: the queue methods add dead
 * bombs, and the launch methods revive the first dead one of the matching type. Models are read
 * from game.levelContent at each make call, so that content manager must be ready before any make
 * method runs. Level.populateLevel reads the filled list afterwards to derive its kill depth.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3D_Platformer
{
    /// <summary>
    /// Makes every entity of a level from its name: the model from the level content, the box
    /// size read from the name (100-unit cells, x by z for flat tiles, x by y by z otherwise;
    /// names with big numbers are in units) and the platform kind. Each entity made is added to
    /// Entities.
    /// </summary>
    public class EntityFactory
    {
        /// <summary>
        /// Flat tiles (grass, snow) are this thick, as the layouts stack them every 400 and set
        /// pads, blocks and clouds on their tops 200 above their centres. Bridges are one cell
        /// thick: set 150 above the tiles they join, their tops are level with the tile tops.
        /// </summary>
        private const float TILE_HEIGHT = 400f;
        /// <summary>
        /// Worked example from Level1_1: grass centred at y -50 with TILE_HEIGHT 400 has its top at
        /// 150, and a bridge centred at y 100 with BRIDGE_HEIGHT 100 also has its top at 150.
        /// </summary>
        private const float BRIDGE_HEIGHT = 100f;
        /// <summary>
        /// Units a conveyor moves a player standing on it each frame.
        /// </summary>
        private const float CONVEYOR_SPEED = 3f;

        /// <summary>
        /// The one shared factory. It is set on the first getInstance call and never replaced
        /// afterwards.
        /// </summary>
        private static EntityFactory instance;
        /// <summary>
        /// Static, so Level.populateLevel can read it without holding the factory. Every make,
        /// queue and static-bomb method appends here, and nothing in this class removes entries.
        /// The order of addition decides which dead bomb reviveBomb picks first.
        /// </summary>
        public static List<Entity3D> Entities = new List<Entity3D>();

        /// <summary>
        /// Supplies levelContent for model loads and CommonAssets for the test player, and is
        /// handed on to each entity made.
        /// </summary>
        private Game1 game;

        /// <summary>
        /// Private, so getInstance is the only way to get a factory.
        /// </summary>
        private EntityFactory(Game1 game)
        {
            this.game = game;
        }

        /// <summary>
        /// The game passed on the first call is kept. Later calls return the same factory and
        /// ignore their argument, even if it is a different game.
        /// </summary>
        public static EntityFactory getInstance(Game1 game)
        {
            if (instance == null)
                instance = new EntityFactory(game);
            return instance;
        }

        public Player makeTestPlayer(Vector3 position)
        {
            // Unlike every world piece, the player is not added to Entities and is left to the
            // caller. Its box is 60 by 100 by 60 centred on position, so its feet are 50 below
            // that point.
            return new Player(position, game.CommonAssets.test_player, new Vector3(60, 100, 60), game);
        }

        private Model load(string name)
        {
            // Every world model comes from the Models/World folder, so name must match an asset
            // there. XNA's ContentManager hands back the already loaded model for a repeated name,
            // so many tiles of one kind share one Model.
            return game.levelContent.Load<Model>("Models/World/" + name);
        }

        private void make(string name, Vector3 dimensions, PlatformType platformType, Vector3 position)
        {
            // Builds a plain static platform. The platform kind (Normal, Bouncy, Slippery or
            // Death) is all that sets one such piece apart from another here.
            Entities.Add(new Platform(position, load(name), dimensions, platformType, game));
        }

        /// <summary>
        /// oneShot as in makeMoving_wOffset. While loop is set and oneShot is not, the platform
        /// travels its path and back over and over, waiting for the player when the stage asks;
        /// with oneShot set or loop not, it runs its path once and jumps back to the start
        /// instead of travelling back (Platform_Moving's oneShot).
        /// </summary>
        private void makeMoving(string name, Vector3 dimensions, PlatformType platformType, Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, bool oneShot, bool loop)
        {
            // Only the defaults, loop true with oneShot false, take the first branch, which keeps
            // waitForPlayer. Any other pair drops waitForPlayer and uses the offset constructor
            // with offset 0 and oneShot forced true, e.g. loop false with oneShot false still runs
            // once.
            if (loop && !oneShot)
                Entities.Add(new Platform_Moving(position, load(name), dimensions, platformType, movePos2, movePos3, movePos4, waitForPlayer, moveSpeed, restTime, game));
            else
                Entities.Add(new Platform_Moving(position, load(name), dimensions, platformType, movePos2, movePos3, movePos4, moveSpeed, restTime, 0f, true, game));
        }

        /// <summary>
        /// Uses the same constructor as the second branch of makeMoving, but passes the caller's
        /// offsetTime and oneShot through unchanged, and takes no waitForPlayer.
        /// </summary>
        private void makeMoving_wOffset(string name, Vector3 dimensions, PlatformType platformType, Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, float moveSpeed, float restTime, float offsetTime, bool oneShot)
        {
            Entities.Add(new Platform_Moving(position, load(name), dimensions, platformType, movePos2, movePos3, movePos4, moveSpeed, restTime, offsetTime, oneShot, game));
        }

        /// <summary>
        /// Phasing platforms come in two forms, chosen by constructor: this one takes
        /// waitForPlayer, and makePhasing_wOffset takes an offsetTime instead. Neither passes a
        /// platform kind.
        /// </summary>
        private void makePhasing(string name, Vector3 dimensions, Vector3 position, float fadeOutTime, float activeTime, float inactiveTime, bool waitForPlayer)
        {
            Entities.Add(new Platform_Phasing(position, load(name), dimensions, fadeOutTime, activeTime, inactiveTime, waitForPlayer, game));
        }

        private void makePhasing_wOffset(string name, Vector3 dimensions, Vector3 position, float fadeOutTime, float activeTime, float inactiveTime, float offsetTime)
        {
            Entities.Add(new Platform_Phasing(position, load(name), dimensions, fadeOutTime, activeTime, inactiveTime, offsetTime, game));
        }

        private void makeConveyor(Vector3 position, Vector3 direction)
        {
            // Every conveyor uses the one 3x1x3 model and a 300 by 100 by 300 box. The direction
            // is a unit axis scaled here by CONVEYOR_SPEED, so -UnitZ becomes (0, 0, -3).
            Entities.Add(new Platform_Conveyor(position, load("Conveyor_3x1x3"), new Vector3(300, 100, 300), direction * CONVEYOR_SPEED, game));
        }

        private void makeLauncher(int size, Vector3 position, Vector3 direction, float speed, int maxDistance, float interval)
        {
            // Any size other than 100 gets the 200 launcher, so size acts as a switch, not a
            // measure. The velocity passed on is direction times speed; for example, UnitX with
            // speed 5 gives (5, 0, 0). The box is a cube of the chosen size.
            if (size == 100)
                Entities.Add(new Platform_Launcher_100(position, load("Launcher_100"), new Vector3(100), direction * speed, maxDistance, interval, game));
            else
                Entities.Add(new Platform_Launcher_200(position, load("Launcher_200"), new Vector3(200), direction * speed, maxDistance, interval, game));
        }

        /// <summary>
        /// Tile names give x by z in 100-unit cells, and all tiles share TILE_HEIGHT. Grass_10x6 is
        /// 1000 by 400 by 600, so a tile centred at y -50 has its top at 150.
        /// </summary>
        public void makeWorld_Grass_10x6(Vector3 position)
        {
            make("Grass_10x6", new Vector3(1000, TILE_HEIGHT, 600), PlatformType.Normal, position);
        }

        public void makeWorld_Grass_2x2(Vector3 position)
        {
            make("Grass_2x2", new Vector3(200, TILE_HEIGHT, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Grass_3x3(Vector3 position)
        {
            make("Grass_3x3", new Vector3(300, TILE_HEIGHT, 300), PlatformType.Normal, position);
        }

        public void makeWorld_Grass_4x2(Vector3 position)
        {
            make("Grass_4x2", new Vector3(400, TILE_HEIGHT, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Grass_4x4(Vector3 position)
        {
            make("Grass_4x4", new Vector3(400, TILE_HEIGHT, 400), PlatformType.Normal, position);
        }

        public void makeWorld_Grass_4x8(Vector3 position)
        {
            make("Grass_4x8", new Vector3(400, TILE_HEIGHT, 800), PlatformType.Normal, position);
        }

        public void makeWorld_Grass_6x10(Vector3 position)
        {
            make("Grass_6x10", new Vector3(600, TILE_HEIGHT, 1000), PlatformType.Normal, position);
        }

        public void makeWorld_Grass_8x4(Vector3 position)
        {
            make("Grass_8x4", new Vector3(800, TILE_HEIGHT, 400), PlatformType.Normal, position);
        }

        /// <summary>
        /// Snow tiles are built exactly like grass and are also Normal; only the model differs.
        /// </summary>
        public void makeWorld_Snow_10x6(Vector3 position)
        {
            make("Snow_10x6", new Vector3(1000, TILE_HEIGHT, 600), PlatformType.Normal, position);
        }

        public void makeWorld_Snow_2x2(Vector3 position)
        {
            make("Snow_2x2", new Vector3(200, TILE_HEIGHT, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Snow_3x2(Vector3 position)
        {
            make("Snow_3x2", new Vector3(300, TILE_HEIGHT, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Snow_3x3(Vector3 position)
        {
            make("Snow_3x3", new Vector3(300, TILE_HEIGHT, 300), PlatformType.Normal, position);
        }

        public void makeWorld_Snow_4x2(Vector3 position)
        {
            make("Snow_4x2", new Vector3(400, TILE_HEIGHT, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Snow_4x4(Vector3 position)
        {
            make("Snow_4x4", new Vector3(400, TILE_HEIGHT, 400), PlatformType.Normal, position);
        }

        public void makeWorld_Snow_4x8(Vector3 position)
        {
            make("Snow_4x8", new Vector3(400, TILE_HEIGHT, 800), PlatformType.Normal, position);
        }

        public void makeWorld_Snow_6x2(Vector3 position)
        {
            make("Snow_6x2", new Vector3(600, TILE_HEIGHT, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Snow_8x4(Vector3 position)
        {
            make("Snow_8x4", new Vector3(800, TILE_HEIGHT, 400), PlatformType.Normal, position);
        }

        /// <summary>
        /// Bridge names are x by z like tiles but use BRIDGE_HEIGHT. Bridge_2x6 is 200 across x and
        /// 600 along z, so it spans a z gap of 600 between two tiles.
        /// </summary>
        public void makeWorld_Bridge_2x6(Vector3 position)
        {
            make("Bridge_2x6", new Vector3(200, BRIDGE_HEIGHT, 600), PlatformType.Normal, position);
        }

        public void makeWorld_Bridge_6x2(Vector3 position)
        {
            make("Bridge_6x2", new Vector3(600, BRIDGE_HEIGHT, 200), PlatformType.Normal, position);
        }

        /// <summary>
        /// From here on, names are x by y by z in cells, so Block_3x1x3 gives a 300 by 100 by 300
        /// box centred on position, with its top 50 above it.
        /// </summary>
        public void makeWorld_Block_3x1x3(Vector3 position)
        {
            make("Block_3x1x3", new Vector3(300, 100, 300), PlatformType.Normal, position);
        }

        /// <summary>
        /// This is the only static piece made Bouncy.
        /// </summary>
        public void makeWorld_Bouncy_2x1x2(Vector3 position)
        {
            make("Bouncy_2x1x2", new Vector3(200, 100, 200), PlatformType.Bouncy, position);
        }

        public void makeWorld_Metal_2x1x2(Vector3 position)
        {
            make("Metal_2x1x2", new Vector3(200, 100, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Metal_2x1x3(Vector3 position)
        {
            make("Metal_2x1x3", new Vector3(200, 100, 300), PlatformType.Normal, position);
        }

        public void makeWorld_Metal_2x1x4(Vector3 position)
        {
            make("Metal_2x1x4", new Vector3(200, 100, 400), PlatformType.Normal, position);
        }

        public void makeWorld_Metal_2x2x2(Vector3 position)
        {
            make("Metal_2x2x2", new Vector3(200, 200, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Metal_3x1x2(Vector3 position)
        {
            make("Metal_3x1x2", new Vector3(300, 100, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Metal_3x2x3(Vector3 position)
        {
            make("Metal_3x2x3", new Vector3(300, 200, 300), PlatformType.Normal, position);
        }

        public void makeWorld_Metal_3x3x3(Vector3 position)
        {
            make("Metal_3x3x3", new Vector3(300, 300, 300), PlatformType.Normal, position);
        }

        public void makeWorld_Metal_4x1x2(Vector3 position)
        {
            make("Metal_4x1x2", new Vector3(400, 100, 200), PlatformType.Normal, position);
        }

        public void makeWorld_MetalPlatform_3x3x3(Vector3 position)
        {
            make("MetalPlatform_3x3x3", new Vector3(300, 300, 300), PlatformType.Normal, position);
        }

        /// <summary>
        /// Every ice piece is Slippery, whatever its size.
        /// </summary>
        public void makeWorld_Ice_2x1x2(Vector3 position)
        {
            make("Ice_2x1x2", new Vector3(200, 100, 200), PlatformType.Slippery, position);
        }

        public void makeWorld_Ice_2x2x2(Vector3 position)
        {
            make("Ice_2x2x2", new Vector3(200, 200, 200), PlatformType.Slippery, position);
        }

        public void makeWorld_Ice_2x2x4(Vector3 position)
        {
            make("Ice_2x2x4", new Vector3(200, 200, 400), PlatformType.Slippery, position);
        }

        public void makeWorld_Ice_4x2x2(Vector3 position)
        {
            make("Ice_4x2x2", new Vector3(400, 200, 200), PlatformType.Slippery, position);
        }

        /// <summary>
        /// Lava pieces are Death platforms. Level.populateLevel counts every live entity, so a low
        /// lava block also lowers the kill depth.
        /// </summary>
        public void makeWorld_Lava_2x2x2(Vector3 position)
        {
            make("Lava_2x2x2", new Vector3(200, 200, 200), PlatformType.Death, position);
        }

        public void makeWorld_Lava_3x3x3(Vector3 position)
        {
            make("Lava_3x3x3", new Vector3(300, 300, 300), PlatformType.Death, position);
        }

        public void makeWorld_Lava_4x4x4(Vector3 position)
        {
            make("Lava_4x4x4", new Vector3(400, 400, 400), PlatformType.Death, position);
        }

        public void makeWorld_Lava_4x4x8(Vector3 position)
        {
            make("Lava_4x4x8", new Vector3(400, 400, 800), PlatformType.Death, position);
        }

        public void makeWorld_Lava_8x4x4(Vector3 position)
        {
            make("Lava_8x4x4", new Vector3(800, 400, 400), PlatformType.Death, position);
        }

        public void makeWorld_Rock_2x1x2(Vector3 position)
        {
            make("Rock_2x1x2", new Vector3(200, 100, 200), PlatformType.Normal, position);
        }

        public void makeWorld_Rock_3x4x3(Vector3 position)
        {
            make("Rock_3x4x3", new Vector3(300, 400, 300), PlatformType.Normal, position);
        }

        public void makeWorld_Rock_4x4x4(Vector3 position)
        {
            make("Rock_4x4x4", new Vector3(400, 400, 400), PlatformType.Normal, position);
        }

        public void makeWorld_Rock_8x4x4(Vector3 position)
        {
            make("Rock_8x4x4", new Vector3(800, 400, 400), PlatformType.Normal, position);
        }

        /// <summary>
        /// Names with large numbers are already in units: Cloud_400x50x200 is 400 by 50 by 200,
        /// with no scaling by 100.
        /// </summary>
        public void makeWorld_Cloud_400x50x200(Vector3 position)
        {
            make("Cloud_400x50x200", new Vector3(400, 50, 200), PlatformType.Normal, position);
        }

        /// <summary>
        /// With the defaults oneShot false and loop true, makeMoving chooses the back-and-forth
        /// form. movePos3 and movePos4 are passed on as given; Level1_2 passes Vector3.Zero for
        /// both.
        /// </summary>
        public void makeWorld_Block_2x1x2_Moving(Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, bool oneShot = false, bool loop = true)
        {
            makeMoving("Block_2x1x2", new Vector3(200, 100, 200), PlatformType.Normal, position, movePos2, movePos3, movePos4, waitForPlayer, moveSpeed, restTime, oneShot, loop);
        }

        public void makeWorld_Block_2x2x2_Moving(Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, bool oneShot = false, bool loop = true)
        {
            makeMoving("Block_2x2x2", new Vector3(200, 200, 200), PlatformType.Normal, position, movePos2, movePos3, movePos4, waitForPlayer, moveSpeed, restTime, oneShot, loop);
        }

        public void makeWorld_Block_2x2x4_Moving(Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, bool oneShot = false, bool loop = true)
        {
            makeMoving("Block_2x2x4", new Vector3(200, 200, 400), PlatformType.Normal, position, movePos2, movePos3, movePos4, waitForPlayer, moveSpeed, restTime, oneShot, loop);
        }

        public void makeWorld_Block_2x6x2_Moving(Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, bool oneShot = false, bool loop = true)
        {
            makeMoving("Block_2x6x2", new Vector3(200, 600, 200), PlatformType.Normal, position, movePos2, movePos3, movePos4, waitForPlayer, moveSpeed, restTime, oneShot, loop);
        }

        public void makeWorld_Block_3x1x3_Moving(Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, bool oneShot = false, bool loop = true)
        {
            makeMoving("Block_3x1x3", new Vector3(300, 100, 300), PlatformType.Normal, position, movePos2, movePos3, movePos4, waitForPlayer, moveSpeed, restTime, oneShot, loop);
        }

        public void makeWorld_Block_4x2x2_Moving(Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, bool oneShot = false, bool loop = true)
        {
            makeMoving("Block_4x2x2", new Vector3(400, 200, 200), PlatformType.Normal, position, movePos2, movePos3, movePos4, waitForPlayer, moveSpeed, restTime, oneShot, loop);
        }

        public void makeWorld_Bouncy_2x1x2_Moving(Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, bool oneShot = false, bool loop = true)
        {
            makeMoving("Bouncy_2x1x2", new Vector3(200, 100, 200), PlatformType.Bouncy, position, movePos2, movePos3, movePos4, waitForPlayer, moveSpeed, restTime, oneShot, loop);
        }

        public void makeWorld_MetalPlatform_3x3x3_Moving(Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, bool oneShot = false, bool loop = true)
        {
            makeMoving("MetalPlatform_3x3x3", new Vector3(300, 300, 300), PlatformType.Normal, position, movePos2, movePos3, movePos4, waitForPlayer, moveSpeed, restTime, oneShot, loop);
        }

        /// <summary>
        /// This is the only moving piece with an offset. oneShot has no default here and is passed
        /// straight through.
        /// </summary>
        public void makeWorld_Block_2x2x4_Moving_wOffset(Vector3 position, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, float moveSpeed, float restTime, float offsetTime, bool oneShot)
        {
            makeMoving_wOffset("Block_2x2x4", new Vector3(200, 200, 400), PlatformType.Normal, position, movePos2, movePos3, movePos4, moveSpeed, restTime, offsetTime, oneShot);
        }

        /// <summary>
        /// This is the only phasing cloud that can wait for the player; the others take an offset
        /// time instead.
        /// </summary>
        public void makeWorld_Cloud_200x50x200_Phasing(Vector3 position, float fadeOutTime, float activeTime, float inactiveTime, bool waitForPlayer)
        {
            makePhasing("Cloud_200x50x200", new Vector3(200, 50, 200), position, fadeOutTime, activeTime, inactiveTime, waitForPlayer);
        }

        public void makeWorld_Cloud_200x50x200_Phasing_wOffset(Vector3 position, float fadeOutTime, float activeTime, float inactiveTime, float offsetTime)
        {
            makePhasing_wOffset("Cloud_200x50x200", new Vector3(200, 50, 200), position, fadeOutTime, activeTime, inactiveTime, offsetTime);
        }

        public void makeWorld_Cloud_200x50x400_Phasing_wOffset(Vector3 position, float fadeOutTime, float activeTime, float inactiveTime, float offsetTime)
        {
            makePhasing_wOffset("Cloud_200x50x400", new Vector3(200, 50, 400), position, fadeOutTime, activeTime, inactiveTime, offsetTime);
        }

        public void makeWorld_Cloud_400x50x200_Phasing_wOffset(Vector3 position, float fadeOutTime, float activeTime, float inactiveTime, float offsetTime)
        {
            makePhasing_wOffset("Cloud_400x50x200", new Vector3(400, 50, 200), position, fadeOutTime, activeTime, inactiveTime, offsetTime);
        }

        /// <summary>
        /// Forward is -Z and Back is +Z, matching XNA, where Vector3.Forward is (0, 0, -1). Left is
        /// -X and Right is +X.
        /// </summary>
        public void makeWorld_Conveyor_3x1x3_Forward(Vector3 position)
        {
            makeConveyor(position, -Vector3.UnitZ);
        }

        public void makeWorld_Conveyor_3x1x3_Back(Vector3 position)
        {
            makeConveyor(position, Vector3.UnitZ);
        }

        public void makeWorld_Conveyor_3x1x3_Left(Vector3 position)
        {
            makeConveyor(position, -Vector3.UnitX);
        }

        public void makeWorld_Conveyor_3x1x3_Right(Vector3 position)
        {
            makeConveyor(position, Vector3.UnitX);
        }

        /// <summary>
        /// Only the six direction and size pairs below exist. Speed scales a unit axis, while
        /// maxDistance and interval are passed on unchanged.
        /// </summary>
        public void makeLauncher_Back_100(Vector3 position, float speed, int maxDistance, float interval)
        {
            makeLauncher(100, position, Vector3.UnitZ, speed, maxDistance, interval);
        }

        public void makeLauncher_Forward_100(Vector3 position, float speed, int maxDistance, float interval)
        {
            makeLauncher(100, position, -Vector3.UnitZ, speed, maxDistance, interval);
        }

        public void makeLauncher_Left_100(Vector3 position, float speed, int maxDistance, float interval)
        {
            makeLauncher(100, position, -Vector3.UnitX, speed, maxDistance, interval);
        }

        public void makeLauncher_Back_200(Vector3 position, float speed, int maxDistance, float interval)
        {
            makeLauncher(200, position, Vector3.UnitZ, speed, maxDistance, interval);
        }

        public void makeLauncher_Left_200(Vector3 position, float speed, int maxDistance, float interval)
        {
            makeLauncher(200, position, -Vector3.UnitX, speed, maxDistance, interval);
        }

        public void makeLauncher_Right_200(Vector3 position, float speed, int maxDistance, float interval)
        {
            makeLauncher(200, position, Vector3.UnitX, speed, maxDistance, interval);
        }

        /// <summary>
        /// Uses its own Platform_EndZone type, with no platform kind argument. Level1_1 and
        /// Level1_2 place it 100 above the top of the tile it stands on.
        /// </summary>
        public void makeEndZone_2x2x2(Vector3 position)
        {
            Entities.Add(new Platform_EndZone(position, load("EndZone_2x2x2"), new Vector3(200, 200, 200), game));
        }

        /// <summary>
        /// Decorations are ordinary Normal platforms and so still block the player. The snowman box
        /// is 100 by 200 by 100.
        /// </summary>
        public void makeDeco_Snowman(Vector3 position)
        {
            make("Deco_Snowman", new Vector3(100, 200, 100), PlatformType.Normal, position);
        }

        /// <summary>
        /// The fence names are footprints in units: 200 by 20 here and 20 by 200 in the next
        /// method. Both fences are 100 tall.
        /// </summary>
        public void makeDeco_WoodFence_200x20(Vector3 position)
        {
            make("Deco_WoodFence_200x20", new Vector3(200, 100, 20), PlatformType.Normal, position);
        }

        public void makeDeco_WoodFence_20x200(Vector3 position)
        {
            make("Deco_WoodFence_20x200", new Vector3(20, 100, 200), PlatformType.Normal, position);
        }

        /// <summary>
        /// Spare bombs for the launchers: made dead, revived by launchBomb_100.
        /// </summary>
        public void queueBombs_100(int count)
        {
            // Each bomb starts at the origin with zero velocity and a distance of 0. A count of 0
            // or less adds nothing.
            for (int i = 0; i < count; i++)
            {
                Platform_Bomb_100 bomb = new Platform_Bomb_100(Vector3.Zero, load("Bomb_100"), new Vector3(100), Vector3.Zero, 0, game);
                // Set dead after construction so reviveBomb can find it. Because
                // Level.populateLevel skips dead entities, these pooled bombs at the origin do not
                // lower the kill depth.
                bomb.Alive = false;
                Entities.Add(bomb);
            }
        }

        public void queueBombs_200(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Platform_Bomb_200 bomb = new Platform_Bomb_200(Vector3.Zero, load("Bomb_200"), new Vector3(200), Vector3.Zero, 0, game);
                bomb.Alive = false;
                Entities.Add(bomb);
            }
        }

        /// <summary>
        /// Revives a spare bomb of the kind at the launcher; with none spare, nothing is fired.
        /// </summary>
        private T reviveBomb<T>(Vector3 position, Vector3 velocity) where T : Platform
        {
            // Scans the whole list in addition order. The first dead entity that is T, or any
            // subclass of T, is reused.
            foreach (Entity3D entity in Entities)
            {
                if (entity is T && !entity.Alive)
                {
                    // Teleport moves the bomb without touching startPosition, so a later Reset
                    // sends it back to where it was made, which is the origin for pooled bombs.
                    entity.Teleport(position);
                    entity.Velocity = velocity;
                    entity.Alive = true;
                    return (T)entity;
                }
            }
            // Returns null when no dead bomb of that type exists; the pool never grows on demand.
            return null;
        }

        public void launchBomb_100(Vector3 position, Vector3 velocity, int maxDistance)
        {
            Platform_Bomb_100 bomb = reviveBomb<Platform_Bomb_100>(position, velocity);
            // maxDistance is set only on a revived bomb, so a miss leaves the pool untouched and
            // fires nothing.
            if (bomb != null)
                bomb.maxDistance = maxDistance;
        }

        public void launchBomb_200(Vector3 position, Vector3 velocity, int maxDistance)
        {
            Platform_Bomb_200 bomb = reviveBomb<Platform_Bomb_200>(position, velocity);
            // Same as launchBomb_100, but it draws only from bombs added by queueBombs_200.
            if (bomb != null)
                bomb.maxDistance = maxDistance;
        }

        /// <summary>
        /// A bomb that stays where it is made: with no velocity it spends no distance.
        /// </summary>
        public void makeBombStatic_100(Vector3 position)
        {
            // Made alive, unlike queued bombs, so reviveBomb skips it for as long as it stays
            // alive.
            Entities.Add(new Platform_Bomb_100(position, load("Bomb_100"), new Vector3(100), Vector3.Zero, 0, game));
        }

        public void makeBombStatic_200(Vector3 position)
        {
            // Same as makeBombStatic_100 with the 200 model and a 200 cube box.
            Entities.Add(new Platform_Bomb_200(position, load("Bomb_200"), new Vector3(200), Vector3.Zero, 0, game));
        }
    }
}
