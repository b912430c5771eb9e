// Stand-in for the FlatRedBall engine (FlatRedBall.Math.Geometry.Circle): a collision circle.
namespace FlatRedBall.Math.Geometry
{
    public class Circle
    {
        public float Radius { get; set; }
    }
}
