/*
 * Shows a loading image and runs a timed sequence: it waits 1200 ms, then populates the current
 * level and teleports the player to its start once, waits until the timer reaches -1200, and
 * switches to Playing. Nothing advances during a fade.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _3D_Platformer
{
    public class Screen_Loading : GameScreen
    {
        private Texture2D loading;
        private bool loaded = false;
        /// <summary>
        /// Milliseconds, counting from 1200 down to 0 before loading and on down to -1200 after it.
        /// </summary>
        private float loadTimer = 1200;

        public Screen_Loading(Game1 game) :base(game)
        {

        }

        public override void customLoadContent()
        {
            
            loading = game.Content.Load<Texture2D>("Menus/Loading/loading");
        }

        public override void customUpdate(GameTime gameTime)
        {
            if (game.Fading) return;
            if (loadTimer > 0f)
            {
                loadTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }
            else if (!loaded)
            {

                if (game.CurrentLevel != null) game.CurrentLevel.populateLevel();
                Game1.Player.Teleport(game.CurrentLevel.startPosition);
                loaded = true;
            }
            else
            {
                if (loadTimer > -1200f)
                {
                    loadTimer -= gameTime.ElapsedGameTime.Milliseconds;
                }
                else
                {
                    game.changeGameState(GameState.Playing);
                    // Both fields return to their starting values so the next visit repeats the
                    // whole sequence.
                    loadTimer = 1200;

                    loaded = false;
                }
            }
        }

        public override void customDraw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);
            spriteBatch.Draw(loading, Vector2.Zero, Color.White);
            spriteBatch.End();
        }

    }
}
