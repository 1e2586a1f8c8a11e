using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Base of every stage: where the player starts, the music, the rim light colour and the depth
    /// below which the player is lost. Each stage builds its layout in populateLevel and calls the
    /// base last.
    /// </summary>
    public class Level
    {
        /// <summary>
        /// How far below the lowest entity the kill depth lies; more than the fall warning
        /// (Player.DEATH_DELAY) so standing on the lowest platform is safe.
        /// </summary>
        private const float KILL_MARGIN = 1000f;

        protected Game1 game;
        public Vector3 startPosition = Vector3.Zero;
        public string levelMusic;
        public Color RimLightColour = Color.White;
        public float killDepth = float.MinValue;

        public Level(Game1 game)
        {
            this.game = game;
        }

        /// <summary>
        /// Called last by every stage, so the full layout is there: the kill depth is derived
        /// from the lowest entity.
        /// </summary>
        public virtual void populateLevel()
        {
            float lowest = startPosition.Y;
            foreach (Entity3D entity in EntityFactory.Entities)
            {
                if (entity.Alive && entity.MinY < lowest)
                    lowest = entity.MinY;
            }
            killDepth = lowest - KILL_MARGIN;
        }
    }
}
