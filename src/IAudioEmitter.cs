using Microsoft.Xna.Framework;

namespace _3D_Platformer
{
    /// <summary>
    /// Anything a 3D cue can follow: AudioManager copies these into its emitter every frame.
    /// </summary>
    public interface IAudioEmitter
    {
        Vector3 Position { get; }
        Vector3 Forward { get; }
        Vector3 Up { get; }
        Vector3 Velocity { get; }
    }
}
