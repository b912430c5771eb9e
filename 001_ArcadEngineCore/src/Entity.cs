using System;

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
    public class Entity : Sprite
    {
        #region Constructors

        public Entity(Texture2D texture)
        {
            this.Texture = texture;
            FlatRedBall.SpriteManager.AddSprite(this);
            PixelSize = .03f;
            Position = Vector3.Zero;
        }

        #endregion

        #region Methods

        //Virtual so that main character and NPC can have seperate movement logic.
        public virtual void Update()
        {
        }

        public void SetRandomPositionInScreen()
        {
            // Half the visible width at Z 0; truncated to an integer.
            int halfWidth = (int)SpriteManager.Camera.RelativeXEdgeAt(0);
            int halfHeight = (int)SpriteManager.Camera.RelativeYEdgeAt(0);

            // Range is centred on the camera position; the upper bound is exclusive.
            float x = SpriteManager.Camera.X + FlatRedBallServices.Random.Next(-halfWidth, halfWidth);
            float y = SpriteManager.Camera.Y + FlatRedBallServices.Random.Next(-halfHeight, halfHeight);

            Position = new Vector3(x, y, 0);
            // Overrides the Z of 0 set just above, so every randomly placed entity lands at -0.1.
            Z = -.1f;
        }


        #endregion
    }
}
