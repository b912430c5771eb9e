/*
 * Main game screen whose win checks are chance rolls: each frame MainScreenBase calls both, and
 * each draws a fresh random number and reports a win on one value.
 */
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;

using Microsoft.Xna.Framework;

namespace DemoGame.Screens
{
    public class MainScreen : MainScreenBase
    {
        public MainScreen() :
            this(ArcadEngine.Core.Constants.EmptyScnxScreen, "MainScreen", true)
        {
        }

        public MainScreen(string scnFileName, string contentManagerName, bool createBackgroundPicture) :
            base(scnFileName, contentManagerName, createBackgroundPicture)
        {

        }

        public override bool Player1WinsCheck()
        {
            Random random = new Random();
            // Next excludes its upper bound, so number runs from 1 to 99 and each check succeeds
            // with a chance of 1 in 99 per frame.
            int number = random.Next(1, 100);
            return (number == 5);
        }

        public override bool Player2WinsCheck()
        {
            Random random = new Random();
            int number = random.Next(1, 100);
            return (number == 2);
        }
    }
}
