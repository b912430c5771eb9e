// Stand-in for the FlatRedBall engine (FlatRedBall.SpriteManager): the sprites that are drawn, and the
// camera that looks at them.
using System.Collections.Generic;
using System.Linq;

namespace FlatRedBall
{
    public static class SpriteManager
    {
        static List<Sprite> mSprites = new List<Sprite>();

        public static Camera Camera { get; } = new Camera();

        public static void AddSprite(Sprite sprite)
        {
            if (!mSprites.Contains(sprite))
                mSprites.Add(sprite);
        }

        public static void RemoveSprite(Sprite sprite)
        {
            mSprites.Remove(sprite);
        }

        internal static IEnumerable<Sprite> SpritesByDepth()
        {
            return mSprites.OrderBy(sprite => sprite.Z).ToList();
        }

        internal static void Clear()
        {
            mSprites.Clear();
        }
    }
}
