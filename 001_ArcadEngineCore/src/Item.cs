using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Graphics;

namespace ArcadEngine.Core
{
	/// <summary>
	/// Drawn slightly behind Z zero, with a round hit area.
	/// </summary>
	public class Item : Entity
	{
		public Item(Texture2D texture) : base(texture)
		{
			SetCollisionBounds();
			Z = -0.1f;
		}

		private void SetCollisionBounds()
		{
			Circle circle = new Circle();
			// Radius is half the drawn width in world units (ScaleX, set from the pixel size).
			circle.Radius = ScaleX;
			SetCollision(circle);
		}
	}
}
