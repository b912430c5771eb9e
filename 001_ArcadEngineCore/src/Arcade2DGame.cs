/*
 * Hosts the XNA game loop and hands each phase to FlatRedBall and the engine's screen and audio
 * managers. The constructor builds the graphics device manager and sets the content root.
 * Initialize then starts FlatRedBall with that manager, applies the window title, loads the
 * configured audio and starts the first screen. Every Update advances FlatRedBall before running
 * the current screen's activity, and Draw renders through FlatRedBall. GameConfig is read only
 * inside Initialize, so it has to be assigned before then.
 */
using FlatRedBall;
using FlatRedBall.Graphics;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using ArcadEngine.Core.Screens;
using ArcadEngine.Core.Audio;
using System.Collections.Generic;

namespace ArcadEngine.Core
{
    public class Arcade2DGame : Game
    {
        #region Fields
        protected GraphicsDeviceManager graphics;

        #endregion

        #region Structs
        /// <summary>
        /// Being a struct, the config is copied through the GameConfig property, so fill a whole
        /// value and assign it instead of changing members through the property.
        /// </summary>
        public struct Arcade2DGameConfig
        {
            /// <summary>
            /// Title of the window
            /// </summary>
            public string WindowTitle { get; set; }

            /// <summary>
            /// Name of the starting screen
            /// </summary>
            public string StartScreenName { get; set; }

            /// <summary>
            /// Audio assets that need loading before the game starts. 
            /// </summary>
            public List<string> AudioAssetNames { get; set; }

            /// <summary>
            /// Child content directory of Content for audio assets
            /// </summary>
            public string AudioContentSubDirectory { get; set; }

            /// <summary>
            /// Child content directory of Content for texture assets
            /// </summary>
            public string TextureContentSubDirectory { get; set; }
            
        }
        #endregion

        #region Properties

        internal static string CurrentMusicAssetName { get; set; }

        public Arcade2DGameConfig GameConfig { get; set; }
        #endregion

        #region Methods

        public Arcade2DGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        #region XML Docs
        /// <summary>
        /// Initializes FlatRedBall, sets the window title, loads the audio 
        /// assets and starts the first screen.
        /// </summary>
        #endregion
        protected override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize and uses the manager created in the constructor.
            FlatRedBallServices.InitializeFlatRedBall(this, graphics);

            Window.Title = GameConfig.WindowTitle;
            
            // Audio is loaded before the first screen starts, so it is ready before any screen
            // code runs.
            AudioManager.Initialize(Content, GameConfig.AudioContentSubDirectory, GameConfig.AudioAssetNames);
            ScreenManager.Start(GameConfig.StartScreenName);
        }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            FlatRedBallServices.Update(gameTime);
            ScreenManager.Activity();
        }

        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            FlatRedBallServices.Draw();
        }

        /// <summary>
        /// Windowed sizes are accepted when they fit within the current desktop mode, while full
        /// screen needs an exact match among the supported modes. With a 1920x1080 desktop,
        /// windowed 800x600 is set, but full screen 1000x700 fails unless a mode of that size is
        /// listed.
        /// </summary>
        protected bool InitGraphicsMode(int width, int height, bool isFullScreen)
        {
            if (isFullScreen == false)
            {
                if ((width <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width) && (height <= GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height))
                {
                    FlatRedBallServices.GraphicsOptions.SetResolution(width, height);
                    return (true);
                }
            }
            else
            {
                DisplayModeCollection modes = GraphicsAdapter.DefaultAdapter.SupportedDisplayModes;

                foreach (DisplayMode mode in modes)
                {
                    if ((mode.Width == width) && (mode.Height == height))
                    {
                        FlatRedBallServices.GraphicsOptions.SetFullScreen(width, height);
                        return (true);
                    }
                }
            }
            // A false result means no resolution change was requested.
            return (false);
        }


        #endregion
    }
}
