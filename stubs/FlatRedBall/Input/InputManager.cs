// Stand-in for the FlatRedBall engine (FlatRedBall.Input.InputManager): the four game pads, read once a
// frame by FlatRedBallServices.Update.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace FlatRedBall.Input
{
    public static class InputManager
    {
        public static Xbox360GamePad[] Xbox360GamePads { get; } =
        {
            new Xbox360GamePad(PlayerIndex.One), new Xbox360GamePad(PlayerIndex.Two),
            new Xbox360GamePad(PlayerIndex.Three), new Xbox360GamePad(PlayerIndex.Four)
        };

        internal static void Update()
        {
            KeyboardState keyboard = Keyboard.GetState();
            foreach (Xbox360GamePad pad in Xbox360GamePads)
                pad.Update(keyboard);
        }
    }
}
