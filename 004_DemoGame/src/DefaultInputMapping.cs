/*
 * Lets the keyboard stand in for the first gamepad, with Escape acting as Back and Enter as Start.
 */
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Input;
using FlatRedBall.Instructions;

namespace DemoGame
{
    public static class DefaultInputMapping
    {
        public static void ApplyMappings()
        {
            FlatRedBall.Input.KeyboardButtonMap buttonMap;
            buttonMap = new FlatRedBall.Input.KeyboardButtonMap();
            buttonMap.Back = Keys.Escape;
            buttonMap.Start = Keys.Enter;
            // Only pad index 0 receives this map; other pads are not touched here.
            FlatRedBall.Input.InputManager.Xbox360GamePads[0].ButtonMap = buttonMap;
        }
    }
}
