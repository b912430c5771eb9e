// Stand-in for the FlatRedBall engine (FlatRedBall.TimeManager): the game clock, set each frame by
// FlatRedBallServices.Update.
namespace FlatRedBall
{
    public static class TimeManager
    {
        /// <summary>
        /// Seconds since the game started, as of the current frame.
        /// </summary>
        public static double CurrentTime { get; internal set; }
    }
}
