/*
 * Drives the player character once per frame: it reads the gamepad, builds camera-relative
 * acceleration and a speed cap, applies jumps, gravity and friction, then moves by velocity scaled
 * by elapsed seconds. After moving, it clears its ground and wall state and rebuilds both by
 * testing every alive entity's box, so the states read during input come from the previous frame's
 * collisions. Millisecond counters shared between input, collision and animation decide which jump
 * a press gives, whether facing is locked and which clip plays. Reset and endLevelReset clear that
 * state for a new attempt or a level end.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;

namespace _3D_Platformer
{
    public class Player : AnimatedEntity3D
    {
        

        //Physics/World Variables
        private const float WEIGHT = 8.0f;
        /// <summary>
        /// Gravity stops being added once Velocity.Y reaches this speed, in units per second.
        /// </summary>
        private const float TERMINAL_VELOCITY = -800.0f;
        /// <summary>
        /// Per-frame acceleration for full stick deflection on normal ground; slippery ground and
        /// air both use AIR_ACCEL_SPEED.
        /// </summary>
        private const float ACCEL_SPEED = 40.0f;
        private const float AIR_ACCEL_SPEED = 10f;
        /// <summary>
        /// Per-frame multipliers on horizontal motion with the stick released: at 0.8 a ground
        /// speed of 400 falls to about 43 after ten frames, while 0.999 on slippery ground keeps
        /// about 396.
        /// </summary>
        private const float DEACCEL_SPEED = 0.8f;
        private const float SLIP_DEACCEL_SPEED = 0.999f;
        private const float AIR_DEACCEL_SPEED = 0.98f;
        /// <summary>
        /// Horizontal speed cap at full stick, and also the upward speed a wall jump starts with.
        /// </summary>
        private const float MAX_SPEED = 400f;
        /// <summary>
        /// Upward speeds in units per second for a normal jump, a double jump and a backflip;
        /// bouncy platforms also set Y to HEIGHT_BFLIP.
        /// </summary>
        private const float HEIGHT_JUMP = 650f;
        private const float HEIGHT_DJUMP = 900f;
        private const float HEIGHT_BFLIP = 1200f;
        private const float SLIP_FACTOR = 4.0f;
        /// <summary>
        /// Used as a height band: within 500 units above the level's kill depth, the hurt animation
        /// and the fall sound play.
        /// </summary>
        private const int DEATH_DELAY = 500;
        /// <summary>
        /// Milliseconds after a wall jump during which the speed cap is skipped, so the 500 push
        /// away from the wall is not cut back to the stick's cap.
        /// </summary>
        private const int WJUMP_DELAY = 250;

        //Input Variables
        private GamePadState gamePadState;
        /// <summary>
        /// A button press counts only on the frame the button goes from not pressed to pressed;
        /// this is updated only while input is read.
        /// </summary>
        private GamePadState previousGamePadState;

        //Moving/Colliding Variables
        private Vector3 sumBitch = Vector3.Zero;
        /// <summary>
        /// Holds each entity's push-out vector during the collision loop.
        /// </summary>
        private Vector3 adjVector;
        /// <summary>
        /// Kept between frames, so that with the stick at rest on an axis the old value decays by
        /// the friction factor instead of dropping to zero.
        /// </summary>
        private Vector3 forwardVector;
        private Vector3 rightVector;
        /// <summary>
        /// Horizontal only; onCollision reads it to judge whether the player is pressing into a
        /// wall this frame.
        /// </summary>
        private Vector3 acceleration;
        /// <summary>
        /// Vector the model turns to face; only X and Z are used.
        /// </summary>
        public Vector3 Direction = Vector3.Zero;
        /// <summary>
        /// Per-axis speed cap, maxVel times MAX_SPEED; a zero component leaves that axis uncapped.
        /// </summary>
        private Vector3 maxVelocity;
        /// <summary>
        /// Unit-scale cap direction, kept between frames so it can decay on the ground when the
        /// stick is released.
        /// </summary>
        private Vector3 maxVel;
        private Vector2 absMaxVelocity = Vector2.Zero;

        //player state variables
        private PlayerGroundState playerGroundState;
        /// <summary>
        /// Ground state as of the previous input read; comparing it with the current one finds the
        /// landing frame.
        /// </summary>
        private PlayerGroundState previousPlayerGroundState;
        private PlayerWallState playerWallState;
        /// <summary>
        /// Records which jump started the current airtime and chooses the rising animation.
        /// </summary>
        private PlayerJumpState playerJumpState;

        //Audio variables
        private Cue walkingCue = null;
        /// <summary>
        /// Holds the most recent one-shot cue; each new sound replaces the reference.
        /// </summary>
        private Cue otherCue = null;

        //Misc
        private float deltaTime;
        /// <summary>
        /// Milliseconds after landing during which a jump becomes a double jump.
        /// </summary>
        private float dJumpCounter = 0f;
        /// <summary>
        /// Skid milliseconds: a skid sets 500 and landing sets 100. Above 300 a jump becomes a
        /// backflip, above 100 the skid animation plays, and while it is non-zero facing is locked.
        /// </summary>
        public float bfCounter = 0;
        private bool fixedDirection = false;
        /// <summary>
        /// Set by backflips, wall jumps and hurt knockback, so releasing A does not cut their rise.
        /// </summary>
        private bool inSpecialJump;
        private bool deathSoundPlayed = false;
        /// <summary>
        /// Set when the end zone is touched, so the fade that follows plays no hurt animation.
        /// </summary>
        private bool victory;
        /// <summary>
        /// Milliseconds of knockback after touching a death platform; while it is non-zero input is
        /// ignored, and when it runs out the game goes to Defeat.
        /// </summary>
        private float hurtTimer = 0f;
        private float wallJumpTimer = 0f;
        
        public Player(Vector3 position, Model model, Vector3 dimensions, Game1 game) : base(position, model, dimensions, game)
        {
        }
        
        public override void customUpdate(GameTime gameTime)
        {
            // Falling below the level's kill depth ends the run before any input is processed.
            if (game.CurrentLevel != null && Position.Y < game.CurrentLevel.killDepth) game.changeGameState(GameState.Defeat);

            if (hurtTimer > 0f) { //cannot move while hurt
                // The countdown is clamped to exactly zero because the input block below requires
                // hurtTimer == 0.
                hurtTimer-= gameTime.ElapsedGameTime.Milliseconds;
                if (hurtTimer <= 0f) { //hurt time is over, defeat
                    hurtTimer = 0f;
                    game.changeGameState(GameState.Defeat);
                }
                // Knockback slides to a stop: horizontal speed loses 5% per frame while the Y
                // speed is untouched.
                velocity *= new Vector3(0.95f, 1f, 0.95f);
            }
            
            // Input is read only when no fade runs and the player is not hurt; the physics below
            // still runs every frame on whatever gamePadState holds.
            if (!game.Fading && hurtTimer == 0f)
            {
                if (wallJumpTimer > 0f) wallJumpTimer -= gameTime.ElapsedGameTime.Milliseconds;
                if (wallJumpTimer < 0f) wallJumpTimer = 0f;

                gamePadState = GamePad.GetState(Game1.controllingPlayer);

                //acceleration INTO moving direction (Accelerate in direction player points)
                //                Left Thumbstick
                //Forwards/Backwards
                if (gamePadState.ThumbSticks.Left.Y != 0)
                { //Accelerating
                    forwardVector = Game1.Camera.NormalizedForward;
                    // Full deflection gives 40 per frame along the camera's forward on normal
                    // ground; slippery ground gets the air value of 10, so speeding up there is
                    // slow.
                    if (playerGroundState == PlayerGroundState.OnGround) forwardVector *= gamePadState.ThumbSticks.Left.Y * ACCEL_SPEED;
                    else if (playerGroundState == PlayerGroundState.OnSlipperyGround) forwardVector *= gamePadState.ThumbSticks.Left.Y * AIR_ACCEL_SPEED;
                    else forwardVector *= gamePadState.ThumbSticks.Left.Y * AIR_ACCEL_SPEED;
                }
                else
                { //Deaccelerating
                    // With the stick at rest on this axis, last frame's vector decays instead of
                    // stopping, e.g. 40, 32, 25.6 on normal ground.
                    if (playerGroundState == PlayerGroundState.OnGround) forwardVector *= DEACCEL_SPEED;
                    else if (playerGroundState == PlayerGroundState.OnSlipperyGround) forwardVector *= SLIP_DEACCEL_SPEED;
                    else forwardVector *= AIR_DEACCEL_SPEED;
                }
                //Left/Right
                if (gamePadState.ThumbSticks.Left.X != 0)
                { //Accelerating
                    rightVector = Game1.Camera.NormalizedRight;
                    if (playerGroundState == PlayerGroundState.OnGround) rightVector *= gamePadState.ThumbSticks.Left.X * ACCEL_SPEED;
                    else if (playerGroundState == PlayerGroundState.OnSlipperyGround) rightVector *= gamePadState.ThumbSticks.Left.X * AIR_ACCEL_SPEED;
                    else rightVector *= gamePadState.ThumbSticks.Left.X * AIR_ACCEL_SPEED;
                }
                else
                { //Deaccelerating
                    if (playerGroundState == PlayerGroundState.OnGround) rightVector *= DEACCEL_SPEED;
                    else if (playerGroundState == PlayerGroundState.OnSlipperyGround) rightVector *= SLIP_DEACCEL_SPEED;
                    else rightVector *= AIR_DEACCEL_SPEED;
                }

                // Multiplying alone never reaches zero, so tiny decayed components are snapped to
                // zero.
                if (Math.Abs(forwardVector.X) < 0.01f)
                {
                    forwardVector.X = 0;
                }
                if (Math.Abs(forwardVector.Z) < 0.01f)
                {
                    forwardVector.Z = 0f;
                }
                if (Math.Abs(rightVector.X) < 0.01f)
                {
                    rightVector.X = 0f;
                }
                if (Math.Abs(rightVector.Z) < 0.01f)
                {
                    rightVector.Z = 0f;
                }

                // Y is dropped, so the camera's pitch never pushes the player up or down.
                acceleration = new Vector3(forwardVector.X + rightVector.X, 0, forwardVector.Z + rightVector.Z);

                if (dJumpCounter > 0f)
                { //handles DJump cooldown
                    // Counters are clamped at zero rather than going negative because other checks
                    // test for exactly zero.
                    if (dJumpCounter - gameTime.ElapsedGameTime.Milliseconds < 0f) dJumpCounter = 0f;
                    else dJumpCounter -= gameTime.ElapsedGameTime.Milliseconds;
                }
                if (bfCounter > 0f)
                { //handles BFlip counter
                    if (bfCounter - gameTime.ElapsedGameTime.Milliseconds < 0f) bfCounter = 0f;
                    else bfCounter -= gameTime.ElapsedGameTime.Milliseconds;
                }

                // Ground state comes from the previous frame's collisions and
                // previousPlayerGroundState from the frame before. Setting bfCounter to 100 blocks
                // skid detection for 100 ms without allowing a backflip or the skid animation.
                // dJumpCounter opens a 100 ms double-jump window.
                if (playerGroundState != PlayerGroundState.InAir && previousPlayerGroundState == PlayerGroundState.InAir)
                {
                    inSpecialJump = false;
                    bfCounter = 100;
                    dJumpCounter = 100;
                    otherCue = game.audioManager.Play3DCue("s_land", this);
                }

                //acceleration against moving direction (skid) (BFlip - A, opposite accel, BFlip counter, !air)
                if (Vector3.Dot(acceleration, Velocity) <= -0.8f && bfCounter == 0 && playerGroundState != PlayerGroundState.InAir)
                    bfCounter = 500;

                //Jumping
                if (gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A != ButtonState.Pressed)
                {
                    // On the ground, the jump speed is added to a Y speed that the last ground
                    // contact zeroed.
                    if (playerGroundState != PlayerGroundState.InAir)
                    { //BFlip//NormalJump//DJump
                        // A skid sets bfCounter to 500 when the stick's acceleration points
                        // against the current velocity (dot product at most -0.8) on the ground. A
                        // jump while the counter is still above 300, that is within 200 ms of the
                        // skid starting, gives a backflip.
                        if (bfCounter > 300)
                        { //BFlip
                            velocity += new Vector3(0, HEIGHT_BFLIP, 0);
                            playerJumpState = PlayerJumpState.BFlip;
                            inSpecialJump = true;
                            otherCue = game.audioManager.Play3DCue("bFlip", this);
                        }
                        else if (dJumpCounter > 0)
                        { //DJump
                            velocity += new Vector3(0, HEIGHT_DJUMP, 0);
                            playerJumpState = PlayerJumpState.DJump;
                            otherCue = game.audioManager.Play3DCue("dJump", this);
                        }
                        else
                        { //NJump
                            velocity += new Vector3(0, HEIGHT_JUMP, 0);
                            playerJumpState = PlayerJumpState.Jump;
                            otherCue = game.audioManager.Play3DCue("jump", this);
                        }
                    }
                    else
                    { //WJump
                        // In the air, a press does something only against a wall.
                        if (playerWallState != PlayerWallState.None)
                        {
                            if (playerWallState == PlayerWallState.MaxX)
                            {
                                // The jump replaces velocity with 500 away from the wall on that
                                // axis and MAX_SPEED upward; MaxX means the wall lies on the +X
                                // side, so the push is -X.
                                velocity = new Vector3(- 500f, MAX_SPEED, 0);
                            }
                            else if (playerWallState == PlayerWallState.MinX)
                            {
                                velocity = new Vector3( 500f, MAX_SPEED, 0);
                            }
                            else if (playerWallState == PlayerWallState.MaxZ)
                            {
                                velocity = new Vector3(0, MAX_SPEED, -500f);
                            }
                            else if (playerWallState == PlayerWallState.MinZ)
                            {
                                velocity = new Vector3(0, MAX_SPEED, 500f);
                            }
                            otherCue = game.audioManager.Play3DCue("jump", this);
                            playerJumpState = PlayerJumpState.WallJump;
                            maxVelocity = velocity;
                            acceleration = velocity;
                            inSpecialJump = true;
                            // Keeps the speed cap off for 250 ms so the push away from the wall
                            // survives the clamp below.
                            wallJumpTimer = WJUMP_DELAY;
                        }
                    }
                }

                //Variable Jump Height
                if (gamePadState.Buttons.A == ButtonState.Released)
                {
                    // Full height needs A held: once it is released, a rising normal or double
                    // jump loses 10% of its Y speed each frame.
                    if (playerGroundState == PlayerGroundState.InAir && Velocity.Y > 0 && !inSpecialJump)
                    {
                        velocity = new Vector3(velocity.X, velocity.Y * 0.9f, velocity.Z);
                    }
                }

                //Pause
                if (gamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start != ButtonState.Pressed)
                {
                    // Start is edge-triggered like A, so holding it pauses only once.
                    game.pauseGame(gamePadState);
                    otherCue = game.audioManager.Play3DCue("s_button1", this);
                }

                //Display Debug info
                if (gamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back != ButtonState.Pressed)
                {
                    game.ShowHUD = !game.ShowHUD;
                    otherCue = game.audioManager.Play3DCue("s_button2", this);
                }

                //Check previous inputs
                previousGamePadState = gamePadState;

                previousPlayerGroundState = playerGroundState;
            }
            // No input is read while fading, so the stick counts as let go.
            else if (game.Fading) gamePadState = new GamePadState();
            //world modifications                  
                      
                //Force Max Velocity
                if (gamePadState.ThumbSticks.Left != Vector2.Zero)
                {                   
                    // On the ground the cap scales with stick deflection, so a partial push gives
                    // a lower cap. While hurt and not fading, gamePadState still holds the last
                    // polled state here.
                    if (playerGroundState != PlayerGroundState.InAir)
                        maxVel = ((Game1.Camera.NormalizedForward * gamePadState.ThumbSticks.Left.Y) + (Game1.Camera.NormalizedRight * gamePadState.ThumbSticks.Left.X));
                    else
                    {
                        // In the air the stick is normalized, so any deflection sets a full-speed
                        // cap in its direction.
                        Vector2 normGamePad = gamePadState.ThumbSticks.Left;
                        if (normGamePad != Vector2.Zero) normGamePad.Normalize();

                        maxVel = (Game1.Camera.NormalizedForward * normGamePad.Y) + (Game1.Camera.NormalizedRight * normGamePad.X);
                    }
                }
                else
                {
                    // Released on the ground, the cap decays like the speed. In the air the stick
                    // is zero here, so maxVel becomes zero and no axis is capped.
                    if (playerGroundState == PlayerGroundState.OnGround) maxVel *= DEACCEL_SPEED;
                    else if (playerGroundState == PlayerGroundState.OnSlipperyGround) maxVel *= SLIP_DEACCEL_SPEED;
                    else
                    {
                        absMaxVelocity = gamePadState.ThumbSticks.Left;
                        if (absMaxVelocity != Vector2.Zero) absMaxVelocity.Normalize();
                        maxVel = (Game1.Camera.NormalizedForward * absMaxVelocity.Y) + (Game1.Camera.NormalizedRight * absMaxVelocity.X);
                    }
                }

                if (Math.Abs(maxVel.X) < 0.01f) maxVel.X = 0;
                if (Math.Abs(maxVel.Z) < 0.01f) maxVel.Z = 0;

                // Example: with camera forward (0,0,-1) and the stick fully forward on the ground,
                // maxVel is (0,0,-1) and maxVelocity (0,0,-400), so Z is held to -400..400 and X
                // is left free.
                maxVelocity = maxVel * MAX_SPEED;

                if (wallJumpTimer == 0)
                {
                    // Each axis is held to the range -|cap|..|cap| whatever the cap's sign; an
                    // axis whose cap is zero is not limited.
                    if (maxVelocity.X < 0f)
                    {
                        if (Velocity.X < maxVelocity.X) velocity.X = maxVelocity.X;
                        if (Velocity.X > -maxVelocity.X) velocity.X = -maxVelocity.X;
                    }
                    if (maxVelocity.X > 0f)
                    {
                        if (Velocity.X > maxVelocity.X) velocity.X = maxVelocity.X;
                        if (Velocity.X < -maxVelocity.X) velocity.X = -maxVelocity.X;
                    }
                    if (maxVelocity.Z < 0f)
                    {
                        if (Velocity.Z < maxVelocity.Z) velocity.Z = maxVelocity.Z;
                        if (Velocity.Z > -maxVelocity.Z) velocity.Z = -maxVelocity.Z;
                    }
                    if (maxVelocity.Z > 0f)
                    {
                        if (Velocity.Z > maxVelocity.Z) velocity.Z = maxVelocity.Z;
                        if (Velocity.Z < -maxVelocity.Z) velocity.Z = -maxVelocity.Z;
                    }
                }

                //Wall Sliding
                if (playerWallState != PlayerWallState.None) // If a wall has been hit
                {
                    // Airborne against a wall, horizontal speed drops to a quarter each frame and
                    // falling is held to 150 units per second.
                    if (playerGroundState == PlayerGroundState.InAir)
                    {
                        velocity.X *= 0.25f;
                        velocity.Z *= 0.25f;
                        if (velocity.Y < -150) velocity.Y = -150;
                    }
                }

                // Clears leftover horizontal drift once the combined speed is negligible.
                if (Math.Abs(Velocity.X) + Math.Abs(Velocity.Z) < 0.01f) Velocity = new Vector3(0f, Velocity.Y, 0f);

                if (playerWallState == PlayerWallState.None)
                {
                    // Gravity is added once per frame, not scaled by elapsed time, until the Y
                    // speed reaches -800; against a wall the limit is -160.
                    if (Velocity.Y > TERMINAL_VELOCITY) velocity += Game1.GRAVITY * WEIGHT; //Gravity
                }
                else
                {
                    if (Velocity.Y > -160f) velocity += Game1.GRAVITY * WEIGHT; //Gravity
                }


                // Acceleration is added only while the stick is held; otherwise horizontal speed
                // decays by the ground type's factor and Y is left alone.
                if (gamePadState.ThumbSticks.Left != Vector2.Zero) velocity += acceleration; //Makes up for Difference in terminal velocity
                else
                {
                    if (playerGroundState == PlayerGroundState.OnGround) velocity *= new Vector3(DEACCEL_SPEED, 1.0f, DEACCEL_SPEED);
                    else if (playerGroundState == PlayerGroundState.OnSlipperyGround) velocity *= new Vector3(SLIP_DEACCEL_SPEED, 1.0f, SLIP_DEACCEL_SPEED);
                    else velocity *= new Vector3(AIR_DEACCEL_SPEED, 1f, AIR_DEACCEL_SPEED);
                }

            
            //world action
            deltaTime = (float)(gameTime.ElapsedGameTime.Milliseconds / 1000.0);
            // Velocity is in units per second. ElapsedGameTime.Milliseconds is the milliseconds
            // part of the frame time, so 16 ms gives 0.016 and a speed of 400 moves 6.4 units.
            Move(Velocity * deltaTime);

            // Facing is locked during the skid window, a downward wall slide, knockback or a fade.
            if (bfCounter > 0 || (playerWallState != PlayerWallState.None && playerGroundState == PlayerGroundState.InAir && Velocity.Y < 0) || (hurtTimer > 0) || (game.Fading)) fixedDirection = true;
            else fixedDirection = false;
            //rotation
            if (gamePadState.ThumbSticks.Left != Vector2.Zero)
            {
                // Airborne away from walls, the player keeps its current facing.
                if (playerGroundState == PlayerGroundState.InAir && playerWallState == PlayerWallState.None) { }
                else if (fixedDirection)
                {
                    if (playerWallState != PlayerWallState.None && playerGroundState == PlayerGroundState.InAir)
                    {
                        if (playerWallState == PlayerWallState.MaxX)
                        {
                            // The large component points the model almost straight away from the
                            // wall; MaxX faces -X.
                            Direction = new Vector3(-50f, 0, 1);
                        }
                        else if (playerWallState == PlayerWallState.MinX)
                        {
                            Direction = new Vector3(50, 0, 1);
                        }
                        else if (playerWallState == PlayerWallState.MaxZ)
                        {
                            Direction = new Vector3(1, 0, -50f);
                        }
                        else if (playerWallState == PlayerWallState.MinZ)
                        {
                            Direction = new Vector3(1, 0, 50f);
                        }
                    }
                    else if (bfCounter > 0)
                    {
                        // During a skid the model faces the stick's push rather than its motion.
                        Direction = acceleration;
                    }
                }
                else
                {
                    Direction = Velocity;
                }
                Vector2 angle = new Vector2(Direction.X, Direction.Z);
                // Atan2(X, Z) measures the heading from +Z toward +X.
                float targetAngle = (float)Math.Atan2(angle.X, angle.Y);

                // The signed turn is wrapped into -pi..pi and limited to 0.5 rad per frame, so a
                // half turn of pi takes seven frames; a locked direction snaps at once instead.
                float turnSpeed = WrapAngle(targetAngle - rotationY);

                turnSpeed = MathHelper.Clamp(turnSpeed, -0.5f, 0.5f);

                rotationY = WrapAngle(rotationY + turnSpeed);
                if (fixedDirection) rotationY = targetAngle;
            }

            //collisions
            playerGroundState = PlayerGroundState.InAir;
            // Ground and wall state are set again only by contacts found after this frame's move,
            // in entity order, and the next frame's input reads them.
            playerWallState = PlayerWallState.None;
            foreach (Entity3D other in EntityFactory.Entities)
            {
                // Inactive entities are skipped, so their shadow flag keeps its last value.
                if (!other.Alive) continue;

                adjVector = checkForCollisions(other);
                // A non-zero result means the boxes overlap and holds the single-axis push that
                // separates them.
                if (adjVector != Vector3.Zero) onCollision(other, adjVector);
                // Marks entities below the player's footprint, touching or not.
                other.Shadowed = isEntityUnderPlayer(other);
            }

            //animation
            if (hurtTimer > 0 || Position.Y < game.CurrentLevel.killDepth + DEATH_DELAY || (game.Fading && !victory)) {
                // The hurt clip plays while knocked back, within DEATH_DELAY units above the kill
                // depth, or during a fade not caused by victory. The sound plays once, is chosen
                // by height, and is skipped during a fade.
                playAnimation("Hurt", true);
                if (!deathSoundPlayed && !game.Fading)
                {
                    if (Position.Y < game.CurrentLevel.killDepth + DEATH_DELAY)
                    {
                        otherCue = game.audioManager.Play3DCue("fall", this);
                    }
                    else
                    {
                        otherCue = game.audioManager.Play3DCue("hurt", this);
                    }
                    // Only Reset clears this flag.
                    deathSoundPlayed = true;
                }
            }
            else if (playerGroundState != PlayerGroundState.InAir)
            {
                // Landing sets bfCounter to exactly 100, so only a real skid, which puts it above
                // 100, shows the skid animation.
                if (bfCounter > 100f) playAnimation("Skid", false);
                else if (gamePadState.ThumbSticks.Left != Vector2.Zero) playAnimation("Run", true);
                else playAnimation("Idle", true);
            }
            else
            {
                // Falling against a wall shows the slide. Rising picks the clip by the jump that
                // started the airtime, with WallJump as the fallback.
                if (playerWallState != PlayerWallState.None && Velocity.Y < 0) playAnimation("WallSlide", false);
                else
                {
                    if (Velocity.Y > 0)
                    {
                        if (playerJumpState == PlayerJumpState.Jump) playAnimation("Jump", false);
                        else if (playerJumpState == PlayerJumpState.DJump) playAnimation("DJump", false);
                        else if (playerJumpState == PlayerJumpState.BFlip) playAnimation("BFlip", false);
                        else playAnimation("WallJump", false);
                    }
                    else playAnimation("Fall", false);
                }
            }

            //Step Sounds
            if (!game.Fading && hurtTimer == 0f && playerGroundState != PlayerGroundState.InAir 
                && gamePadState.ThumbSticks.Left != Vector2.Zero)
            {
                // The step cue is started once and kept, then stopped and dropped as soon as the
                // player stops running on the ground, is hurt, or a fade begins.
                if (walkingCue == null) walkingCue = game.audioManager.Play3DCue("s_step", this);
            }
            else
            {
                if (walkingCue != null)
                {
                    walkingCue.Stop(AudioStopOptions.Immediate);
                    walkingCue = null;
                }
            }

            base.customUpdate(gameTime);
        }

        /// <summary>
        /// True when the other entity's Position is lower and the boxes overlap in X and Z, with no
        /// limit on the height gap; edges that only touch do not count.
        /// </summary>
        private bool isEntityUnderPlayer(Entity3D other)
        {
            
            if (other.Position.Y < Position.Y &&
                MinX < other.MaxX && MaxX > other.MinX &&
                MinZ < other.MaxZ && MaxZ > other.MinZ)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns zero unless the boxes overlap strictly. Each axis gets the signed push toward
        /// the side its Position lies on, and the smallest size wins, preferring X, then Y, then Z.
        /// Example: player X, Y, Z 0..2 at (1,1,1) against box X 1.5..5, Y -3..0.2, Z -3..5 at
        /// (3.25,-1.4,1) gives X -0.5, Y 0.2, Z 5, so the result is (0,0.2,0), a push up onto the
        /// box.
        /// </summary>
        private Vector3 checkForCollisions(Entity3D other)
        {
            Vector3 toReturn = Vector3.Zero;

            if (MinX < other.MaxX && MaxX > other.MinX &&
               MinY < other.MaxY && MaxY > other.MinY &&
               MinZ < other.MaxZ && MaxZ > other.MinZ)
            {
                #region find smallest adjustments
                float adjDist;
                float adjSmallest = 0;

                //Find smallest x adjustment
                if (Position.X < other.Position.X) adjDist = (other.MinX) - MaxX;
                else adjDist = other.MaxX - MinX;

                adjSmallest = adjDist;
                toReturn = new Vector3(1, 0, 0);

                //Find smallest y adj
                if (Position.Y < other.Position.Y) adjDist = (other.MinY) - MaxY;
                else adjDist = other.MaxY - MinY;

                if (Math.Abs(adjDist) < Math.Abs(adjSmallest))
                {
                    adjSmallest = adjDist;
                    toReturn = new Vector3(0, 1, 0);
                }

                //Find smallest z adj
                if (Position.Z < other.Position.Z) adjDist = (other.MinZ) - MaxZ;
                else adjDist = other.MaxZ - MinZ;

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

        /// <summary>
        /// The vector has a single non-zero axis, so at most one of the vertical, X and Z blocks
        /// runs. Special platforms return early and skip the final push-out.
        /// </summary>
        private void onCollision(Entity3D other, Vector3 adjVector)
        {
            if (other is Platform && ((Platform)other).PlatformType == PlatformType.Death)
            {
                // Hits while already hurt are ignored. Otherwise the player moves out by twice the
                // overlap, its velocity reverses as knockback, and inSpecialJump keeps the rise
                // from being cut.
                if (hurtTimer != 0) return;
                Move(adjVector * 2f);
                hurtTimer = 500f;
                acceleration = Vector3.Zero;
                velocity = -velocity;
                inSpecialJump = true;
                return;
            }

            if (other is Platform_Phasing)
            {
                // An inactive phasing platform is passed through: no push and no ground contact.
                if (!((Platform_Phasing)other).Active)
                {
                    return;
                }
            }

            if (other is Platform_EndZone)
            {
                // Reaching the end zone ends the level with no push-out, and victory keeps the
                // fade from showing the hurt clip.
                endLevelReset();
                game.changeGameState(GameState.Victory);
                victory = true;
                return;
            }
            //vertical collision

            if (adjVector.Y != 0f && other is Platform)
            {
                if (((Platform)other).PlatformType == PlatformType.Bouncy)
                {
                    // Landing on a bouncy platform sets the rise to HEIGHT_BFLIP and returns
                    // before the push-out and before ground state is set, so the player stays
                    // airborne.
                    if (adjVector.Y > 0)
                    {
                        velocity.Y = HEIGHT_BFLIP;
                        otherCue = game.audioManager.Play3DCue("dJump", this);
                        return;
                    }
                }

                // Moving platforms carry the player by their per-frame velocity on any vertical
                // contact, even one the check below then ignores.
                if (other.Velocity != Vector3.Zero)
                {
                    Move(other.Velocity);
                }

                // If the player already moves away along Y faster than the push, e.g. falling at
                // -50 after a -0.3 head bump, the contact is left alone: no stop and no push.
                if (adjVector.Y < 0f && Velocity.Y < adjVector.Y ||
                   adjVector.Y > 0f && Velocity.Y > adjVector.Y)
                {
                    return;
                }


                // Every other vertical contact stops vertical motion, so the gravity added each
                // frame is cancelled while standing.
                velocity = new Vector3(Velocity.X, 0f, Velocity.Z);

                if (adjVector.Y > 0)
                {
                    if (((Platform)other).PlatformType == PlatformType.Slippery) playerGroundState = PlayerGroundState.OnSlipperyGround;
                    else playerGroundState = PlayerGroundState.OnGround;
                    if (other is Platform_Moving)
                    {
                        // Moving and phasing platforms start only when stood on and when they
                        // report ready.
                        if (((Platform_Moving)other).readyToMove())
                        {
                            ((Platform_Moving)other).startMoving();
                        }
                    }
                    if (other is Platform_Phasing)
                    {
                        if (((Platform_Phasing)other).readyToPhase())
                        {
                            ((Platform_Phasing)other).startPhasing();
                        }
                    }
                    if (other is Platform_Conveyor)
                    {
                        // A conveyor with no Y part carries a standing player by its direction
                        // each frame; one with a Y part acts on side contacts instead.
                        if (((Platform_Conveyor)other).ConveyorDirection.Y == 0)
                        {
                            Move(((Platform_Conveyor)other).ConveyorDirection);
                        }
                    }
                }
            }

            //horizontal collision
            if (adjVector.X != 0f && other is Platform)
            {
                //wall sliding
                if (playerGroundState == PlayerGroundState.InAir)
                {
                    // Wall state needs pressing into the wall; an adjVector of -X means the wall
                    // is on the +X side. Full stick gives up to 10 per frame airborne and 40 on
                    // normal ground, hence thresholds of 4 and 15. Ground state here depends on
                    // entities already handled this frame.
                    if (adjVector.X < 0 && acceleration.X > 4f) playerWallState = PlayerWallState.MaxX;
                    else if (adjVector.X > 0 && acceleration.X < -4f) playerWallState = PlayerWallState.MinX;
                }
                else
                {
                    if (adjVector.X < 0 && acceleration.X > 15f) playerWallState = PlayerWallState.MaxX;
                    else if (adjVector.X > 0 && acceleration.X < -15f) playerWallState = PlayerWallState.MinX;
                }

                // Side contact with a conveyor that has a Y part moves the player vertically by
                // that amount each frame.
                if (other is Platform_Conveyor)
                {
                    if (((Platform_Conveyor)other).ConveyorDirection.Y != 0)
                    {
                        Move(new Vector3(0, ((Platform_Conveyor)other).ConveyorDirection.Y, 0));
                    }
                }
                
            }

            //horizontal collision
            if (adjVector.Z != 0f && other is Platform)
            {
                if (playerGroundState == PlayerGroundState.InAir)
                {
                    if (adjVector.Z < 0 && acceleration.Z > 4f) playerWallState = PlayerWallState.MaxZ;
                    else if (adjVector.Z > 0 && acceleration.Z < -4f) playerWallState = PlayerWallState.MinZ;
                }
                else
                {
                    if (adjVector.Z < 0 && acceleration.Z > 15f) playerWallState = PlayerWallState.MaxZ;
                    else if (adjVector.Z > 0 && acceleration.Z < -15f) playerWallState = PlayerWallState.MinZ;
                }

                if (other is Platform_Conveyor)
                {
                    if (((Platform_Conveyor)other).ConveyorDirection.Y != 0)
                    {
                        Move(new Vector3(0, ((Platform_Conveyor)other).ConveyorDirection.Y, 0));
                    }
                }
            }

            // The push-out is applied last, after any carry moves.
            Move(adjVector);
        }
        /// <summary>
        /// Shifts the angle by whole turns into -pi..pi, e.g. 4 rad becomes about -2.28; each loop
        /// runs once per extra turn.
        /// </summary>
        private static float WrapAngle(float radians)
        {
            while (radians< -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }
            return radians;
        }

        /// <summary>
        /// Stops horizontal motion but keeps the Y speed, sets facing to 3.14 and clears knockback
        /// and locked facing.
        /// </summary>
        private void endLevelReset()
        {
            Velocity = new Vector3(0f, Velocity.Y, 0f);
            rotationY = 3.14f;
            hurtTimer = 0;
            inSpecialJump = false;
            fixedDirection = false;
        }

        /// <summary>
        /// Restores velocity, facing, knockback, camera, victory and the death-sound flag.
        /// Position, ground and wall states, bfCounter, dJumpCounter and wallJumpTimer are left as
        /// they are.
        /// </summary>
        public override void Reset()
        {
            Velocity = Vector3.Zero;
            rotationY = 3.14f;
            inSpecialJump = false;
            fixedDirection = false;
            
            hurtTimer = 0f;
            Game1.Camera.Reset();
            victory = false;
            deathSoundPlayed = false;
        }

    }
}
