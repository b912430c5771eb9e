/*
 * Choices for what a screen does with the current music when it starts.
 */
namespace ArcadEngine.Core.Audio
{
    public enum MusicBehavior
    {
        KeepPlayingCurrent,
        Stop,
        StartNew
    }
}
