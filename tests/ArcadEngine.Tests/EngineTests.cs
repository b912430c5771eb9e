/*
 * Exercises the engine's shared services against the demo game held by the Demo collection
 * fixture. It covers the static audio manager and its current-music name, each screen's music
 * behaviour, entity placement, item size, the bouncer sequence and graphics mode switching. The
 * audio manager, camera and graphics device are shared between tests. For that reason several
 * tests stop music, reset names, remove sprites or restore the camera and window, so later tests
 * start from a known state.
 */
using System.Collections.Generic;
using ArcadEngine.Core;
using ArcadEngine.Core.Audio;
using FlatRedBall;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace ArcadEngine.Tests
{
    /// <summary>
    /// Shares the one DemoFixture with GameTests, and xUnit runs the tests of one collection one at
    /// a time, which the static audio and screen state here depends on.
    /// </summary>
    [Collection("Demo")]
    public class EngineTests
    {
        readonly DemoFixture demo;

        /// <summary>
        /// xUnit passes in the collection's single fixture instance.
        /// </summary>
        public EngineTests(DemoFixture demo)
        {
            this.demo = demo;
        }

        [Fact]
        public void AudioManager_NewMusicStopsTheOldTrack()
        {
            // Clears any music an earlier test left, so the first start begins from silence.
            AudioManager.StopCurrentMusic();
            AudioManager.StartNewMusic("mscStart", true, false);
            AudioManager.StartNewMusic("mscEnd", true, false);

            Assert.Equal("mscEnd", Arcade2DGame.CurrentMusicAssetName);
            // Stopping the replaced track throws as an unknown key, so starting new music leaves
            // the old track out of the manager's playing entries.
            Assert.Throws<KeyNotFoundException>(() => AudioManager.Stop("mscStart"));

            AudioManager.StopCurrentMusic();
            // Stopping the current music also resets the recorded name to empty.
            Assert.Equal(string.Empty, Arcade2DGame.CurrentMusicAssetName);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AudioManager_SameMusicKeepsItsNameWhetherRestartedOrNot(bool restart)
        {
            AudioManager.StartNewMusic("mscCredits", true, false);
            // Starting the same asset again, with or without restart, leaves the name unchanged.
            AudioManager.StartNewMusic("mscCredits", true, restart);

            Assert.Equal("mscCredits", Arcade2DGame.CurrentMusicAssetName);
            AudioManager.Stop("mscCredits");
            // A second stop of the same name throws, showing the first stop removed it.
            Assert.Throws<KeyNotFoundException>(() => AudioManager.Stop("mscCredits"));
            // Reset by hand so later tests see no current music.
            Arcade2DGame.CurrentMusicAssetName = string.Empty;
        }

        [Fact]
        public void AudioManager_NoNameDoesNothing()
        {
            AudioManager.StartNewMusic("mscStart", true, false);
            // A null name is ignored by both calls rather than replacing or stopping the playing
            // track.
            AudioManager.StartNewMusic(null, true, true);
            AudioManager.Stop(null);

            Assert.Equal("mscStart", Arcade2DGame.CurrentMusicAssetName);
        }

        [Fact]
        public void AudioManager_UnknownOrSilentNames_Throw()
        {
            AudioManager.StopCurrentMusic();
            // With nothing playing, an unknown asset and mscCredits, which is known but not
            // playing, both throw KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => AudioManager.Play("mscNone"));
            Assert.Throws<KeyNotFoundException>(() => AudioManager.Stop("mscCredits"));
        }

        [Theory]
        [InlineData("Audio")]
        [InlineData("Audio\\")]
        public void AudioManager_LoadsFromTheAudioFolderWithOrWithoutBackslash(string folder)
        {
            // Both folder spellings must reach the same asset, and reinitialising with only mscEnd
            // must still let it play and stop.
            AudioManager.Initialize(demo.Game.Content, folder, new List<string> { "mscEnd" });
            AudioManager.Play("mscEnd", false);
            AudioManager.Stop("mscEnd");
        }

        [Fact]
        public void AudioManager_NoFolderLoadsFromTheContentRoot_WhereNoMusicIs()
        {
            // With an empty folder the content manager looks at the content root, and loading
            // fails there with ContentLoadException.
            Assert.Throws<ContentLoadException>(() =>
                AudioManager.Initialize(demo.Game.Content, "", new List<string> { "mscEnd" }));
        }

        /// <summary>
        /// StartNew with an empty asset ends with an empty name, unlike the null name above, which
        /// leaves the track alone; KeepPlayingCurrent ignores its asset.
        /// </summary>
        [Theory]
        [InlineData(MusicBehavior.KeepPlayingCurrent, "", "mscEnd")]
        [InlineData(MusicBehavior.Stop, "mscStart", "")]
        [InlineData(MusicBehavior.StartNew, "", "")]
        [InlineData(MusicBehavior.StartNew, "mscStart", "mscStart")]
        public void Arcade2DScreen_AppliesItsMusicBehaviourOnTheFirstActivityOnly(MusicBehavior behavior, string asset, string expected)
        {
            AudioManager.StartNewMusic("mscEnd", true, false);
            var screen = new MusicScreen(behavior, asset);

            // With mscEnd playing, Activity(false) changes nothing; only the call passing true
            // applies the behaviour.
            screen.Activity(false);
            Assert.Equal("mscEnd", Arcade2DGame.CurrentMusicAssetName);
            screen.Activity(true);
            Assert.Equal(expected, Arcade2DGame.CurrentMusicAssetName);
        }

        [Fact]
        public void Entity_RandomPositionIsWholeUnitsWithinTheViewAtZeroAroundTheCamera()
        {
            // A far negative camera X shows that random positions follow the camera horizontally.
            float cameraX = -1000;
            SpriteManager.Camera.X = cameraX;
            var entity = new Entity(new Texture2D(demo.Game.GraphicsDevice, 8, 8));
            // Edges at Z zero are half the visible width and height, measured from the camera
            // centre.
            int width = (int)SpriteManager.Camera.RelativeXEdgeAt(0);
            int height = (int)SpriteManager.Camera.RelativeYEdgeAt(0);

            for (int i = 0; i < 200; i++)
            {
                entity.SetRandomPositionInScreen();
                // The upper bound is one unit under the edge, so if width were 20, X would lie
                // from -1020 to -981.
                Assert.InRange(entity.Position.X, cameraX - width, cameraX + width - 1);
                Assert.InRange(entity.Position.Y, -height, height - 1);
                // Equality with its int cast shows X has no fractional part.
                Assert.Equal(entity.Position.X, (int)entity.Position.X);
                Assert.Equal(-0.1f, entity.Z);
            }
            // The entity is registered as a sprite, so removing it and resetting the camera keep
            // later tests unaffected.
            SpriteManager.RemoveSprite(entity);
            SpriteManager.Camera.X = 0;
        }

        [Fact]
        public void Item_HasACollisionCircleAsWideAsItsSprite()
        {
            var item = new Item(new Texture2D(demo.Game.GraphicsDevice, 32, 16));
            // Removed at once, since only its computed properties are checked.
            SpriteManager.RemoveSprite(item);

            // 32 pixels of .03 units: drawn 0.96 units wide.
            Assert.Equal(0.48, item.CollisionCircle.Radius, 5);
            Assert.Equal(-0.1f, item.Z);
        }

        [Fact]
        public void Bouncer_OvershootsByAStepThenTurnsAtEachLimit()
        {
            // The expected values show each Next adding 0.4 until the value passes a limit. It
            // then turns back: 1.2 overshoots 1, and -0.4 overshoots 0.
            var bouncer = new Util.Bouncer(0, 1, 0.4f, 0);
            var expected = new[] { 0.4f, 0.8f, 1.2f, 0.8f, 0.4f, 0f, -0.4f, 0f, 0.4f };

            foreach (var value in expected)
            {
                // Compared to four decimals because repeated float additions of 0.4 drift.
                Assert.Equal(value, bouncer.Next(), 4);
            }
        }

        [Fact]
        public void InitGraphicsMode_AcceptsAFittingWindowAndAnExactFullScreenMode()
        {
            // A window smaller than the desktop is accepted and applied to the back buffer.
            Assert.True(demo.Game.TryGraphicsMode(640, 480, false));
            var parameters = demo.Game.GraphicsDevice.PresentationParameters;
            Assert.Equal((640, 480, false), (parameters.BackBufferWidth, parameters.BackBufferHeight, parameters.IsFullScreen));

            // Full screen is tried at the adapter's current display mode, which is sure to exist.
            DisplayMode mode = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
            Assert.True(demo.Game.TryGraphicsMode(mode.Width, mode.Height, true));
            parameters = demo.Game.GraphicsDevice.PresentationParameters;
            Assert.Equal((mode.Width, mode.Height, true), (parameters.BackBufferWidth, parameters.BackBufferHeight, parameters.IsFullScreen));

            // Restores the fixture's 800x600 window that other tests expect.
            Assert.True(demo.Game.TryGraphicsMode(800, 600, false));
        }

        /// <summary>
        /// The cases are too wide, too tall for a window, and an 801x601 full-screen size expected
        /// to match no display mode.
        /// </summary>
        [Theory]
        [InlineData(100000, 600, false)]
        [InlineData(800, 100000, false)]
        [InlineData(801, 601, true)]
        public void InitGraphicsMode_RefusesAndChangesNothing(int width, int height, bool isFullScreen)
        {
            Assert.False(demo.Game.TryGraphicsMode(width, height, isFullScreen));

            var parameters = demo.Game.GraphicsDevice.PresentationParameters;
            // A refused mode keeps the 800x600 window unchanged.
            Assert.Equal((800, 600, false), (parameters.BackBufferWidth, parameters.BackBufferHeight, parameters.IsFullScreen));
        }
    }
}
