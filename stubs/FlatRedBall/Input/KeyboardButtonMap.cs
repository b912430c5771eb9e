// Stand-in for the FlatRedBall engine (FlatRedBall.Input.KeyboardButtonMap): keyboard keys that stand in
// for a game pad's buttons.
using Microsoft.Xna.Framework.Input;

namespace FlatRedBall.Input
{
    public class KeyboardButtonMap
    {
        public Keys Back { get; set; }
        public Keys Start { get; set; }
    }
}
