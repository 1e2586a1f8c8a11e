/*
 * Runs the title screen. A splash counts down and fades over the title while a wide montage
 * scrolls back and forth behind it. Input and scrolling wait until the splash timer passes -250,
 * and each update is skipped while the game is fading. A Start press hands control to that pad and
 * begins repeated save loads. Once allDone is true, each update requests level select.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _3D_Platformer
{
    public class Screen_Title : GameScreen
    {
        Texture2D splash, title, montage;
        /// <summary>
        /// Counts down by elapsed milliseconds, so the splash hides after 2750 ms, when the timer
        /// reaches -250.
        /// </summary>
        float splashCountdownTimer = 2500;
        float montageXPos = 0;
        bool montageScrollingLeft = true;
        float loadTimer = 500;
        bool loading = false;
        int setMusic = 0;
        /// <summary>
        /// This class never sets it; other code must set it to leave the screen.
        /// </summary>
        public bool allDone = false;

        public Screen_Title(Game1 game) : base(game) { }

        public override void customLoadContent()
        {
            montage = game.Content.Load<Texture2D>("Menus/Title/montage");
            splash = game.Content.Load<Texture2D>("Menus/Title/splash");
            title = game.Content.Load<Texture2D>("Menus/Title/title");
        }

        public override void customUpdate(GameTime gameTime)
        {
            if (game.Fading == true) return;

            // Music is requested on the first ten updates that fading does not skip.
            if (setMusic < 10)
            {
                game.setMusic("m_title");
                setMusic++;
            }

            if (splashCountdownTimer > -250)
            {
                splashCountdownTimer -= gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                if (montageScrollingLeft == true)
                {
                    // The montage moves one unit per update and reverses at 0 and -2004, so its
                    // speed follows the update rate, not elapsed time.
                    montageXPos--;

                    if (montageXPos <= -2004)
                    {
                        montageXPos = -2004;
                        montageScrollingLeft = false;
                    }
                }
                else
                {
                    montageXPos++;

                    if (montageXPos >= 0)
                    {
                        montageXPos = 0;
                        montageScrollingLeft = true;
                    }
                }

                if (allDone == true)
                {
                    game.changeGameState(GameState.LevelSelect);
                }
                else
                {
                    if (loading == false)
                    {
                        // Scanning starts at the current controlling pad, so lower-numbered pads
                        // are never checked. The first pad found holding Start becomes the
                        // controller.
                        for (PlayerIndex player = Game1.controllingPlayer; player <= PlayerIndex.Four; player++)
                        {
                            if (GamePad.GetState(player).Buttons.Start == ButtonState.Pressed)
                            {
                                Game1.controllingPlayer = player;
                                loading = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The timer starts at 500, so the first load fires after just over 100 ms.
                        // After each reset to 0, it fires again whenever the timer passes 600.
                        loadTimer += gameTime.ElapsedGameTime.Milliseconds;
                        if (loadTimer > 600)
                        {
                            game.saveGame.Load();
                            loadTimer = 0;
                        }
                    }
                }


            }
        }

        public override void customDraw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);

            // Immediate mode draws in call order, so the title covers the montage and the splash
            // covers both.
            spriteBatch.Draw(montage, new Vector2(montageXPos, 5), Color.White);
            spriteBatch.Draw(title, Vector2.Zero, Color.White);
            
            if (splashCountdownTimer > -250)
            {
                if (splashCountdownTimer > 0)
                    spriteBatch.Draw(splash, Vector2.Zero, Color.White);
                else
                    spriteBatch.Draw(splash, Vector2.Zero, new Color(Color.White, (byte)(splashCountdownTimer)));
            }

            spriteBatch.End();
        }
    }
}
