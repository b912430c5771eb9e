/*
 * Player 1 win screen; its base passes false to EndScreen so only bgPlayer1Wins is drawn, while
 * inherited EndScreenBase behaviour still loops mscEnd and returns to StartScreen on Start.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

using Microsoft.Xna.Framework;

namespace DemoGame.Screens
{
    public class Player1WinsScreen : Player1WinsScreenBase
    {
        public Player1WinsScreen() :
            this(ArcadEngine.Core.Constants.EmptyScnxScreen, "Player1WinsScreen", true)
        {
        }

        public Player1WinsScreen(string scnFileName, string contentManagerName, bool createBackgroundPicture) :
            base(scnFileName, contentManagerName, createBackgroundPicture)
        {

        }

    }
}
