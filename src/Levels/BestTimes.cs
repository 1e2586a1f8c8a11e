/*
 * Declares an empty class whose constructor does nothing and which holds no state.
 */
namespace _3D_Platformer.Levels
{
    class BestTimes
    {
        public BestTimes()
        {

        }
    }
}
