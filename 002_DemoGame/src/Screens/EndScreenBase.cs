using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

namespace DemoGame.Screens
{
    public abstract class EndScreenBase : ArcadEngine.Core.Screens.Arcade2DScreen
    {
        public EndScreenBase(string scnFileName, string contentManagerName, bool createBackgroundPicture)
            : base(scnFileName, contentManagerName)
		{
            // Set Music Properties here
            MusicBehavior = MusicBehavior.StartNew;
            // Must match AudioAssetNames.MusicmscEnd; both win screens inherit this music.
            MusicAssetName = "mscEnd";
            PlayMusicInLoop = true;

            if(createBackgroundPicture ==  true)
            {
                CreateStaticBackground("Content\\Textures\\bgEnd");
            }
		}

        /// <summary>
        /// Only Start is handled, returning to the start screen; Back does not quit from here.
        /// </summary>
        public override void Activity (bool firstTimeCalled)
		{
			// All the standard Arcad(e)Engine stuff is handled
			// in the base Activity method, inherited from Arcade2DScreen class
			base.Activity (firstTimeCalled);
			
            // Check for input and do stuff
            if(FlatRedBall.Input.InputManager.Xbox360GamePads[0].ButtonReleased(FlatRedBall.Input.Xbox360GamePad.Button.Start))
            {
                NextScreen = "DemoGame.Screens.StartScreen";
                IsActivityFinished = true;
            }

		}
    }
}
