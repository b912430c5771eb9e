using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

namespace DemoGame.Screens
{
    public abstract class Player1WinsScreenBase : EndScreen
    {
        /// <summary>
        /// Passes false to the base so only this screen's background is created, not a second one.
        /// </summary>
        public Player1WinsScreenBase(string scnFileName, string contentManagerName, bool createBackgroundPicture) : base(scnFileName, contentManagerName, false)
		{

            if(createBackgroundPicture ==  true)
            {
                CreateStaticBackground("Content\\Textures\\bgPlayer1Wins");
            }
		}

        /// <summary>
        /// All input handling comes from EndScreenBase through the base call.
        /// </summary>
        public override void Activity (bool firstTimeCalled)
		{
			// All the standard Arcad(e)Engine stuff is handled
			// in the base Activity method, inherited from Arcade2DScreen class
			base.Activity (firstTimeCalled);

		}
    }
}
