using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _3D_Platformer
{
    /// <summary>
    /// Shown when the end zone is reached: the stage's time, stored and saved as the best time
    /// when it beats it. A returns to level select.
    /// </summary>
    public class Screen_Victory : GameScreen
    {
        Texture2D[] backgrounds;
        Texture2D background;

        private Cue currentCue;
        private bool timeStored = false;

        public GamePadState gamePadState = new GamePadState();
        public GamePadState previousGamePadState = new GamePadState();

        public Screen_Victory(Game1 game) : base(game) { }

        public override void customLoadContent()
        {
            backgrounds = new Texture2D[] { game.Content.Load<Texture2D>("Menus/Victory/victory1"),
                game.Content.Load<Texture2D>("Menus/Victory/victory2") };
            background = backgrounds[0];
        }

        /// <summary>
        /// Called on entering Victory: picks a background and readies the screen for this stage's
        /// time.
        /// </summary>
        public void getNewBG()
        {
            background = backgrounds[Game1.randomNumber.Next(backgrounds.Length)];
            timeStored = false;
            // A button still held from play must not leave the screen at once.
            previousGamePadState = GamePad.GetState(Game1.controllingPlayer);
        }

        public override void customUpdate(GameTime gameTime)
        {
            // The stage played is the one level select started: column is the world, row the
            // stage.
            if (!timeStored)
            {
                int world = game.LSelectScreen.column;
                int stage = game.LSelectScreen.row;
                if (game.bestTimes[world, stage] <= 0 || game.levelTimer < game.bestTimes[world, stage])
                {
                    game.bestTimes[world, stage] = game.levelTimer;
                    game.saveGame.Save();
                }
                timeStored = true;
            }

            if (game.Fading)
                return;

            gamePadState = GamePad.GetState(Game1.controllingPlayer);

            if (gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A != ButtonState.Pressed)
            {
                game.changeGameState(GameState.LevelSelect);
                currentCue = game.audioManager.Play3DCue("s_button3", Game1.Player);
            }

            previousGamePadState = gamePadState;
        }

        public override void customDraw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);

            spriteBatch.Draw(background, Vector2.Zero, Color.White);
            spriteBatch.DrawString(game.spriteFont, game.convertMillisecondsToTime(game.levelTimer), new Vector2(542, 342), Color.Black);
            spriteBatch.DrawString(game.spriteFont, game.convertMillisecondsToTime(game.levelTimer), new Vector2(540, 340), Color.White);

            spriteBatch.End();
        }
    }
}
