/*
 * An Entity that also holds the Player passed in at construction. The base constructor first sets
 * the texture and registers the sprite with SpriteManager, and then the player is stored.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;

namespace ArcadEngine.Core
{
    public class MainCharacter : Entity
    {
        #region Fields

        Player mPlayer;

        #endregion

        #region Properties

        public Player Player
        {
            get { return mPlayer; }
            set { mPlayer = value; }
        }

        #endregion

        #region Constructors
        public MainCharacter(Texture2D texture, Player player)
            : base(texture)
        {
            this.Player = player;
        }
        #endregion
    }
}
