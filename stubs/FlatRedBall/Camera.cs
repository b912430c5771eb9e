// Stand-in for the FlatRedBall engine (FlatRedBall.Camera): a perspective camera on the Z axis looking
// toward negative Z.

namespace FlatRedBall
{
    public class Camera
    {
        const float FieldOfView = (float)(System.Math.PI / 4);

        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; } = 40;

        internal float AspectRatio { get; set; }

        /// <summary>
        /// Half the visible height 100 units in front of the camera.
        /// </summary>
        public float YEdge
        {
            get { return (float)(100 * System.Math.Tan(FieldOfView / 2)); }
        }

        /// <summary>
        /// Half the visible width 100 units in front of the camera.
        /// </summary>
        public float XEdge
        {
            get { return YEdge * AspectRatio; }
        }

        /// <summary>
        /// Half the visible width at depth z.
        /// </summary>
        public float RelativeXEdgeAt(float z)
        {
            return XEdge * (Z - z) / 100;
        }

        /// <summary>
        /// Half the visible height at depth z.
        /// </summary>
        public float RelativeYEdgeAt(float z)
        {
            return YEdge * (Z - z) / 100;
        }
    }
}
