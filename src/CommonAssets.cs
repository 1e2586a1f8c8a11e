/*
 * Loads the player model once, at construction, through the game's content manager and keeps it in
 * a public field for other code to use.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using SkinnedModel;

namespace _3D_Platformer
{
    public class CommonAssets
    {
        Game1 game;
        public Model test_player;

        public CommonAssets(Game1 game)
        {
            this.game = game;
            customLoadContent();
        }

        void customLoadContent()
        {
            test_player = game.Content.Load<Model>("Models/Player/player");
        }
    }
}
