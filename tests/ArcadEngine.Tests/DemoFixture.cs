using System;
using System.IO;
using ArcadEngine.Core;
using ArcadEngine.Core.Screens;
using DemoGame;
using FlatRedBall;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ArcadEngine.Tests
{
    /// <summary>
    /// The demo game as Program starts it, driven one frame at a time on a clock the tests move.
    /// </summary>
    public class TestDemo : Demo
    {
        double now;

        public void Frame(double seconds = 1 / 60.0)
        {
            now += seconds;
            var gameTime = new GameTime(TimeSpan.FromSeconds(now), TimeSpan.FromSeconds(seconds));
            Update(gameTime);
            Draw(gameTime);
        }

        public bool TryGraphicsMode(int width, int height, bool isFullScreen)
        {
            return InitGraphicsMode(width, height, isFullScreen);
        }
    }

    public class DemoFixture : IDisposable
    {
        public TestDemo Game { get; }
        public Type FirstScreen { get; }
        public string FirstMusic { get; }

        public DemoFixture()
        {
            // The game loads Content\... relative to the working directory.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Game = new TestDemo();
            Game.RunOneFrame();
            FirstScreen = ScreenManager.CurrentScreen.GetType();
            FirstMusic = Arcade2DGame.CurrentMusicAssetName;
        }

        /// <summary>
        /// Leaves the current screen and starts the named one, as a finished screen does; its first
        /// frame runs at once.
        /// </summary>
        public void Show(string screenTypeName)
        {
            ScreenManager.CurrentScreen.Destroy();
            ScreenManager.Start(screenTypeName);
            Game.Frame();
        }

        /// <summary>
        /// True when the middle of the drawn frame has the colour of the named background texture.
        /// </summary>
        public bool Shows(string textureName)
        {
            var texture = FlatRedBallServices.Load<Texture2D>("Content\\Textures\\" + textureName);
            var expected = new Color[1];
            texture.GetData(0, new Rectangle(texture.Width / 2, texture.Height / 2, 1, 1), expected, 0, 1);
            var drawn = new Color[1];
            var viewport = Game.GraphicsDevice.Viewport;
            Game.GraphicsDevice.GetBackBufferData(new Rectangle(viewport.Width / 2, viewport.Height / 2, 1, 1), drawn, 0, 1);
            return drawn[0] == expected[0];
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Demo")]
    public class DemoCollection : ICollectionFixture<DemoFixture>
    {
    }
}
