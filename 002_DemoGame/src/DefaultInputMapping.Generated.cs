/*
 * Lets the keyboard drive the first gamepad: Escape acts as Back and Enter as Start, which the
 * screens poll; DemoBase.Initialize calls ApplyMappings.
 */
using FlatRedBall.Input;

namespace DemoGame
{
    public static class DefaultInputMapping
    {
        public static void ApplyMappings()
        {
            FlatRedBall.Input.KeyboardButtonMap map0 = new FlatRedBall.Input.KeyboardButtonMap();
            map0.Back = Microsoft.Xna.Framework.Input.Keys.Escape;
            map0.Start = Microsoft.Xna.Framework.Input.Keys.Enter;
            InputManager.Xbox360GamePads[0].ButtonMap = map0;
        }
    }
}
