/*
 * A platform that fades out and back in on a cycle. customUpdate first counts down an optional
 * start offset. Then, while triggered, it runs phasingTimer through three phases: solid at Opacity
 * 1, a linear fade over fadeOutTime, and invisible with Active false for inactiveTime, after which
 * it turns solid again for activeTime. Platforms built with waitForPlayer stay solid until
 * startPhasing and fall back to waiting after each cycle; readyToPhase reports that waiting state.
 * Reset restores the first-cycle state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3D_Platformer
{
    public class Platform_Phasing : Platform
    {
        public bool triggered;
        public bool Active = true;

        /// <summary>
        /// This is the start and reset value, so a platform that does not wait stays solid 1500 ms
        /// on its first cycle and uses activeTime only on later cycles.
        /// </summary>
        private float phasingTimer = 1500f;
        private float offsetTimer = 0;

        private float fadeOutTime = 1500;
        private float activeTime = 1500;
        private float inactiveTime = 2000;
        private float offsetTime = 0;

        private bool waitForPlayer = true;

        public Platform_Phasing(Vector3 position, Model model, Vector3 dimensions, float fadeOutTime, float activeTime, float inactiveTime, bool waitForPlayer, Game1 game)
            : base(position, model, dimensions, PlatformType.Normal, game)
        {
            this.activeTime = activeTime;
            this.inactiveTime = inactiveTime;
            this.fadeOutTime = fadeOutTime;
            this.waitForPlayer = waitForPlayer;

            if (waitForPlayer)
                triggered = false;
            else
                triggered = true;
        }

        //Offset timer...
        public Platform_Phasing(Vector3 position, Model model, Vector3 dimensions, float fadeOutTime, float activeTime, float inactiveTime, float offsetTime, Game1 game)
            : base(position, model, dimensions, PlatformType.Normal, game)
        {
            this.activeTime = activeTime;
            this.inactiveTime = inactiveTime;
            this.fadeOutTime = fadeOutTime;
            waitForPlayer = false;
            this.offsetTime = offsetTime;
            triggered = true;

            // While offsetTimer is above zero, customUpdate does nothing else, delaying the whole
            // cycle by offsetTime ms.
            offsetTimer = offsetTime;
        }

        public override void customUpdate(GameTime gameTime)
        {
            if (offsetTimer > 0)
            {
                offsetTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (offsetTimer < 0)
                    offsetTimer = 0;
            }
            else
                if (triggered)
                {
                    phasingTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (Active)
                    {
                        if (phasingTimer >= 0)
                        {
                            Opacity = 1;
                        }
                        else
                            if (phasingTimer > -fadeOutTime)
                            {
                                // The fade is linear: with fadeOutTime 1500 and phasingTimer -750,
                                // Opacity is 1 + (-750 / 1500) = 0.5.
                                Opacity = 1 + (phasingTimer / fadeOutTime);
                            }
                            else
                            {
                                Opacity = 0;
                                Active = false;
                                phasingTimer = inactiveTime;
                            }
                    }
                    else
                    {
                        if (phasingTimer >= 0)
                        {
                            Opacity = 0;
                        }
                        else
                        {
                            Opacity = 1;
                            Active = true;
                            phasingTimer = activeTime;

                            // A waiting platform goes back to untriggered here, so the last branch
                            // holds it solid until the next startPhasing.
                            if (waitForPlayer)
                                triggered = false;
                        }
                    }
                }
                else
                {
                    // Holding the timer at 0 means the first update after triggering pushes it
                    // below 0, so the fade begins at once.
                    phasingTimer = 0;
                    Opacity = 1;
                }
        }

        public bool readyToPhase()
        {
            if (waitForPlayer && !triggered)
                return true;
            else
                return false;
        }

        public void startPhasing()
        {
            triggered = true;
        }

        public override void Reset()
        {
            if (waitForPlayer)
                triggered = false;
            else
                triggered = true;

            offsetTimer = offsetTime;

            phasingTimer = 1500f;
            Opacity = 1;
            Active = true;

            base.Reset();
        }
    }
}
