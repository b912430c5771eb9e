/*
 * End screen built from an empty scene, its own content manager and the bgEnd background;
 * EndScreenBase loops mscEnd and returns to StartScreen when Start is released.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

using Microsoft.Xna.Framework;

namespace DemoGame.Screens
{
    public class EndScreen : EndScreenBase
    {
        public EndScreen() :
            this(ArcadEngine.Core.Constants.EmptyScnxScreen, "EndScreen", true)
        {
        }

        public EndScreen(string scnFileName, string contentManagerName, bool createBackgroundPicture) :
            base(scnFileName, contentManagerName, createBackgroundPicture)
        {

        }

    }
}
