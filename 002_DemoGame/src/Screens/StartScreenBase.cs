using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

namespace DemoGame.Screens
{
    public abstract class StartScreenBase : ArcadEngine.Core.Screens.Arcade2DScreen
    {
        public StartScreenBase(string scnFileName, string contentManagerName, bool createBackgroundPicture)
            : base(scnFileName, contentManagerName)
		{
            // Set Music Properties here
            MusicBehavior = MusicBehavior.StartNew;
            // Must match AudioAssetNames.MusicmscStart, which is in the loaded audio list.
            MusicAssetName = "mscStart";
            PlayMusicInLoop = true;
            // You can call any methods from your derived typese here
            // You should call your own custom initalisation methods for things
            // like sprites and background   
            if(createBackgroundPicture ==  true)
            {
                // The path is relative to the working directory and has no file extension.
                CreateStaticBackground("Content\\Textures\\bgIntro");
            }
		}

        // This virtual method gets called every tick, so put all your per-frame
        // logic in here
		public override void Activity (bool firstTimeCalled)
		{
			// All the standard Arcad(e)Engine stuff is handled
			// in the base Activity method, inherited from Arcade2DScreen class
			base.Activity (firstTimeCalled);

            // Check for input and do stuff
            if(FlatRedBall.Input.InputManager.Xbox360GamePads[0].ButtonReleased(FlatRedBall.Input.Xbox360GamePad.Button.Back))
            {
                // Back is checked first, but the other checks still run in this same frame after
                // Exit is called.
                FlatRedBallServices.Game.Exit();
            }
			
            // When 5 seconds has elapsed we move to the next screen
            if(TimeManager.CurrentTime - creationTime > 5)
            {
                // creationTime is in seconds like TimeManager.CurrentTime, so the screen moves on
                // once more than 5 seconds have passed since it was created.
                NextScreen = "DemoGame.Screens.CreditsScreen";
                IsActivityFinished = true;
            }

            if (FlatRedBall.Input.InputManager.Xbox360GamePads[0].ButtonReleased(FlatRedBall.Input.Xbox360GamePad.Button.Start))
            {
                // Start is checked after the timeout, so if both happen in one frame the main
                // screen wins, since NextScreen is set last.
                NextScreen = "DemoGame.Screens.MainScreen";
                IsActivityFinished = true;
            }
		}
    }
}
