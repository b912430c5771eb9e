using System;

namespace ArcadEngine.Core.Screens
{
    /// <summary>
    /// Runs one screen at a time, each created from its full type name.
    /// </summary>
    public static class ScreenManager
    {
        static bool firstTimeCalled;

        public static Screen CurrentScreen { get; private set; }

        public static void Start(string screenTypeName)
        {
            Type screenType = null;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                screenType = screenType ?? assembly.GetType(screenTypeName);
            }
            if (screenType == null)
            {
                throw new ArgumentException("No screen type named " + screenTypeName, "screenTypeName");
            }
            CurrentScreen = (Screen)Activator.CreateInstance(screenType);
            firstTimeCalled = true;
        }

        /// <summary>
        /// Runs the current screen's activity; once it is finished, destroys it and starts the
        /// next one, whose activity runs from the next frame on.
        /// </summary>
        public static void Activity()
        {
            CurrentScreen.Activity(firstTimeCalled);
            firstTimeCalled = false;

            if (CurrentScreen.IsActivityFinished)
            {
                string nextScreen = CurrentScreen.NextScreen;
                CurrentScreen.Destroy();
                Start(nextScreen);
            }
        }
    }
}
