/*
 * A screen with no behaviour of its own: it passes the game to GameScreen and keeps the empty
 * hooks.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace _3D_Platformer
{
    public class Screen_Playing: GameScreen
    {
        
        public Screen_Playing(Game1 game): base(game)
        {


        }

    }

}
