// Stand-in for the FlatRedBall engine (FlatRedBall.FlatRedBallServices): starts the stand-in over MonoGame,
// updates time and input each frame, draws the sprites and loads textures from files.
using System;
using System.Collections.Generic;
using System.IO;
using FlatRedBall.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall
{
    public static class FlatRedBallServices
    {
        static GraphicsDeviceManager mGraphics;
        static SpriteBatch mSpriteBatch;
        static Dictionary<string, object> mLoaded = new Dictionary<string, object>();

        public static Game Game { get; private set; }

        public static Random Random { get; } = new Random();

        public static GraphicsOptions GraphicsOptions { get; private set; }

        public static void InitializeFlatRedBall(Game game, GraphicsDeviceManager graphics)
        {
            Game = game;
            mGraphics = graphics;
            GraphicsOptions = new GraphicsOptions(graphics);
            mSpriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            SpriteManager.Camera.AspectRatio = graphics.GraphicsDevice.Viewport.AspectRatio;
            mLoaded.Clear();
            SpriteManager.Clear();
        }

        /// <summary>
        /// Only the clock and the game pads are updated here; FlatRedBall's own Update also runs
        /// its managers' per-frame work, such as moving sprites by their velocities, which this
        /// stub does not do.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            TimeManager.CurrentTime = gameTime.TotalGameTime.TotalSeconds;
            InputManager.Update();
        }

        public static void Draw()
        {
            GraphicsDevice device = mGraphics.GraphicsDevice;
            device.Clear(Color.Black);
            Viewport viewport = device.Viewport;
            Camera camera = SpriteManager.Camera;

            mSpriteBatch.Begin();
            // Farthest first, so nearer sprites cover them.
            foreach (Sprite sprite in SpriteManager.SpritesByDepth())
            {
                float distance = camera.Z - sprite.Z;
                if (sprite.Texture == null || distance <= 0)
                    continue;
                // Half the visible width and height at the sprite's depth, in world units.
                float halfWidth = camera.RelativeXEdgeAt(sprite.Z);
                float halfHeight = camera.RelativeYEdgeAt(sprite.Z);
                float pixelsPerUnitX = viewport.Width / 2f / halfWidth;
                float pixelsPerUnitY = viewport.Height / 2f / halfHeight;

                float centerX = viewport.Width / 2f + (sprite.Position.X - camera.X) * pixelsPerUnitX;
                float centerY = viewport.Height / 2f - (sprite.Position.Y - camera.Y) * pixelsPerUnitY;
                float width = 2 * sprite.ScaleX * pixelsPerUnitX;
                float height = 2 * sprite.ScaleY * pixelsPerUnitY;

                mSpriteBatch.Draw(sprite.Texture,
                    new Rectangle((int)(centerX - width / 2), (int)(centerY - height / 2), (int)width, (int)height),
                    Color.White);
            }
            mSpriteBatch.End();
        }

        /// <summary>
        /// Loads a texture from a file path relative to the working directory, given without
        /// extension (a .png file); each path is loaded once.
        /// </summary>
        public static T Load<T>(string assetName)
        {
            object asset;
            if (!mLoaded.TryGetValue(assetName, out asset))
            {
                // This stub always appends .png and reads the file directly, so only PNG textures
                // load; FlatRedBall also loads other asset types, and sends a name without an
                // extension through the content pipeline.
                string path = assetName.Replace('\\', Path.DirectorySeparatorChar) + ".png";
                asset = Texture2D.FromFile(mGraphics.GraphicsDevice, path);
                mLoaded[assetName] = asset;
            }
            return (T)asset;
        }
    }

    public class GraphicsOptions
    {
        GraphicsDeviceManager mGraphics;

        internal GraphicsOptions(GraphicsDeviceManager graphics)
        {
            mGraphics = graphics;
        }

        public void SetResolution(int width, int height)
        {
            Apply(width, height, false);
        }

        public void SetFullScreen(int width, int height)
        {
            Apply(width, height, true);
        }

        void Apply(int width, int height, bool isFullScreen)
        {
            mGraphics.PreferredBackBufferWidth = width;
            mGraphics.PreferredBackBufferHeight = height;
            mGraphics.IsFullScreen = isFullScreen;
            mGraphics.ApplyChanges();
            SpriteManager.Camera.AspectRatio = width / (float)height;
        }
    }
}
