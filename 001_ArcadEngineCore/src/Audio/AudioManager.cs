/*
 * Loads sound effects by name into a static table, then plays, loops and stops them, keeping the
 * latest instance started for each name so Stop can find it. Music is tracked through the shared
 * Arcade2DGame.CurrentMusicAssetName, which StartNewMusic and StopCurrentMusic read and reset.
 * Initialize must run before Play, since Play looks names up in the loaded table.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace ArcadEngine.Core.Audio
{
    public class AudioManager
    {
        private static Dictionary<string, SoundEffect> audioAssets = new Dictionary<string, SoundEffect>();
        private static Dictionary<string, SoundEffectInstance> playingInstances = new Dictionary<string, SoundEffectInstance>();
 
        /// <summary>
        /// Each name is prefixed with the subdirectory plus a trailing backslash, so "Sounds" and
        /// "Sounds\\" both load "Sounds\\jump". An empty or null subdirectory loads names as given,
        /// and a repeated name keeps the last load.
        /// </summary>
        public static void Initialize(ContentManager contentManager, string audioContentSubDirectory,
            List<string> audioAssetNames)
        {
            string cleanedContentDirecory = string.Empty;
            if (!string.IsNullOrEmpty(audioContentSubDirectory))
            {
                cleanedContentDirecory = audioContentSubDirectory;
                if (!cleanedContentDirecory.EndsWith("\\"))
                {
                    cleanedContentDirecory += "\\";
                }
            }
            foreach (var audioAssetName in audioAssetNames)
            {
                audioAssets[audioAssetName] =
                    contentManager.Load<SoundEffect>(cleanedContentDirecory + audioAssetName);
            }
        }

        public static void Play(string audioAssetName)
        {
            Play(audioAssetName, false);
        }

        /// <summary>
        /// The name must have been loaded by Initialize, or the indexer throws; playing the same
        /// name again replaces its stored instance.
        /// </summary>
        public static void Play(string audioAssetName, bool loop)
        {
            SoundEffectInstance playingInstace =
                audioAssets[audioAssetName].CreateInstance();
            playingInstace.IsLooped = loop;
            playingInstace.Play();

            playingInstances[audioAssetName] = playingInstace;
        }

        /// <summary>
        /// Only a name with a stored instance can be stopped, since the indexer throws otherwise;
        /// Stop(true) halts the sound immediately before the entry is dropped.
        /// </summary>
        public static void Stop(string audioAssetName)
        {
            if (!string.IsNullOrEmpty(audioAssetName))
            {
                playingInstances[audioAssetName].Stop(true);
                playingInstances.Remove(audioAssetName);
            }
        }

        public static void StopCurrentMusic()
        {
            if (!string.IsNullOrEmpty(Arcade2DGame.CurrentMusicAssetName))
            {
                Stop(Arcade2DGame.CurrentMusicAssetName);
                Arcade2DGame.CurrentMusicAssetName = string.Empty;
            }
        }

        /// <summary>
        /// A different name stops the current track and then plays the new one. The same name
        /// restarts only when restartIfAlreadyPlaying is set, and is otherwise left playing.
        /// </summary>
        public static void StartNewMusic(string musicAssetName, bool playMusicInLoop, bool restartIfAlreadyPlaying)
        {
            bool sameMusicIsRunning;

            if (!string.IsNullOrEmpty(musicAssetName))
            {
                sameMusicIsRunning = musicAssetName == Arcade2DGame.CurrentMusicAssetName;

                if (sameMusicIsRunning && restartIfAlreadyPlaying)
                {
                    StopCurrentMusic();
                    Play(musicAssetName, playMusicInLoop);
                    Arcade2DGame.CurrentMusicAssetName = musicAssetName;
                }
                else if (!sameMusicIsRunning)
                {
                    StopCurrentMusic();
                    Play(musicAssetName, playMusicInLoop);
                    Arcade2DGame.CurrentMusicAssetName = musicAssetName;
                }
            }
        }
    }
}
