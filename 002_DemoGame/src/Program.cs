namespace DemoGame
{
    /// <summary>
    /// The main class.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main(string[] args)
        {
            // Run blocks until the game exits; the using block then disposes it.
            using (var game = new Demo())
                game.Run();
        }
    }
}
