/*
 * Moves a platform along up to four waypoints, treating any waypoint equal to Vector3.Zero as
 * absent: without movePos2 it never moves, and a missing movePos3 or movePos4 sends it back to
 * movePos1 early. Each constructor sets targetPos to the start and calls findNewTargetVector,
 * which advances targetPos and derives a unit moveVector. customUpdate, called each frame, waits
 * out offsetTimer, then either rests restTime milliseconds at a reached target or steps toward it,
 * moving the player vertically with it. A waitForPlayer platform halts each time it turns toward
 * movePos2 until startMoving is called.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    public class Platform_Moving : Platform
    {
        Vector3 movePos1;
        Vector3 movePos2;
        Vector3 movePos3;
        Vector3 movePos4;
        Vector3 targetPos;
        bool moving = true;
        Vector3 moveVector = Vector3.Zero;
        bool waitForPlayer = true;
        float restTimer = 0;
        float moveSpeed = 4;
        float restTime = 500;
        float offsetTime = 0;
        float offsetTimer = 0;
        bool oneShot = false;

        public Platform_Moving(Vector3 position, Model model, Vector3 dimensions, PlatformType platformType, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, bool waitForPlayer, float moveSpeed, float restTime, Game1 game)
            : base(position, model, dimensions, platformType, game)
        {
            this.waitForPlayer = waitForPlayer;
            this.movePos1 = position;
            this.movePos2 = movePos2;
            this.movePos3 = movePos3;
            this.movePos4 = movePos4;
            this.moveSpeed = moveSpeed;
            this.restTime = restTime;

            this.targetPos = movePos1;
            restTimer = restTime;

            if (movePos2 != Vector3.Zero)
                findNewTargetVector();
        }

        public Platform_Moving(Vector3 position, Model model, Vector3 dimensions, PlatformType platformType, Vector3 movePos2, Vector3 movePos3, Vector3 movePos4, float moveSpeed, float restTime, float offsetTime, bool oneShot, Game1 game)
            : base(position, model, dimensions, platformType, game)
        {
            movePos1 = position;
            this.movePos2 = movePos2;
            this.movePos3 = movePos3;
            this.movePos4 = movePos4;
            this.targetPos = movePos1;
            // This overload never waits for the player; it adds a start delay (offsetTime) and
            // oneShot instead.
            this.waitForPlayer = false;
            this.moveSpeed = moveSpeed;
            this.restTime = restTime;
            this.offsetTime = offsetTime;
            this.oneShot = oneShot;

            offsetTimer = offsetTime;
            restTimer = restTime;

            if (movePos2 != Vector3.Zero)
                findNewTargetVector();
        }

        public override void customUpdate(GameTime gameTime)
        {
            if (moving)
            {
                // The start delay counts down in milliseconds and is clamped to 0; for example,
                // offsetTime 1500 at 16 ms frames holds the platform still for 94 frames.
                if (offsetTimer > 0)
                {
                    offsetTimer -= gameTime.ElapsedGameTime.Milliseconds;

                    if (offsetTimer < 0)
                        offsetTimer = 0;
                }
                else if (movePos2 != Vector3.Zero)
                {
                    // Exact equality can hold here because the snap checks below teleport onto
                    // targetPos.
                    if (this.Position == targetPos)
                    {
                        this.Velocity = Vector3.Zero;

                        // Subtracting before comparing lets the last partial frame end the rest:
                        // restTime 500 at 16 ms frames leaves 4 after 31 frames, and the 32nd
                        // frame picks the next target and refills restTimer.
                        if (restTimer - gameTime.ElapsedGameTime.Milliseconds <= 0)
                        {
                            findNewTargetVector();
                            restTimer = restTime;
                        }
                        else
                            restTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    }
                    else
                    {
                        this.Velocity = moveVector * moveSpeed;

                        // Collision is checked before Move, and when its Y is positive the player
                        // is shifted by the platform's vertical step only; horizontal motion is
                        // not passed on.
                        Vector3 collision = Utility.checkForCollisions(Game1.Player, this);

                        Move(this.Velocity);

                        if (collision.Y > 0)
                            Game1.Player.Move(new Vector3(0, this.Velocity.Y, 0));


                        // Snaps when within one step (that axis's part of moveSpeed) on a moving
                        // axis, otherwise float steps could overshoot forever. Example: speed 4,
                        // target x 100, position 97 gives a teleport to 100.
                        if (Velocity.X != 0)
                        if (targetPos.X - Math.Abs(Velocity.X) < Position.X &&
                            targetPos.X + Math.Abs(Velocity.X) > Position.X)
                        {
                            Teleport(targetPos);
                        }

                        if (Velocity.Y != 0)
                        if (targetPos.Y - Math.Abs(Velocity.Y) < Position.Y &&
                            targetPos.Y + Math.Abs(Velocity.Y) > Position.Y)
                        {
                            Teleport(targetPos);
                        }

                        if (Velocity.Z != 0)
                        if (targetPos.Z - Math.Abs(Velocity.Z) < Position.Z &&
                            targetPos.Z + Math.Abs(Velocity.Z) > Position.Z)
                        {
                            Teleport(targetPos);
                        }
                    }
                }
            }
            else
                this.Velocity = Vector3.Zero;
        }

        private void findNewTargetVector()
        {
            // Only targetPos decides the next waypoint, so it must equal one of the stored points
            // exactly; leaving movePos1 also halts a waitForPlayer platform.
            if (targetPos == movePos1)
            {
                targetPos = movePos2;

                if (waitForPlayer)
                    moving = false;
            }
            else if (targetPos == movePos2)
            {
                if (movePos3 == Vector3.Zero)
                {
                    // oneShot teleports to movePos1 instead of travelling back, and targetPos is
                    // set to movePos1 either way.
                    if (oneShot)
                    {
                        Teleport(movePos1);
                        if (waitForPlayer)
                            moving = false;
                    }

                    targetPos = movePos1;
                }
                else
                    targetPos = movePos3;
            }
            else if (targetPos == movePos3)
            {
                if (movePos4 == Vector3.Zero)
                {
                    if (oneShot)
                    {
                        Teleport(movePos1);
                        if (waitForPlayer)
                            moving = false;
                    }

                    targetPos = movePos1;
                }
                else
                    targetPos = movePos4;
            }
            else if (targetPos == movePos4)
            {
                if (oneShot)
                {
                    Teleport(movePos1);
                    if (waitForPlayer)
                        moving = false;
                }

               targetPos = movePos1;
            }

            // Direction is taken from the current Position, not the previous waypoint; the zero
            // check skips normalizing a zero-length vector, as when the new target is where the
            // platform already is.
            moveVector = targetPos - Position;

            if (moveVector != Vector3.Zero)
                moveVector.Normalize();

            this.Velocity = moveVector * moveSpeed;
        }

        public bool readyToMove()
        {
            // True only while a waitForPlayer platform is halted.
            if (waitForPlayer == true && moving == false)
                return true;
            else
                return false;
        }

        public void startMoving()
        {
            // Resets the route so that findNewTargetVector picks movePos2; moving is set after
            // that call because the call itself clears it for waitForPlayer platforms.
            targetPos = movePos1;
            findNewTargetVector();
            moving = true;
        }

        public override void Reset()
        {
            // Restores the timers and target only; moving and moveVector are not touched here.
            offsetTimer = offsetTime;
            targetPos = movePos1;
            restTimer = restTime;
            base.Reset();
        }

    }
}
