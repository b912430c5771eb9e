using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using Microsoft.Xna.Framework;
using DemoGame.Screens;

namespace DemoGame
{
    public class Demo : DemoBase
    {
        public Demo()
        {
            // Configure the game
            Arcade2DGameConfig gameConfig = new Arcade2DGameConfig();

            // Set the audio files list
            gameConfig.AudioAssetNames = GetAudioAssetNames();

            // Now set the gameconfig property - this must be set last
            gameConfig.StartScreenName = "DemoGame.Screens.StartScreen";
            // The start screen name must be the full type name, matching the strings screens use
            // for NextScreen.
            gameConfig.WindowTitle = "Demo";
            gameConfig.TextureContentSubDirectory = "Textures";
            gameConfig.AudioContentSubDirectory = "Audio";

            // The config is assigned only after every field is filled in.
            GameConfig = gameConfig;

        }
    }
}
