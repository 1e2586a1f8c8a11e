/*
 * Plays XACT sound cues positioned in 3D around a listener that follows the camera. The
 * constructor loads the engine, wave bank and sound bank from fixed content paths. Play3DCue takes
 * a Cue3D wrapper from cuePool, or allocates one, fills it with a new cue and its emitter,
 * positions and starts the cue, and tracks it in activeCues. customUpdate must run each frame: it
 * copies the camera into the listener, returns stopped cues to the pool, re-positions the rest and
 * then updates the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    public class AudioManager
    {
        private AudioEngine audioEngine;
        private WaveBank waveBank;
        public SoundBank soundBank;

        private class Cue3D
        {
            public Cue Cue;
            public IAudioEmitter Emitter;
        }

        private AudioListener listener = new AudioListener();
        public AudioListener Listener
        {
            get { return listener; }
        }

        /// <summary>
        /// Shared scratch emitter: Apply3D copies each IAudioEmitter's values into it before each
        /// Cue.Apply3D call, so one instance serves every cue in turn.
        /// </summary>
        private AudioEmitter emitter = new AudioEmitter();

        List<Cue3D> activeCues = new List<Cue3D>();
        Stack<Cue3D> cuePool = new Stack<Cue3D>();

        public AudioManager()
        {
            audioEngine = new AudioEngine("Content/Audio/Plucky.xgs");
            waveBank = new WaveBank(audioEngine, "Content/Audio/Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Content/Audio/Sound Bank.xsb");
        }

        public void customUpdate(GameTime gameTime, MyCamera camera)
        {
            Listener.Position = camera.Position;
            Listener.Forward = camera.rotation.Forward;
            Listener.Up = camera.rotation.Up;
            Listener.Velocity = camera.Velocity;

            int i = 0;
            // i only advances when nothing was removed, because RemoveAt shifts the next cue into
            // slot i; with [stopped a, playing b], a goes, b moves to slot 0 and is handled with i
            // still 0.
            while (i < activeCues.Count)
            {
                Cue3D cue3D = activeCues[i];
                if (cue3D.Cue.IsStopped)
                {
                    cue3D.Cue.Dispose();
                    cuePool.Push(cue3D);
                    activeCues.RemoveAt(i);
                }
                else
                {
                    Apply3D(cue3D);
                    i++;
                }
            }

            audioEngine.Update();
        }

        public Cue Play3DCue(string cueName, IAudioEmitter emitter)
        {
            Cue3D cue3D;
            if (cuePool.Count > 0)
            {
                cue3D = cuePool.Pop();
            }
            else
            {
                cue3D = new Cue3D();
            }

            // The wrapper may be reused, but each call takes a new Cue from soundBank.
            cue3D.Cue = soundBank.GetCue(cueName);
            cue3D.Emitter = emitter;
            Apply3D(cue3D);

            cue3D.Cue.Play();
            activeCues.Add(cue3D);

            // The returned cue is disposed by customUpdate once it reports IsStopped.
            return cue3D.Cue;
        }

        private void Apply3D(Cue3D cue3D)
        {
            this.emitter.Position = cue3D.Emitter.Position;
            this.emitter.Forward = cue3D.Emitter.Forward;
            this.emitter.Up = cue3D.Emitter.Up;
            this.emitter.Velocity = cue3D.Emitter.Velocity;

            cue3D.Cue.Apply3D(listener, this.emitter);
        }
    }
}
