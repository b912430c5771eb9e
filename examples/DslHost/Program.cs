using System;

namespace DslHost
{
    /// <summary>
    /// Starts one designer the way Visual Studio hosts it: the first argument names the designer,
    /// the rest goes to that designer's host.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "inputmapping": return InputMappingHost.Run(args);
                case "gamedefinition": return GameDefinitionHost.Run(args);
                case "featuremodel": return FeatureModelHost.Run(args);
            }
            Console.Error.WriteLine("Usage:");
            Console.Error.WriteLine("  DslHost inputmapping <file.im> [--project <project folder>]   edit an input mapping, saved on close");
            Console.Error.WriteLine("  DslHost inputmapping --template <file.tt>                    run a text template, print its output");
            Console.Error.WriteLine("  DslHost gamedefinition <file.gamedef> [--project <project folder>] [--save <file>] [action]   open, validate, act, save (no file: all options)");
            Console.Error.WriteLine("  DslHost featuremodel <file.fm> [--project <project folder>] [--add-feature <Name> <Parent> | --add-alternative <Parent> | --constrain <Source> <Target>]");
            Console.Error.WriteLine("      edit a feature model and its diagram after the toolbox action, saved on close");
            return 2;
        }

        /// <summary>
        /// The argument <paramref name="index"/> places after the option <paramref name="name"/>;
        /// null when it is not given.
        /// </summary>
        internal static string Option(string[] args, string name, int index)
        {
            int at = Array.IndexOf(args, name);
            return at >= 0 && at + 1 + index < args.Length ? args[at + 1 + index] : null;
        }
    }
}
