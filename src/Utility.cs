/*
 * Static box-overlap helpers: checkForCollisions returns the smallest single-axis move that takes
 * object1 out of object2, or zero when they do not overlap, and checkForCollisionWithPlayer runs
 * it with the player as object1.
 */
using System;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    public class Utility
    {
        public static Vector3 checkForCollisionWithPlayer(Entity3D other)
        {
            return checkForCollisions(Game1.Player, other);
        }

        /// <summary>
        /// Edges that only touch do not count as overlap. Each axis's distance is signed toward the
        /// side that object1's Position lies on, e.g. object1 X 0..2 at 1 against object2 X 1.5..5
        /// at 3.25 gives -0.5.
        /// </summary>
        public static Vector3 checkForCollisions(Entity3D object1, Entity3D object2)
        {
            Vector3 toReturn = Vector3.Zero;

            if (object1.MinX < object2.MaxX && object1.MaxX > object2.MinX &&
               object1.MinY < object2.MaxY && object1.MaxY > object2.MinY &&
               object1.MinZ < object2.MaxZ && object1.MaxZ > object2.MinZ)
            {
                #region find smallest adjustments
                float adjDist;
                float adjSmallest = 0;

                //Find smallest x adjustment
                if (object1.Position.X < object2.Position.X) adjDist = (object2.MinX) - object1.MaxX;
                else adjDist = object2.MaxX - object1.MinX;

                adjSmallest = adjDist;
                toReturn = new Vector3(1, 0, 0);

                //Find smallest y adj
                if (object1.Position.Y < object2.Position.Y) adjDist = (object2.MinY) - object1.MaxY;
                else adjDist = object2.MaxY - object1.MinY;

                // Strict less-than keeps the earlier axis on a tie, so X wins over Y and Y over Z.
                if (Math.Abs(adjDist) < Math.Abs(adjSmallest))
                {
                    adjSmallest = adjDist;
                    toReturn = new Vector3(0, 1, 0);
                }

                //Find smallest z adj
                if (object1.Position.Z < object2.Position.Z) adjDist = (object2.MinZ) - object1.MaxZ;
                else adjDist = object2.MaxZ - object1.MinZ;

                if (Math.Abs(adjDist) < Math.Abs(adjSmallest))
                {
                    adjSmallest = adjDist;
                    toReturn = new Vector3(0, 0, 1);
                }

                toReturn *= adjSmallest;

                #endregion

                return toReturn;
            }

            return toReturn;
        }
    }
}
