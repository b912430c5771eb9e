using System.Collections.Generic;

using FlatRedBall;

namespace ArcadEngine.Core.Screens
{
    /// <summary>
    /// A screen of the game: ScreenManager runs its Activity once a frame until it sets
    /// IsActivityFinished, then destroys it and starts NextScreen.
    /// </summary>
    public abstract class Screen
    {
        /// <summary>
        /// Sprites the screen owns; Destroy takes them out of the SpriteManager.
        /// </summary>
        protected List<Sprite> mSprites = new List<Sprite>();

        /// <summary>
        /// Full type name of the screen that follows this one.
        /// </summary>
        public string NextScreen { get; set; }

        public bool IsActivityFinished { get; set; }

        /// <summary>
        /// The scene file is the engine's empty scene, so nothing is loaded from it.
        /// </summary>
        public Screen(string scnFileName, string contentManagerName)
        {
        }

        public virtual void Activity(bool firstTimeCalled)
        {
        }

        public virtual void Destroy()
        {
            foreach (var sprite in mSprites)
            {
                SpriteManager.RemoveSprite(sprite);
            }
            mSprites.Clear();
        }
    }
}
