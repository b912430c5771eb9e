using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using ArcadEngine.Core;
using ArcadEngine.Core.Screens;
using ArcadEngine.Core.Audio;
using Microsoft.Xna.Framework;
using DemoGame.Screens;

namespace DemoGame
{
    public abstract class DemoBase : Arcade2DGame
    {
        protected override void Initialize()
        {
            base.Initialize();

            // Sets an 800 by 600 window, not full screen, after the base setup has run.
            InitGraphicsMode(800, 600, false);
            // Screens read Back and Start from gamepad 0, so the keyboard mapping must be applied
            // here before any screen polls input.
            DefaultInputMapping.ApplyMappings();


        }

        /// <summary>
        /// Virtual so a derived game can supply its own list, which Demo passes to the engine to
        /// load its audio.
        /// </summary>
        public virtual List<string> GetAudioAssetNames()
        {
            // We can now access the audio asset names via a public property in the AudioAssetNames class
            // As a result we can simply return that list now
            return (AudioAssetNames.AllAudioAssetNames);

        }
    }
}
