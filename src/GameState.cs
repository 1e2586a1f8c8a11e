/*
 * Names the screens and phases of play the game moves between.
 */
namespace _3D_Platformer
{
    public enum GameState
    {
        Title,
        LevelSelect,
        Loading,
        Playing,
        Pause,
        Victory,
        Defeat
    }
}
