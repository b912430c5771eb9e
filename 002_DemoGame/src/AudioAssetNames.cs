using System.Collections.Generic;

namespace DemoGame
{
    /// <summary>
    /// Just holds a list of the audio files we want to load into memory
    /// As our game code grows we can maintain a separate list as a property
    /// here and simply add it to the AllAudioAssetNames method as below
    /// </summary>
    public static class AudioAssetNames
    {
        /// <summary>
        /// Builds a new list on each read, sound effects first and then music, so callers can
        /// change it without affecting later reads.
        /// </summary>
        public static List<string> AllAudioAssetNames
        {
            get 
            {
                List<string> assetNames = new List<string>();

                assetNames.AddRange(SoundEffectAssetNames);
                assetNames.AddRange(MusicAssetNames);

                return assetNames;
            }
        }

        /// <summary>
        /// Returns a new empty list each time until sound effect names are added here; an empty
        /// list adds nothing to AllAudioAssetNames.
        /// </summary>
        public static List<string> SoundEffectAssetNames
        {
            get 
            {
                List<string> assetNames = new List<string>();

                // All sound effect asset names go here to get baked into
                // the wmarcadache and loaded into memory at runtime

                return assetNames;
            }
        }


        /// <summary>
        /// Every name a screen plays as MusicAssetName must be listed here, or it is not among the
        /// loaded audio.
        /// </summary>
        public static List<string> MusicAssetNames
        {
            get
            {
                List<string> names = new List<string>();

                // Add the music asset names to the list here
                names.Add(AudioAssetNames.MusicmscStart);
                names.Add(AudioAssetNames.MusicmscCredits);
                names.Add(AudioAssetNames.MusicmscEnd);

                return names;
            }
        }

        // This holds the asset name for our music track. As we build the game further
        // we can add more asset names to this list and play a different one
        // at different times
        public static string MusicmscStart = "mscStart";
        /// <summary>
        /// These strings must match the literals set as MusicAssetName in the screens, since the
        /// screens use literals rather than these fields.
        /// </summary>
        public static string MusicmscCredits = "mscCredits";
        public static string MusicmscEnd = "mscEnd";
    }
}
