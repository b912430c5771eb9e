/*
 * Base of the main game screen: it stops any playing music, can show the bgMain background, and
 * each frame asks the subclass's two win checks whether to switch to a player's win screen.
 */
using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

namespace DemoGame.Screens
{
    public abstract class MainScreenBase : ArcadEngine.Core.Screens.Arcade2DScreen
    {
        public MainScreenBase(string scnFileName, string contentManagerName, bool createBackgroundPicture)
            : base(scnFileName, contentManagerName)
		{
            // Set Music Properties here
            MusicBehavior = MusicBehavior.Stop;

            if(createBackgroundPicture ==  true)
            {
                CreateStaticBackground("Content\\Textures\\bgMain");
            }
		}

        public override void Activity (bool firstTimeCalled)
		{
			// All the standard Arcad(e)Engine stuff is handled
			// in the base Activity method, inherited from Arcade2DScreen class
			base.Activity (firstTimeCalled);

            if(Player1WinsCheck() == true)
            {
                NextScreen = "DemoGame.Screens.Player1WinsScreen";
                IsActivityFinished = true;
            }
            // Both checks run every frame; if both return true in the same frame, this later
            // assignment overwrites the first and Player2WinsScreen is shown.
            if(Player2WinsCheck() == true)
            {
                NextScreen = "DemoGame.Screens.Player2WinsScreen";
                IsActivityFinished = true;
            }
		}

        /// <summary>
        /// Each is called once per frame after base.Activity; returning true ends this screen.
        /// </summary>
        public abstract bool Player1WinsCheck();
        public abstract bool Player2WinsCheck();
    }
}
