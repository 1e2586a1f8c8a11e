// Stand-in for the Xbox 360 pad, which the game reads through GamePad.GetState and which this
// machine does not have. The component attaches a virtual game controller to SDL (the library
// MonoGame already loaded), so GamePad.GetState(PlayerIndex.One) sees a connected pad, and feeds it
// from the keyboard each Update. Tests drive the same pad with Press/Release and the Set*Stick calls.
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace _3D_Platformer
{
    public class VirtualGamePad : GameComponent
    {
        const string Sdl = "libSDL2-2.0.so.0";

        [DllImport(Sdl)] static extern bool SDL_SetHint(string name, string value);
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int axes, int buttons, int hats);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern void SDL_JoystickUpdate();

        /// <summary>The pad's buttons in SDL_GameControllerButton order (the virtual button numbers).</summary>
        static readonly Buttons[] SdlButtons =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight,
        };

        // The key map (listed in the README). Sticks: +Y is up, as in XNA; keys held together add up.
        static readonly (Keys Key, Buttons Button)[] ButtonKeys =
        {
            (Keys.Space, Buttons.A), (Keys.Z, Buttons.A), (Keys.X, Buttons.X), (Keys.Y, Buttons.Y), (Keys.C, Buttons.Y),
            (Keys.B, Buttons.B), (Keys.Enter, Buttons.Start), (Keys.Back, Buttons.Back), (Keys.Escape, Buttons.Back),
        };
        static readonly (Keys Key, Vector2 Direction)[] LeftStickKeys =
        {
            (Keys.Left, -Vector2.UnitX), (Keys.Right, Vector2.UnitX), (Keys.Up, Vector2.UnitY), (Keys.Down, -Vector2.UnitY),
            (Keys.A, -Vector2.UnitX), (Keys.D, Vector2.UnitX), (Keys.W, Vector2.UnitY), (Keys.S, -Vector2.UnitY),
        };
        static readonly (Keys Key, Vector2 Direction)[] RightStickKeys =
        {
            (Keys.J, -Vector2.UnitX), (Keys.L, Vector2.UnitX), (Keys.I, Vector2.UnitY), (Keys.K, -Vector2.UnitY),
        };

        IntPtr joystick;
        Buttons pressed, keyButtons;
        Vector2 leftStick, rightStick, keyLeftStick, keyRightStick;

        public VirtualGamePad(Game game)
            : base(game)
        {
            // Otherwise SDL drops the pad's changes while the window lacks keyboard focus (seen under Xvfb).
            SDL_SetHint("SDL_JOYSTICK_ALLOW_BACKGROUND_EVENTS", "1");
            int index = SDL_JoystickAttachVirtual(1 /* SDL_JOYSTICK_TYPE_GAMECONTROLLER */, 6, SdlButtons.Length, 0);
            if (index >= 0)
                joystick = SDL_JoystickOpen(index);
            if (joystick == IntPtr.Zero)
                throw new InvalidOperationException("SDL could not attach the virtual game controller.");
            Apply();
        }

        /// <summary>Holds the buttons down until Release (keys held on the keyboard add to them).</summary>
        public void Press(Buttons buttons)
        {
            pressed |= buttons;
            Apply();
        }

        public void Release(Buttons buttons)
        {
            pressed &= ~buttons;
            Apply();
        }

        /// <summary>Holds the left stick there (+Y up) until changed; keys add to it.</summary>
        public void SetLeftStick(Vector2 value)
        {
            leftStick = value;
            Apply();
        }

        public void SetRightStick(Vector2 value)
        {
            rightStick = value;
            Apply();
        }

        public override void Update(GameTime gameTime)
        {
            KeyboardState keys = Keyboard.GetState();
            keyButtons = 0;
            foreach (var (key, button) in ButtonKeys)
                if (keys.IsKeyDown(key))
                    keyButtons |= button;
            keyLeftStick = keyRightStick = Vector2.Zero;
            foreach (var (key, direction) in LeftStickKeys)
                if (keys.IsKeyDown(key))
                    keyLeftStick += direction;
            foreach (var (key, direction) in RightStickKeys)
                if (keys.IsKeyDown(key))
                    keyRightStick += direction;
            Apply();
            base.Update(gameTime);
        }

        /// <summary>Hands the tests' values plus the keys' to SDL, which GamePad.GetState reads at once.</summary>
        void Apply()
        {
            Buttons buttons = pressed | keyButtons;
            for (int i = 0; i < SdlButtons.Length; i++)
                SDL_JoystickSetVirtualButton(joystick, i, (byte)((buttons & SdlButtons[i]) != 0 ? 1 : 0));
            SetStick(0, leftStick + keyLeftStick);
            SetStick(2, rightStick + keyRightStick);
            SDL_JoystickUpdate();
        }

        void SetStick(int axis, Vector2 value)
        {
            // A stick moves within a circle: two keys held give a diagonal of length one.
            if (value.LengthSquared() > 1f)
                value.Normalize();
            SDL_JoystickSetVirtualAxis(joystick, axis, ToSdlAxis(value.X));
            SDL_JoystickSetVirtualAxis(joystick, axis + 1, ToSdlAxis(-value.Y));
        }

        /// <summary>The inverse of MonoGame's reading (-32768..32767), so full deflection reads as 1.</summary>
        static short ToSdlAxis(float value)
        {
            return (short)(value < 0f ? value * 32768f : value * 32767f);
        }
    }
}
