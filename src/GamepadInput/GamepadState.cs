/*
 * Plain snapshot of one gamepad's input: bools for the face, menu, d-pad, stick-click and shoulder
 * buttons, floats for the two triggers, and vectors for both sticks and the d-pad that start at
 * zero. GameManager reads Back from it.
 */
using UnityEngine;

namespace GamepadInput
{
    public class GamepadState
    {
        // Digital Buttons
        public bool A;
        public bool B;
        public bool X;
        public bool Y;

        public bool Start;
        public bool Back;

        public bool Left;
        public bool Right;
        public bool Up;
        public bool Down;

        // Thumbs
        public bool LeftStick;
        public bool RightStick;

        public bool RightShoulder;
        public bool LeftShoulder;

        // Triggers
        public float LeftTrigger;
        public float RightTrigger;
        public Vector2 LeftStickAxis = Vector2.zero;
        public Vector2 rightStickAxis = Vector2.zero;
        public Vector2 dPadAxis = Vector2.zero;
    }
    
}
