/*
 * Drives the demo game's screens through the shared fixture. It checks the start-up settings, the
 * background and music each screen shows, the timed moves between start and credits, the main
 * screen's win checks and the screen manager's call order. demo.Show switches to a screen by its
 * full type name. demo.Game.Frame advances the game, optionally by a given number of seconds, so
 * each screen change is asserted after a chosen amount of simulated time.
 */
using System;
using ArcadEngine.Core;
using ArcadEngine.Core.Screens;
using DemoGame.Screens;
using FlatRedBall.Input;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace ArcadEngine.Tests
{
    [Collection("Demo")]
    public class GameTests
    {
        readonly DemoFixture demo;

        public GameTests(DemoFixture demo)
        {
            this.demo = demo;
        }

        [Fact]
        public void Start_OpensDemoWindowOnStartScreenWithMusicAndKeys()
        {
            var parameters = demo.Game.GraphicsDevice.PresentationParameters;
            Assert.Equal("Demo", demo.Game.Window.Title);
            Assert.Equal((800, 600, false), (parameters.BackBufferWidth, parameters.BackBufferHeight, parameters.IsFullScreen));
            Assert.Equal(typeof(StartScreen), demo.FirstScreen);
            Assert.Equal("mscStart", demo.FirstMusic);
            // Keyboard Escape and Enter are mapped to the first gamepad's Back and Start buttons.
            Assert.Equal(Keys.Escape, InputManager.Xbox360GamePads[0].ButtonMap.Back);
            Assert.Equal(Keys.Enter, InputManager.Xbox360GamePads[0].ButtonMap.Start);
        }

        [Fact]
        public void StartScreen_ShowsIntroAndMovesToCreditsOnlyAfterFiveSeconds()
        {
            demo.Show("DemoGame.Screens.StartScreen");
            Assert.True(demo.Shows("bgIntro"));

            // After 4.9 seconds the start screen is still current, and the next 0.1 reaches five
            // and switches, which pins the limit at five seconds.
            demo.Game.Frame(4.9);
            Assert.IsType<StartScreen>(ScreenManager.CurrentScreen);
            demo.Game.Frame(0.1);
            Assert.IsType<CreditsScreen>(ScreenManager.CurrentScreen);
        }

        [Fact]
        public void CreditsScreen_ShowsCreditsWithMusicAndReturnsToStartAfterFiveSeconds()
        {
            demo.Show("DemoGame.Screens.CreditsScreen");
            Assert.True(demo.Shows("bgCredits"));
            Assert.Equal("mscCredits", Arcade2DGame.CurrentMusicAssetName);

            // 5.1 seconds is just past the five-second limit.
            demo.Game.Frame(5.1);
            Assert.IsType<StartScreen>(ScreenManager.CurrentScreen);
        }

        [Fact]
        public void MainScreen_StopsMusicAndSoonNamesAWinner()
        {
            demo.Show("DemoGame.Screens.StartScreen");
            // Its random checks may name a winner on the very first frame: show it again until it stays.
            do
            {
                demo.Show("DemoGame.Screens.MainScreen");
            }
            while (!(ScreenManager.CurrentScreen is MainScreen));
            Assert.True(demo.Shows("bgMain"));
            // The main screen silences the music left by the start screen.
            Assert.Equal(string.Empty, Arcade2DGame.CurrentMusicAssetName);

            // Capped at 5000 frames, so a game that never ends fails the assertion instead of
            // hanging.
            for (int frame = 0; frame < 5000 && ScreenManager.CurrentScreen is MainScreen; frame++)
            {
                demo.Game.Frame();
            }
            // IsAssignableFrom accepts EndScreen or any type derived from it.
            Assert.IsAssignableFrom<EndScreen>(ScreenManager.CurrentScreen);
        }

        /// <summary>
        /// When neither player wins, the screen stays, and when both win, player 2's screen is
        /// chosen because that check comes last.
        /// </summary>
        [Theory]
        [InlineData(false, false, typeof(FixedWinScreen))]
        [InlineData(true, false, typeof(Player1WinsScreen))]
        [InlineData(false, true, typeof(Player2WinsScreen))]
        [InlineData(true, true, typeof(Player2WinsScreen))]
        public void MainScreen_WinChecksPickTheWinScreenPlayer2Last(bool player1Wins, bool player2Wins, Type expected)
        {
            // Static flags are set before showing, because the screen is created from its type
            // name.
            FixedWinScreen.Player1Wins = player1Wins;
            FixedWinScreen.Player2Wins = player2Wins;
            demo.Show(typeof(FixedWinScreen).FullName);

            demo.Game.Frame();
            Assert.IsType(expected, ScreenManager.CurrentScreen);
        }

        [Theory]
        [InlineData("DemoGame.Screens.Player1WinsScreen", "bgPlayer1Wins")]
        [InlineData("DemoGame.Screens.Player2WinsScreen", "bgPlayer2Wins")]
        [InlineData("DemoGame.Screens.EndScreen", "bgEnd")]
        public void WinScreen_ShowsOwnBackgroundWithEndMusicAndWaitsForStart(string screen, string background)
        {
            demo.Show(screen);
            Assert.True(demo.Shows(background));
            Assert.Equal("mscEnd", Arcade2DGame.CurrentMusicAssetName);

            // A full minute without input must not leave the screen.
            demo.Game.Frame(60);
            Assert.Equal(screen, ScreenManager.CurrentScreen.GetType().FullName);
        }

        [Fact]
        public void ScreenManager_CallsFirstTimeOnceAndDestroysAFinishedScreenBeforeTheNext()
        {
            demo.Show(typeof(ProbeScreen).FullName);
            var first = ProbeScreen.Last;
            demo.Game.Frame();
            demo.Game.Frame();
            // Calls holds each activity's first-time flag, true on the first frame only.
            Assert.Equal(new[] { true, false, false }, first.Calls);

            first.NextScreen = typeof(ProbeScreen).FullName;
            first.IsActivityFinished = true;
            // Finishing moves to NextScreen on this frame, and the old screen's sprites are
            // destroyed.
            demo.Game.Frame();
            Assert.Empty(first.Sprites);
            Assert.NotSame(first, ScreenManager.CurrentScreen);

            demo.Game.Frame();
            // The new screen gets its own single first-time call.
            Assert.Equal(new[] { true }, ProbeScreen.Last.Calls);
        }

        [Fact]
        public void ScreenManager_StartOfAnUnknownScreen_Throws()
        {
            // An unknown type name throws ArgumentException.
            Assert.Throws<ArgumentException>(() => ScreenManager.Start("DemoGame.Screens.NoSuchScreen"));
        }
    }
}
