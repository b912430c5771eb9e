/*
 * Player 2 win screen; its base passes false to EndScreen so only bgPlayer2Wins is drawn, while
 * inherited EndScreenBase behaviour still loops mscEnd and returns to StartScreen on Start.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

using Microsoft.Xna.Framework;

namespace DemoGame.Screens
{
    public class Player2WinsScreen : Player2WinsScreenBase
    {
        public Player2WinsScreen() :
            this(ArcadEngine.Core.Constants.EmptyScnxScreen, "Player2WinsScreen", true)
        {
        }

        public Player2WinsScreen(string scnFileName, string contentManagerName, bool createBackgroundPicture) :
            base(scnFileName, contentManagerName, createBackgroundPicture)
        {

        }

    }
}
