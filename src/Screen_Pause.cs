/*
 * Pause screen: draws the pause image at the top-left corner with the current camera inversion
 * setting, and reacts to fresh presses on the controlling player's gamepad. Start resumes, X
 * resumes and resets the level, Y toggles camera inversion and Back goes to level select. Most of
 * these actions play a sound cue at the player.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace _3D_Platformer
{
    public class Screen_Pause: GameScreen
    {
        Texture2D pause;

        private Cue currentCue;

        /// <summary>
        /// Current and last frame's pad states; a button counts only on the frame it changes to
        /// Pressed.
        /// </summary>
        public GamePadState gamePadState = new GamePadState();
        public GamePadState previousGamePadState = new GamePadState();

        public Screen_Pause(Game1 game): base(game)
        {


        }

        public override void customLoadContent()
        {
            pause = game.Content.Load<Texture2D>("Menus/Pause/pause");
        }

        public override void customUpdate(GameTime gameTime)
        {
            // While fading, the method returns before previousGamePadState is refreshed, so a
            // button held through the fade registers once the fade ends if it was up beforehand.
            if (game.Fading)
                return;

            gamePadState = GamePad.GetState(Game1.controllingPlayer);

            // The checks are independent, so several buttons pressed in the same frame all act, in
            // this order.
            if (gamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start != ButtonState.Pressed)
            {
                game.unpauseGame();
                currentCue = game.audioManager.Play3DCue("s_button1", Game1.Player);
            }

            if (gamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X != ButtonState.Pressed)
            {
                game.unpauseGame();
                game.resetLevel();
            }

            if (gamePadState.Buttons.Y == ButtonState.Pressed && previousGamePadState.Buttons.Y != ButtonState.Pressed)
            {
                game.InvertedCamera = !game.InvertedCamera;
                currentCue = game.audioManager.Play3DCue("s_camera", Game1.Player);
            }
            if (gamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back != ButtonState.Pressed)
            {
                game.changeGameState(GameState.LevelSelect);
                currentCue = game.audioManager.Play3DCue("s_button6", Game1.Player);
            }

            previousGamePadState = gamePadState;
        }

        public override void customDraw(SpriteBatch spriteBatch)
        {
            // NonPremultiplied blending lets the alpha of 128 below draw the setting text about
            // half transparent.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);
            
            spriteBatch.Draw(pause, Vector2.Zero, Color.White);

            if (game.InvertedCamera)
                spriteBatch.DrawString(game.spriteFont, "INVERTED", new Vector2(570,447), new Color(Color.White, 128));
            else
                spriteBatch.DrawString(game.spriteFont, "NORMAL", new Vector2(570, 447), new Color(Color.White, 128));
          
                
            spriteBatch.End();
        }

    }

}
