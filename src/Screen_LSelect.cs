/*
 * Level-select menu. customUpdate loads level status once, pulses the selector, and reads the left
 * stick against the previous pad state to move the cursor. On A it exits, starts a purchase in
 * trial mode, or plays the chosen level. customDraw paints the background, a medal grid and the
 * selector, and for a playable level also its preview and best, gold and silver times. row is the
 * horizontal index 0-4 and column the vertical index 0-3, with column 5 meaning exit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace _3D_Platformer
{
    public class Screen_LSelect : GameScreen
    {
        Cue currentCue;
        
        SpriteFont spriteFont;
        Texture2D lSelect;
        Texture2D previews;
        Texture2D selector;
        Texture2D medals;
        Texture2D tOverlay;

        public GamePadState gamePadState;
        public GamePadState previousGamePadState;

        /// <summary>
        /// The selector scale is kept in thousandths; it swings between 1000 and 1250 and is drawn
        /// as a scale of 1.0 to 1.25.
        /// </summary>
        float selectorScaleCounter = 1250;
        bool selectorShrinking = true;
        
        public int row;
        public bool refreshed = false;
        public int column = 0;
        
        public Screen_LSelect(Game1 game) : base(game) { }
        
        public override void customLoadContent()
        {
            lSelect = game.Content.Load<Texture2D>("Menus/LSelect/lSelect");
            selector = game.Content.Load<Texture2D>("Menus/LSelect/selector");
            previews = game.Content.Load<Texture2D>("Menus/LSelect/lPreviews");
            medals = game.Content.Load<Texture2D>("Menus/LSelect/medals_56x80");
            tOverlay = game.Content.Load<Texture2D>("Menus/LSelect/trialOverlay");
            spriteFont = game.Content.Load<SpriteFont>("BorisBlackBloxx");
        }

        public override void customUpdate(GameTime gameTime)
        {
            // refreshLevelStatus runs only on an update where refreshed is false, not every frame.
            if (!refreshed)
            {
                game.refreshLevelStatus();
                refreshed = true;
            }

            // Returning here also skips the store into previousGamePadState, so it keeps its
            // pre-fade value.
            if (game.Fading)
                return;

            if (selectorShrinking)
            {
                // The selector shrinks at 1.5 per ms and grows at 0.75 per ms, so a pulse takes
                // about 167 ms down (250 / 1.5) and 333 ms up.
                selectorScaleCounter -= gameTime.ElapsedGameTime.Milliseconds * 1.5f;
                if (selectorScaleCounter <= 1000)
                {
                    selectorScaleCounter = 1000;
                    selectorShrinking = false;
                }
            }
            else
            {
                selectorScaleCounter += gameTime.ElapsedGameTime.Milliseconds * .75f;
                if (selectorScaleCounter >= 1250)
                {
                    selectorScaleCounter = 1250;
                    selectorShrinking = true;
                }
            }

            gamePadState = GamePad.GetState(Game1.controllingPlayer);

            // Each move fires only on the update the stick crosses 0.5 (or -0.5), so holding it
            // moves one step. Left and right keep row within 0-4 and do nothing on the exit item.
            if (gamePadState.ThumbSticks.Left.X >= .5 && previousGamePadState.ThumbSticks.Left.X < .5)
                if (column != 5)
                    if (row < 4)
                    {
                        row++;
                        currentCue = game.audioManager.Play3DCue("s_button2", Game1.Player);
                    }
            if (gamePadState.ThumbSticks.Left.X <= -.5 && previousGamePadState.ThumbSticks.Left.X > -.5)
                if (column != 5)
                    if (row > 0)
                    {
                        row--;
                        currentCue = game.audioManager.Play3DCue("s_button2", Game1.Player);
                    }
            // Up from the exit item lands on column 3, row 1, with no sound; otherwise it steps
            // column down toward 0.
            if (gamePadState.ThumbSticks.Left.Y >= .5 && previousGamePadState.ThumbSticks.Left.Y < .5)
                if (column == 5)
                {
                    column = 3;
                    row = 1;
                }
                else
                    if (column > 0)
                    {
                        column--;
                        currentCue = game.audioManager.Play3DCue("s_button2", Game1.Player);
                    }
            // Down steps column up to 3; from 3, or from the exit item itself, it jumps to column
            // 5 with row 1.
            if (gamePadState.ThumbSticks.Left.Y <= -.5 && previousGamePadState.ThumbSticks.Left.Y > -.5)
                if (column < 3)
                {
                    column++;
                    currentCue = game.audioManager.Play3DCue("s_button2", Game1.Player);
                }
                else
                {
                    column = 5;
                    row = 1;
                }

            // In trial mode only row 0 can be played, and A on any other row calls purchaseGame
            // instead. A level whose status is 0 does not start.
            if (gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A != ButtonState.Pressed)
                if (column == 5)
                    game.Exit();
                else
                    if(Guide.IsTrialMode && row>0)
                    {
                        game.purchaseGame();   
                    }
                    else
                        if (game.levelStatus[column, row] > 0)
                        {
                            game.playLevel(column, row);
                            currentCue = game.audioManager.Play3DCue("s_button3", Game1.Player);
                        }

            if (gamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X != ButtonState.Pressed)
            {
                if(Guide.IsTrialMode)
                    game.purchaseGame();
            }

            previousGamePadState = gamePadState;

            
        }

        public override void customDraw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);

            spriteBatch.Draw(lSelect, Vector2.Zero, Color.White);

            for (int rows = 0; rows < 4; rows++)
            {
                for (int columns = 0; columns < 5; columns++)
                {
                    // levelStatus picks a 56-pixel-wide frame from the medal strip, so status 2
                    // reads from x 112. Cells are 102 apart across and 98 down, starting at (252,
                    // 102).
                    spriteBatch.Draw(medals, new Rectangle(252 + columns * 102, 102 + rows * 98, 56, 80), new Rectangle((int)(game.levelStatus[rows, columns] * 56), 0, 56, 80), Color.White);
                }
            }

            if (Guide.IsTrialMode)
            {
                if (row > 0 && column < 4)
                    spriteBatch.Draw(tOverlay, Vector2.Zero, Color.White);
            }

            // The sprite is scaled about origin (45, 45); x follows row and y follows column, on
            // the same 102 by 98 spacing as the medals.
            spriteBatch.Draw(selector, new Vector2(280 + row * 102, 129 + column * 98), null, Color.White, 0, new Vector2(45, 45), new Vector2(selectorScaleCounter / 1000), SpriteEffects.None, 0);

            // The panel is skipped while the exit item (column 5) is selected.
            if (row <= 5 && column <= 4)
            {
                if (game.levelStatus[column, row] > 0)
                {
                    // The preview sheet holds 150-pixel tiles, row across and column down,
                    // stretched to 250 by 250.
                    spriteBatch.Draw(previews, new Rectangle(887, 86, 250, 250), new Rectangle(row * 150, column * 150, 150, 150), Color.White);
                    // Each time is drawn twice, black offset 2 pixels right (and for gold and
                    // silver also 2 down), then white, giving a drop shadow.
                    spriteBatch.DrawString(spriteFont, game.convertMillisecondsToTime(game.bestTimes[column,row]), new Vector2(942, 405), Color.Black);
                    spriteBatch.DrawString(spriteFont, game.convertMillisecondsToTime(game.bestTimes[column,row]), new Vector2(940, 405), Color.White);
                    spriteBatch.DrawString(spriteFont, game.convertMillisecondsToTime(game.goldTimes[column, row]), new Vector2(942, 527), Color.Black);
                    spriteBatch.DrawString(spriteFont, game.convertMillisecondsToTime(game.goldTimes[column, row]), new Vector2(940, 525), Color.White);
                    spriteBatch.DrawString(spriteFont, game.convertMillisecondsToTime(game.silverTimes[column, row]), new Vector2(942, 577), Color.Black);
                    spriteBatch.DrawString(spriteFont, game.convertMillisecondsToTime(game.silverTimes[column, row]), new Vector2(940, 575), Color.White);
                }
            }

            spriteBatch.End();
        }     
    }
}
