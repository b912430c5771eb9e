/*
 * Base screen that applies its chosen music behavior on its first activity call, updates every
 * Entity among its sprites each frame, and can add a background that fills the view. The full
 * constructor stores the music settings and then calls the virtual Initialize, so subclasses set
 * up content there. The shorter constructors default to keeping the current music, with no asset
 * name and looping on.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Model;

using ArcadEngine.Core.Audio;

using Microsoft.Xna.Framework.Audio;

namespace ArcadEngine.Core.Screens
{
    public abstract class Arcade2DScreen : Screen
    {
        FlatRedBall.Sprite backgroundSprite;

        protected double creationTime;

        public string MusicAssetName { get; set; }
        public bool PlayMusicInLoop { get; set; }
        public MusicBehavior MusicBehavior { get; set; }

        public Arcade2DScreen(string scnFileName, string contentManagerName) : 
            this(scnFileName, contentManagerName, MusicBehavior.KeepPlayingCurrent)
        {
        }

        public Arcade2DScreen(string scnFileName, string contentManagerName, MusicBehavior musicBehavior) :
            this(scnFileName, contentManagerName, musicBehavior, string.Empty, true)
        {            
        }

        public Arcade2DScreen(string scnFileName, string contentManagerName,
            MusicBehavior musicBehavior,
            string musicAssetName,
            bool playMusicInLoop) : base(scnFileName, contentManagerName)
        {
            creationTime = TimeManager.CurrentTime;
            MusicBehavior = musicBehavior;
            MusicAssetName = musicAssetName;
            PlayMusicInLoop = playMusicInLoop;
            // This runs before any derived constructor body, so an override cannot rely on fields
            // that the subclass constructor sets.
            Initialize();
        }

        protected virtual void Initialize()
        {
        }

        protected void CreateStaticBackground(string textureAssetName)
        {
            backgroundSprite = new FlatRedBall.Sprite();
            backgroundSprite.Texture = FlatRedBallServices.Load<Texture2D>(textureAssetName);
            backgroundSprite.Z = -100;
            FlatRedBall.Camera cameraToUse = FlatRedBall.SpriteManager.Camera;

            // Scales the camera edges by distance: with the camera at Z 40 and the sprite at Z
            // -100, the factor is 1.4.
            float factor = (cameraToUse.Z - backgroundSprite.Z) / 100;

            backgroundSprite.ScaleX = cameraToUse.XEdge * factor;
            backgroundSprite.ScaleY = cameraToUse.YEdge * factor;

            SpriteManager.AddSprite(backgroundSprite);
            mSprites.Add(backgroundSprite);
        }     

        private void InitializeMusic()
        {
            switch (MusicBehavior)
            {
                case MusicBehavior.KeepPlayingCurrent:
                    break;
                case MusicBehavior.Stop:
                    AudioManager.StopCurrentMusic();
                    break;
                case MusicBehavior.StartNew:
                    // StartNew with no asset name silences the music instead; restart is false, so
                    // a track that is already running carries over between screens.
                    if (MusicAssetName != string.Empty)
                    {
                        AudioManager.StartNewMusic(MusicAssetName, PlayMusicInLoop, false);
                    }
                    else
                    {
                        AudioManager.StopCurrentMusic();
                    }
                    break;
            }
        }

        public override void Activity(bool firstTimeCalled)
        {
            // Music is set up on the first call rather than in the constructor, once per screen.
            if (firstTimeCalled)
            {                
                InitializeMusic();
            }
            foreach (var sprite in mSprites)
            {
                if (sprite is Entity)
                    (sprite as Entity).Update();
            }
            base.Activity(firstTimeCalled);
        }

        public override void Destroy()
        {
            // Clears rumble on the four gamepad indexes so vibration does not outlast the screen.
            for (int i = 0; i < 4; i++)
            {
                GamePad.SetVibration((PlayerIndex)i, 0f, 0f);
            }
            base.Destroy();
        }
    }
}
