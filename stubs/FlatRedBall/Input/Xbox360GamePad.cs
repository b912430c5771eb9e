// Stand-in for the FlatRedBall engine (FlatRedBall.Input.Xbox360GamePad): one pad's buttons, from
// MonoGame's GamePad state or from the keyboard keys its ButtonMap maps onto them.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace FlatRedBall.Input
{
    public class Xbox360GamePad
    {
        public enum Button
        {
            Back,
            Start
        }

        readonly PlayerIndex mIndex;
        bool[] mDown = new bool[2];
        bool[] mWasDown = new bool[2];

        internal Xbox360GamePad(PlayerIndex index)
        {
            mIndex = index;
        }

        public KeyboardButtonMap ButtonMap { get; set; }

        /// <summary>
        /// True on the frame the button (or the key mapped onto it) goes up.
        /// </summary>
        public bool ButtonReleased(Button button)
        {
            return mWasDown[(int)button] && !mDown[(int)button];
        }

        internal void Update(KeyboardState keyboard)
        {
            GamePadState pad = GamePad.GetState(mIndex);
            mWasDown[(int)Button.Back] = mDown[(int)Button.Back];
            mWasDown[(int)Button.Start] = mDown[(int)Button.Start];
            mDown[(int)Button.Back] = pad.Buttons.Back == ButtonState.Pressed ||
                (ButtonMap != null && keyboard.IsKeyDown(ButtonMap.Back));
            mDown[(int)Button.Start] = pad.Buttons.Start == ButtonState.Pressed ||
                (ButtonMap != null && keyboard.IsKeyDown(ButtonMap.Start));
        }
    }
}
