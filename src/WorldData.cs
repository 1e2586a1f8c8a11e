/*
 * Holds a five-slot float array per instance, each slot zero until set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _3D_Platformer
{
    public class WorldData
    {
        public float[] times = new float[5];

        public WorldData() { }
    }
}
