using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

namespace DemoGame.Screens
{
    public abstract class CreditsScreenBase : ArcadEngine.Core.Screens.Arcade2DScreen
    {
        public CreditsScreenBase(string scnFileName, string contentManagerName, bool createBackgroundPicture)
            : base(scnFileName, contentManagerName)
		{
            // Set Music Properties here
            MusicBehavior = MusicBehavior.StartNew;
            // Must match AudioAssetNames.MusicmscCredits, which is in the loaded audio list.
            MusicAssetName = "mscCredits";
            PlayMusicInLoop = true;

            // You can call any methods from your derived typese here
            // You should call your own custom initalisation methods for things
            // like sprites and background   
            if(createBackgroundPicture ==  true)
            {
                CreateStaticBackground("Content\\Textures\\bgCredits");
            }
		}

        /// <summary>
        /// No input is checked here, so Back and Start do nothing on this screen; it only returns
        /// to the start screen after the timeout.
        /// </summary>
        public override void Activity (bool firstTimeCalled)
		{
			// All the standard Arcad(e)Engine stuff is handled
			// in the base Activity method, inherited from Arcade2DScreen class
			base.Activity (firstTimeCalled);

            // When 5 seconds has elapsed we move to the next screen
            if(TimeManager.CurrentTime - creationTime > 5)
            {
                // Going back to the start screen resets its 5 second timer, so the title and
                // credits screens alternate until Start is pressed.
                NextScreen = "DemoGame.Screens.StartScreen";
                IsActivityFinished = true;
            }
		}
    }
}
