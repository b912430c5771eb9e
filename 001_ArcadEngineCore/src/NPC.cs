/*
 * An Entity with no behaviour of its own. Construction only runs the base constructor, which sets
 * the texture and registers the sprite with SpriteManager.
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
    public class NPC : Entity
    {
        public NPC(Texture2D texture)
            : base(texture)
        {
           
        }
    }
}
