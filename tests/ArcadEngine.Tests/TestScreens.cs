/*
 * Screens for the engine tests: a probe with the demo's main background that records each Activity
 * call, a main screen whose win checks return static flags, and a screen built with a given music
 * behaviour and asset.
 */
using System.Collections.Generic;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;
using ArcadEngine.Core.Screens;
using DemoGame.Screens;
using FlatRedBall;

namespace ArcadEngine.Tests
{
    /// <summary>
    /// A screen with the demo's background that records its activity calls.
    /// </summary>
    public class ProbeScreen : Arcade2DScreen
    {
        /// <summary>
        /// Set by every constructor, so it holds the probe created last, wherever it was created.
        /// </summary>
        public static ProbeScreen Last;
        public List<bool> Calls = new List<bool>();
        public List<Sprite> Sprites => mSprites;

        public ProbeScreen() : base(Constants.EmptyScnxScreen, "ProbeScreen")
        {
            CreateStaticBackground("Content\\Textures\\bgMain");
            Last = this;
        }

        public override void Activity(bool firstTimeCalled)
        {
            // Each entry is the flag of one call, in call order, so the first entry shows whether
            // the first call was marked as first.
            Calls.Add(firstTimeCalled);
            base.Activity(firstTimeCalled);
        }
    }

    /// <summary>
    /// The main screen with win checks the test sets.
    /// </summary>
    public class FixedWinScreen : MainScreenBase
    {
        /// <summary>
        /// Static, so they keep their values across screens and tests until set again.
        /// </summary>
        public static bool Player1Wins, Player2Wins;

        public FixedWinScreen() : base(Constants.EmptyScnxScreen, "FixedWinScreen", false)
        {
        }

        public override bool Player1WinsCheck() => Player1Wins;
        public override bool Player2WinsCheck() => Player2Wins;
    }

    public class MusicScreen : Arcade2DScreen
    {
        public MusicScreen(MusicBehavior musicBehavior, string musicAssetName)
            : base(Constants.EmptyScnxScreen, "MusicScreen", musicBehavior, musicAssetName, true)
        {
        }
    }
}
