/*
 * Each frame that is not fading, the screen polls the controlling player's pad, acts on A or B,
 * changes the game state and plays a 3D button cue at the player. The background loads in
 * customLoadContent and is drawn from the screen's top-left corner.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _3D_Platformer
{
    /// <summary>
    /// Shown when the player falls or is hurt: A retries the stage from its start, B returns to
    /// level select.
    /// </summary>
    public class Screen_Defeat : GameScreen
    {
        Texture2D background;

        private Cue currentCue;

        public GamePadState gamePadState = new GamePadState();
        public GamePadState previousGamePadState = new GamePadState();

        public Screen_Defeat(Game1 game) : base(game) { }

        public override void customLoadContent()
        {
            background = game.Content.Load<Texture2D>("Menus/Defeat/defeat");
        }

        public override void customUpdate(GameTime gameTime)
        {
            // While fading, the pad is not read and previousGamePadState keeps its old value, so a
            // button first pressed during the fade and still held afterwards counts as a new
            // press.
            if (game.Fading)
                return;

            gamePadState = GamePad.GetState(Game1.controllingPlayer);

            // Fires only on the frame the button goes from released to pressed, so holding A
            // retries just once.
            if (gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A != ButtonState.Pressed)
            {
                // Defeat keeps the level, so it is reset and played again.
                game.resetLevel();
                game.changeGameState(GameState.Playing);
                currentCue = game.audioManager.Play3DCue("s_button3", Game1.Player);
            }

            if (gamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B != ButtonState.Pressed)
            {
                game.changeGameState(GameState.LevelSelect);
                currentCue = game.audioManager.Play3DCue("s_button6", Game1.Player);
            }

            previousGamePadState = gamePadState;
        }

        public override void customDraw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);
            spriteBatch.Draw(background, Vector2.Zero, Color.White);
            spriteBatch.End();
        }
    }
}
