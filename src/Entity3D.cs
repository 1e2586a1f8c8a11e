using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3D_Platformer
{
    /// <summary>
    /// A model placed in the world with an axis-aligned box of the given dimensions centred on
    /// Position, used for collisions.
    /// </summary>
    public class Entity3D : IAudioEmitter
    {
        protected Game1 game;
        public Model Model;
        public Texture2D Texture;

        private Vector3 position;
        private Vector3 startPosition;
        private Vector3 dimensions;
        protected Vector3 velocity = Vector3.Zero;

        public float rotationY = 0;
        public float rotationZ = 0;
        public float Opacity = 1.0f;
        public bool Alive = true;
        public bool Shadowed = false;

        public Entity3D(Vector3 position, Model model, Vector3 dimensions, Game1 game)
        {
            this.position = position;
            this.startPosition = position;
            this.Model = model;
            this.dimensions = dimensions;
            this.game = game;

            // The texture is taken from the effect the model was built with, before Game1 swaps
            // its own effects onto the mesh parts.
            if (model.Meshes[0].MeshParts[0].Effect is BasicEffect)
                Texture = ((BasicEffect)model.Meshes[0].MeshParts[0].Effect).Texture;
            else if (model.Meshes[0].MeshParts[0].Effect is SkinnedEffect)
                Texture = ((SkinnedEffect)model.Meshes[0].MeshParts[0].Effect).Texture;
        }

        public Vector3 Position
        {
            get { return position; }
        }

        public Vector3 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        public Vector3 Forward
        {
            get { return Matrix.CreateRotationY(rotationY).Forward; }
        }

        public Vector3 Up
        {
            get { return Vector3.Up; }
        }

        public float MinX { get { return position.X - dimensions.X / 2; } }
        public float MaxX { get { return position.X + dimensions.X / 2; } }
        public float MinY { get { return position.Y - dimensions.Y / 2; } }
        public float MaxY { get { return position.Y + dimensions.Y / 2; } }
        public float MinZ { get { return position.Z - dimensions.Z / 2; } }
        public float MaxZ { get { return position.Z + dimensions.Z / 2; } }

        public void Move(Vector3 distance)
        {
            position += distance;
        }

        public void Teleport(Vector3 newPosition)
        {
            position = newPosition;
        }

        public virtual void customUpdate(GameTime gameTime)
        {
        }

        /// <summary>
        /// Puts the entity back where it was made, alive.
        /// </summary>
        public virtual void Reset()
        {
            position = startPosition;
            Alive = true;
        }
    }
}
