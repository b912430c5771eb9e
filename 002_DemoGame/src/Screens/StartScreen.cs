/*
 * Title screen with an empty scene and bgIntro background; StartScreenBase exits on Back, goes to
 * MainScreen on Start, otherwise to CreditsScreen after five seconds.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

using Microsoft.Xna.Framework;

namespace DemoGame.Screens
{
    public class StartScreen : StartScreenBase
    {
        public StartScreen() :
            this(ArcadEngine.Core.Constants.EmptyScnxScreen, "StartScreen", true)
        {
        }

        public StartScreen(string scnFileName, string contentManagerName, bool createBackgroundPicture) :
            base(scnFileName, contentManagerName, createBackgroundPicture)
        {

        }

    }
}
