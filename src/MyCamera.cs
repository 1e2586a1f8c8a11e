namespace _3D_Platformer
{
    #region Using Statements
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    #endregion

    /// <summary>
    /// Orbiting third-person camera: the right stick sets a vertical angle, a horizontal angle and
    /// a zoom distance around the player, and a damped spring pulls Position toward the resulting
    /// point each frame.
    /// </summary>
    public class MyCamera
    {
        GamePadState gamePadState;

        private const float verticalAngleMin = 0.75f;
        /// <summary>
        /// Also the starting vertical angle and the value Reset restores, so the camera begins at
        /// the top of its pitch range.
        /// </summary>
        private const float verticalAngleMax = 1.3659099f;

        private const float zoomMin = 0.1f;
        /// <summary>
        /// Zoom is the orbit radius in world units; the clamp keeps it between these bounds after
        /// every stick update.
        /// </summary>
        private const float zoomMax = 5000f;

        public Matrix rotation = Matrix.Identity;
        public Vector3 Position = Vector3.Zero;
        public Vector3 targetPosition = Vector3.Zero;

        float horizontalAngle = 0.0f;
        float verticalAngle = verticalAngleMax;
        float zoom = 275f;

        public Matrix viewMatrix = Matrix.Identity;

        public Matrix projectionMatrix = Matrix.Identity;

        /// <summary>
        /// Right vector taken from the desired (spring-free) position, so NormalizedRight stays
        /// steady while the camera is still swinging into place.
        /// </summary>
        public Vector3 absRight = Vector3.Zero;

        // stiffness is the Spring constant, which defines the springiness
        float stiffness = 4500f;

        // damping: without it our camera would continue to bounce forever. 
        // With it the bouncing motion will die out.
        float damping = 1000f;

        // mass of the spring
        float mass = 15f;

        // velocity of the spring
        public Vector3 Velocity;

        private Vector3 desiredPosition;

        Game1 game;

        public MyCamera(float FOV, float screenWidth, float screenHeight, float nearPlane, float farPlane, Game1 game)

        {
            // Guards the aspect ratio division below; a zero height would give an infinite aspect.
            if (screenHeight < float.Epsilon)
                throw new Exception("screenHeight cannot be zero or a negative value");
            if (screenWidth < float.Epsilon)
                throw new Exception("screenWidth cannot be zero or a negative value");
            // Reuses the minimum zoom as the lowest allowed near plane, so the projection never
            // gets a near plane closer than 0.1.
            if (nearPlane < zoomMin)
                throw new Exception("nearPlane must be greater than 0.1");

            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(
                MathHelper.ToRadians(FOV),
                screenWidth / screenHeight,
                nearPlane, farPlane);
            this.game = game;
        }


        /// <summary>
        /// Forward flattened onto the ground plane for stick-relative movement; looking straight
        /// down leaves a zero vector, which is returned unnormalized instead of becoming NaN.
        /// </summary>
        public Vector3 NormalizedForward
        {
            get
            {
                Vector3 result = rotation.Forward;
                result.Y = 0;
                if (result != Vector3.Zero)
                    result.Normalize();
                return result;
            }
        }

        public Vector3 NormalizedRight
        {
            get
            {
                Vector3 result = absRight;
                result.Y = 0;
                if (result != Vector3.Zero)
                    result.Normalize();
                return result;
            }
        }

        public void customUpdate(GameTime gameTime)
        {
            // The camera freezes outside play, so Velocity and Position keep their last values
            // until play resumes.
            if (game.GameState != GameState.Playing)
                return;

            if (Game1.Player != null) // there's a player in the scene
            {
                //get target position
                targetPosition = new Vector3(Game1.Player.Position.X,
                    Game1.Player.Position.Y + 32f,//head of object (how far off the floor you are) just added a constant
                    Game1.Player.Position.Z);
            }
            else targetPosition = Vector3.Zero;

            gamePadState = GamePad.GetState(Game1.controllingPlayer);

            // A dead zone of 0.1 on each axis ignores stick drift.
            if (gamePadState.ThumbSticks.Right.Y <= -0.1f)
            {
                verticalAngle += 0.02f * gamePadState.ThumbSticks.Right.Y;
                // Pitch and zoom move together: pushing down lowers the angle and pulls the camera
                // out, e.g. Y = -1 gives angle -0.02 and zoom +20 per frame, but only while the
                // angle is still at or above the minimum.
                if (verticalAngle >= verticalAngleMin) zoom -= 20 * gamePadState.ThumbSticks.Right.Y;
            }
            else if (gamePadState.ThumbSticks.Right.Y >= 0.1f)
            {
                verticalAngle += 0.02f * gamePadState.ThumbSticks.Right.Y;
                if (verticalAngle <= verticalAngleMax) zoom -= 20 * gamePadState.ThumbSticks.Right.Y;
            }

            if (gamePadState.ThumbSticks.Right.X >= 0.1f || gamePadState.ThumbSticks.Right.X <= -0.1f)
            {
                // The sign here decides orbit direction; InvertedCamera swaps it.
                if (game.InvertedCamera)
                    horizontalAngle += 0.05f * gamePadState.ThumbSticks.Right.X;
                else
                    horizontalAngle -= 0.05f * gamePadState.ThumbSticks.Right.X;
            }

            // clamp values
            verticalAngle = MathHelper.Clamp(verticalAngle, verticalAngleMin, verticalAngleMax);

            // Wraps yaw into roughly 0 to 2π so it never grows without bound; one subtraction is
            // enough because a single frame adds at most 0.05.
            if (horizontalAngle > MathHelper.TwoPi)
                horizontalAngle -= MathHelper.TwoPi;
            else if (horizontalAngle < 0)
                horizontalAngle += MathHelper.TwoPi;

            zoom = MathHelper.Clamp(zoom, zoomMin, zoomMax);

            // get the position of the camera in 3d space
            //get desired position of camera in 3d world coordinates
            Vector3 cam = new Vector3(0, zoom, 0);

            //rotate camera
            cam = Vector3.Transform(cam, Matrix.CreateRotationX(verticalAngle));
            // Pitch is applied before yaw, so the camera first tilts down from straight overhead
            // and then swings around the vertical axis; swapping the order changes the orbit.
            cam = Vector3.Transform(cam, Matrix.CreateRotationY(horizontalAngle));

            //determine the position where we look
            //offset target position by upvector of camera
            desiredPosition = cam + targetPosition + new Vector3(0, 25, 0);

            // Must run after desiredPosition is set, since LookAt reads it to build absRight.
            LookAt(targetPosition + new Vector3(0, 25, 0));

            //setup view matrix
            viewMatrix = Matrix.CreateLookAt(Position,
                                 Position + rotation.Forward,
                                 rotation.Up);

            // Builds only a local matrix that is thrown away, so it does not touch the camera's
            // rotation field.
            UpdateWorldPositions();

            //spring & acceleration section
            float timestep = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Hooke's law: force is -stiffness × stretch - damping × velocity. With these values
            // (4500, 1000, mass 15) the ratio works out to about 0.62 of critical damping, so the
            // camera slightly overshoots and then settles.
            Vector3 stretch = Position - desiredPosition;

            Vector3 springAcceleration = -stiffness * stretch - damping * Velocity;

            Vector3 force = springAcceleration / mass;

            // Semi-implicit Euler: velocity is updated first and the new velocity moves the
            // position. A large frame time can make this unstable.
            Velocity += force * timestep;


            Position += Velocity * timestep;

            // Rebuilds the view after the spring step, so drawing uses the position from this
            // frame rather than the one computed above.
            UpdateMatrices();

            /*  These are the usual properties of an object that experiences a Hookean force. 
             * As you give your camera these properties, without changing the behavior 
             * of our camera code, you will find that it becomes more flexible. 
             */



        }

        /// <summary>
        /// Uses two passes. The first aims from desiredPosition only to get absRight. The second
        /// aims from the actual Position and sets the rotation used for the view.
        /// </summary>
        public void LookAt(Vector3 targetPos)
        {
            //find the transform of the object (where it's facing)
            Vector3 diff = targetPos - desiredPosition;
            if (diff != Vector3.Zero) // avoid normalizing a zero vector
                diff.Normalize();

            rotation.Forward = diff;

            Vector3 tempV = Vector3.UnitY;
            // When looking straight up or down, the cross product with UnitY would be zero, so
            // UnitZ is used as the reference axis instead.
            if (rotation.Forward.Y == tempV.Y || rotation.Forward.Y == -tempV.Y)
            {
                tempV = Vector3.UnitZ;
            }
            absRight = Vector3.Cross(rotation.Forward, tempV);

            diff = targetPos - Position;
            if (diff != Vector3.Zero)
                diff.Normalize();

            rotation.Forward = diff;

            tempV = Vector3.UnitY;
            if (rotation.Forward.Y == tempV.Y || rotation.Forward.Y == -tempV.Y)
            {
                tempV = Vector3.UnitZ;
            }
            rotation.Right = Vector3.Cross(rotation.Forward, tempV);
            // Up is derived from Right and Forward so the three axes stay mutually perpendicular.
            rotation.Up = Vector3.Cross(rotation.Right, rotation.Forward);
        }

        private void UpdateWorldPositions()
        {
            if (Game1.Player == null)
                return;
            Matrix rotation = Matrix.Identity;
            rotation.Forward = Game1.Player.Direction;
            rotation.Up = Vector3.Up;
            rotation.Right = Vector3.Cross(Vector3.Up, Game1.Player.Direction);
        }

        private void UpdateMatrices()
        {
            //setup view matrix
            viewMatrix = Matrix.CreateLookAt(Position,
                                            Position + rotation.Forward,
                                            rotation.Up);

        }

        public void Reset()
        {
            // Resets zoom to 300, not the 275 used at construction.
            zoom = 300f;
            horizontalAngle = 0f;
            verticalAngle = verticalAngleMax;
            // Snaps to the last desired position so the spring does not sweep in from the old
            // spot. Velocity is left unchanged.
            Position = desiredPosition;
        }

    }
}
