// Stand-in for the FlatRedBall engine (FlatRedBall.Sprite): a textured rectangle placed in the world,
// drawn by FlatRedBallServices.Draw once added to SpriteManager.
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall
{
    public class Sprite
    {
        float mPixelSize;

        public Texture2D Texture { get; set; }

        /// <summary>
        /// Center of the sprite in world units.
        /// </summary>
        public Vector3 Position;

        public float Z
        {
            get { return Position.Z; }
            set { Position.Z = value; }
        }

        /// <summary>
        /// Half the width and half the height in world units.
        /// </summary>
        public float ScaleX { get; set; }
        public float ScaleY { get; set; }

        /// <summary>
        /// World units per texture pixel: sizes the sprite from its texture.
        /// </summary>
        public float PixelSize
        {
            get { return mPixelSize; }
            set
            {
                mPixelSize = value;
                ScaleX = Texture.Width * value / 2;
                ScaleY = Texture.Height * value / 2;
            }
        }

        public Circle CollisionCircle { get; private set; }

        public void SetCollision(Circle circle)
        {
            CollisionCircle = circle;
        }
    }
}
