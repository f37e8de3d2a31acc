// Stand-in for the gamepad package that src/GamepadInput/GamepadState.cs comes from (not that package):
// pad N's buttons are the keys "joystick N button K" and its left stick the axes "joystick N x" and
// "joystick N y" of UnityEngine.Input.
using System.Linq;
using UnityEngine;

namespace GamepadInput
{
    public static class GamePad
    {
        public enum Button { A = 0, B = 1, X = 2, Y = 3, Back = 6, Start = 7 }
        public enum Axis { LeftStick }
        public enum Index { Any, One, Two, Three, Four }

        /// <summary>Any means any of the pads 1 to 4.</summary>
        static int[] Pads(Index index) => index == Index.Any ? new[] { 1, 2, 3, 4 } : new[] { (int)index };

        static string Key(Button button, int pad) => "joystick " + pad + " button " + (int)button;

        static bool Get(System.Func<string, bool> test, Button button, Index index) => Pads(index).Any(pad => test(Key(button, pad)));

        public static bool GetButtonDown(Button button, Index index) => Get(Input.GetKeyDown, button, index);

        /// <summary>The left stick; up is +y. For Any, the first pad whose stick is moved.</summary>
        public static Vector2 GetAxis(Axis axis, Index index, bool raw = false)
        {
            foreach (int pad in Pads(index))
            {
                Vector2 stick = new Vector2(Input.GetAxis("joystick " + pad + " x"), Input.GetAxis("joystick " + pad + " y"));
                if (stick.x != 0 || stick.y != 0) return stick;
            }
            return Vector2.zero;
        }

        public static GamepadState GetState(Index index, bool raw = false)
        {
            return new GamepadState
            {
                A = Get(Input.GetKey, Button.A, index),
                B = Get(Input.GetKey, Button.B, index),
                X = Get(Input.GetKey, Button.X, index),
                Y = Get(Input.GetKey, Button.Y, index),
                Back = Get(Input.GetKey, Button.Back, index),
                Start = Get(Input.GetKey, Button.Start, index),
                LeftStickAxis = GetAxis(Axis.LeftStick, index, raw),
            };
        }
    }
}
