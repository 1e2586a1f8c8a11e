/*
 * Base for screens: holds the game and offers empty load, update and draw hooks for subclasses to
 * override.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace _3D_Platformer
{
    public class GameScreen
    {
        protected Game1 game;

        public GameScreen(Game1 game)
        {
            this.game = game;
            // Runs before a subclass constructor body but after game is set, so overrides may use
            // game.
            customLoadContent();            
        }

        

        public virtual void customLoadContent()
        {
            

 
        }

        public virtual void customUpdate(GameTime gameTime)
        {
        }

        public virtual void customDraw(SpriteBatch spriteBatch)
        {
            
        }


    }

}
